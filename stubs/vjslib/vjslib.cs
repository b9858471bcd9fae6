// Stand-in for the Visual J# runtime (vjslib.dll), which no package registry serves.
// It holds only the members that the tracing library calls, doing their work on .NET.
using System;

namespace java.lang
{
    public class Throwable : System.Exception
    {
        public Throwable(String message) : base(message)
        {
        }

        public override String ToString()
        {
            return (Message == null) ? GetType().FullName : GetType().FullName + ": " + Message;
        }

        public void printStackTrace(java.io.PrintWriter s)
        {
            s.writer.WriteLine(ToString());
            if (StackTrace != null) s.writer.WriteLine(StackTrace);
        }
    }

    public class Exception : Throwable
    {
        public Exception(String message) : base(message)
        {
        }
    }

    sealed public class Class
    {
        private Type type;

        internal Class(Type type)
        {
            this.type = type;
        }

        public String getName()
        {
            return type.FullName;
        }
    }

    public class Thread
    {
        [ThreadStatic] private static Thread current;

        private Thread()
        {
        }

        public static Thread currentThread()
        {
            if (current == null) current = new Thread();
            return current;
        }
    }
}

namespace java.util
{
    public class Date
    {
        internal DateTime time = DateTime.Now;
    }

    public class Calendar
    {
        private Date time = new Date();

        private Calendar()
        {
        }

        public static Calendar getInstance()
        {
            return new Calendar();
        }

        public Date getTime()
        {
            return time;
        }
    }

    public class Hashtable
    {
        private System.Collections.Hashtable map = new System.Collections.Hashtable();

        public Object get(Object key)
        {
            lock (map) return map[key];
        }

        /// <summary>
        /// A null value is stored here, where Java's Hashtable throws NullPointerException; a null
        /// key throws ArgumentNullException instead.
        /// </summary>
        public Object put(Object key, Object value)
        {
            lock (map)
            {
                Object old = map[key];
                map[key] = value;
                return old;
            }
        }
    }
}

namespace java.text
{
    public class SimpleDateFormat
    {
        private String pattern;

        public SimpleDateFormat(String pattern)
        {
            this.pattern = pattern;
        }

        /**
        Formats Java's numeric pattern letters (y M d H h m s S) and a; other characters stand as they are.
        */
        public String format(java.util.Date date)
        {
            DateTime t = date.time;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < pattern.Length; )
            {
                char c = pattern[i];
                int n = 1;
                while (i + n < pattern.Length && pattern[i + n] == c) n++;
                i += n;
                int v;
                switch (c)
                {
                    case 'y': v = (n == 2) ? t.Year % 100 : t.Year; break;
                    // MMM or longer gives a padded number here, so March comes out as 003, where
                    // Java's SimpleDateFormat gives the month's name.
                    case 'M': v = t.Month; break;
                    case 'd': v = t.Day; break;
                    case 'H': v = t.Hour; break;
                    case 'h': v = (t.Hour + 11) % 12 + 1; break;
                    case 'm': v = t.Minute; break;
                    case 's': v = t.Second; break;
                    case 'S': v = t.Millisecond; break;
                    case 'a': sb.Append(t.Hour < 12 ? "AM" : "PM"); continue;
                    default:
                        // Java copies text between apostrophes as it stands; here the apostrophes
                        // are copied too, and any letter between them throws.
                        if (Char.IsLetter(c)) throw new ArgumentException("Unsupported pattern character '" + c + "'");
                        sb.Append(c, n);
                        continue;
                }
                sb.Append(v.ToString().PadLeft(n, '0'));
            }
            return sb.ToString();
        }
    }
}

namespace java.io
{
    public class StringWriter
    {
        private System.Text.StringBuilder buffer = new System.Text.StringBuilder();

        public System.Text.StringBuilder getBuffer()
        {
            return buffer;
        }
    }

    public class PrintWriter
    {
        internal System.IO.TextWriter writer;

        public PrintWriter(StringWriter @out, bool autoFlush)
        {
            writer = new System.IO.StringWriter(@out.getBuffer());
        }

        public void flush()
        {
            writer.Flush();
        }
    }
}

namespace com.ms.vjsharp.lang
{
    public class ObjectImpl
    {
        public static bool @equals(Object a, Object b)
        {
            return (a == null) ? b == null : a.Equals(b);
        }

        public static java.lang.Class getClass(Object obj)
        {
            return new java.lang.Class(obj.GetType());
        }
    }

    public class StringImpl
    {
        public static int lastIndexOf(String s, String str)
        {
            return s.LastIndexOf(str, StringComparison.Ordinal);
        }

        public static String substring(String s, int beginIndex)
        {
            return s.Substring(beginIndex);
        }
    }
}
