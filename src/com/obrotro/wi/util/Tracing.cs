#define TRACE

using System;

namespace com.obrotro.wi.util
{
    sealed public class Trace
    {
        private static bool displayTimeStamp = false;
        private static bool displayThreadId = false;
        private static java.text.SimpleDateFormat dateFormat;

        /// <summary>
        /// Use this category to track if users are seeing the standard web or native authentication modes and how often credential retypes occur.
        /// </summary>
        public const String CATEGORY_AUTH_FILTER = "AuthFilter";
        /// <summary>
        /// Use this category to detect failures during authentication.<br></br>
        /// Users that have an issue during the authentication process, like a user name/password not being validated.
        /// </summary>
        public const String CATEGORY_AUTHENTICATION = "Authentication";
        /// <summary>
        /// Use this category to track what configuration information is being sent to the Windows client app like where is the store URL to populate the combo box.
        /// </summary>
        public const String CATEGORY_CLIENT_CONFIG_FILTER = "ClientConfigFilter";
        /// <summary>
        /// Use this category to track what browser full name and version and what native OS client made the request.
        /// </summary>
        public const String CATEGORY_CLIENT_INFO = "ClientInfo";
        /// <summary>
        /// Use this category to track whether a user is running the thin or full web interface client.
        /// </summary>
        public const String CATEGORY_CLIENT_MANAGER = "ClientManager";
        /// <summary>
        /// Use this category to see what kind of files a browser is requesting.
        /// </summary>
        public const String CATEGORY_CONTENT_TYPE_FILTER = "ContentTypeFilter";
        /// <summary>
        /// Use this category to track total time interval a user spent waiting for the web interface page to load.
        /// </summary>
        public const String CATEGORY_EUEM = "EUEM";
        /// <summary>
        /// Use this category to track what language is being loaded.
        /// </summary>
        public const String CATEGORY_LANGUAGE_PACKS = "LanguagePacks";
        /// <summary>
        /// Use this category to track the number of application launch attempts and failures.
        /// </summary>
        public const String CATEGORY_LAUNCH = "Launch";
        /// <summary>
        /// Use this category to debug issues with our logging mechanism.
        /// </summary>
        public const String CATEGORY_LOGGING = "Logging";
        /// <summary>
        /// Use this category to debug issues with network connectivity.<br></br>
        /// Failures in trying to connect to Pers, XMpp, XenApp.
        /// </summary>
        public const String CATEGORY_NETWORK = "Network";
        /// <summary>
        /// Use this category to debug issues with how Web Interface manages and reuses sockets to connect to any backend service(XenApp, PrefSvc, XmPP).
        /// </summary>
        public const String CATEGORY_SOCKET_POOL = "SocketPool";
        public const String CATEGORY_CONFIG_FILE_MONITORING = "ConfigFileMonitoring";
        public const String CATEGORY_RADE_REQ_VALIDATION = "RadeRequestValidation";

        static Trace()
        {
            // A failure reading the config is printed to the console and leaves timestamps off, so
            // the type still initialises.
            try
            {
                Object property = com.obrotro.wi.farmconfig.WiConfig.
                    getProperty(com.obrotro.wi.util.Config.LOGGING_DISPLAYTIMESTAMP);
                // Case-sensitive: "on" or "ON" leave timestamps off, as does a missing setting,
                // which compares as null.
                if (com.ms.vjsharp.lang.ObjectImpl.@equals(property,
                    com.obrotro.wi.util.Config.LOGGING_DISPLAYTIMESTAMP_ON)) displayTimeStamp = true;
                else displayTimeStamp = false;
            }
            catch (java.lang.Exception exc) { Console.WriteLine("Trace: " + exc.ToString()); }


            // dateFormat stays null otherwise; trace reads it only under the same flag. hh is a
            // 12-hour clock with no AM/PM marker, so 13:05 prints as 01:05.
            if (displayTimeStamp)
                dateFormat = new java.text.SimpleDateFormat("yyyyMMdd hh:mm:ss.SSS:  ");
        }

        public static bool enabled(String category)
        {
            return (TraceWriter.enabled(category));
        }

        public static void trace(System.Object obj, String msg)
        {
            String prefix = displayTimeStamp ? dateFormat.format(java.util.Calendar.getInstance().getTime()) : "";

            // include threadID
            prefix += (displayThreadId) ? "T-" + java.lang.Thread.currentThread().GetHashCode() + " " : "";

            // Gives "[stamp]Tag: msg", e.g. "Example: launching application" with timestamps off.
            prefix = prefix + getTag(obj) + ": ";
            TraceWriter.println(prefix + msg);
        }

        public static void trace(System.Object obj, String msg, System.Object extra)
        {
            // String concatenation: a null extra adds nothing, anything else adds its ToString, so
            // a throwable's type and message end this line.
            trace(obj, msg + extra);

            // The stack trace follows as separate lines with no timestamp or tag prefix.
            if (extra is java.lang.Throwable)
            {
                java.io.StringWriter sw = new java.io.StringWriter();
                java.io.PrintWriter pw = new java.io.PrintWriter(sw, false);
                ((java.lang.Throwable)extra).printStackTrace(pw);
                pw.flush();
                TraceWriter.println(sw.getBuffer().ToString());
            }
        }

        /// <summary>
        /// The caller builds msg even when condition is false; check enabled first where building
        /// it costs.
        /// </summary>
        public static void traceIf(bool condition, Object obj, String msg)
        {
            if (condition) trace(obj, msg);
        }

        public static void traceIf(bool condition, Object obj, String msg, Object extra)
        {
            if (condition) trace(obj, msg, extra);
        }

        /// <summary>
        /// Writes unconditionally; no category is checked.
        /// </summary>
        public static void write(System.Object obj, String msg)
        {
            trace(obj, msg);
        }

        public static void write(System.Object obj, String msg, System.Object extra)
        {
            trace(obj, msg, extra);
        }

        /**
        Returns the name of the Class that generated this message.
        */
        private static String getTag(System.Object obj)
        {
            String objClass = (obj is java.lang.Class) ? ((java.lang.Class)obj).getName() :
                com.ms.vjsharp.lang.ObjectImpl.getClass(obj).getName();

            // remove package name
            int lastDotPos = com.ms.vjsharp.lang.StringImpl.lastIndexOf(objClass, ".") + 1;
            // No dot gives -1 + 1 = 0 and keeps the whole name; "com.obrotro.wi.example.Example"
            // gives "Example".
            String tag = com.ms.vjsharp.lang.StringImpl.substring(objClass, lastDotPos);

            return tag;
        }
    }

    sealed public class TraceWriter
    {
        /// <summary>
        /// One BooleanSwitch per category name, created on first query and reused after.
        /// </summary>
        private static java.util.Hashtable switches = new java.util.Hashtable();

        private TraceWriter()
        {
        }

        public static bool enabled(System.String category)
        {
            // Checked before the lookup, since the hashtable rejects a null key.
            if (category == null)
                return false;

            System.Diagnostics.BooleanSwitch s = (System.Diagnostics.BooleanSwitch)switches.get(category);
            if (s == null)
            {
                // Reads the switch of the same name from the program's config; a category not
                // listed there is disabled.
                s = new System.Diagnostics.BooleanSwitch(category, category);
                switches.put(category, s);
            }

            return (s.Enabled);
        }
        public static void print(System.String msg)
        {
            // Trace.Write is conditional on TRACE; the define at the top of this file keeps these
            // calls even in builds without it.
            System.Diagnostics.Trace.Write(msg);
        }

        public static void println(System.String msg)
        {
            System.Diagnostics.Trace.WriteLine(msg);
        }
    }
}
