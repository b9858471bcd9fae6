/*
 * Catches everything written through System.Diagnostics.Trace in a StringWriter, through a
 * listener added in the constructor and removed in Dispose. xUnit builds a new instance for each
 * test, so each test starts with an empty buffer. lines() splits the text for checks on tags,
 * appended values, stack traces, timestamps and raw print output.
 */
using System;
using Xunit;

namespace com.obrotro.wi.util.tests
{
    sealed public class TraceTests : IDisposable
    {
        private System.IO.StringWriter output = new System.IO.StringWriter();
        private System.Diagnostics.TextWriterTraceListener listener;

        public TraceTests()
        {
            listener = new System.Diagnostics.TextWriterTraceListener(output);
            System.Diagnostics.Trace.Listeners.Add(listener);
        }

        public void Dispose()
        {
            // Without this removal, the global listener list keeps every earlier test's listener,
            // and those listeners would go on receiving later tests' lines.
            System.Diagnostics.Trace.Listeners.Remove(listener);
        }

        private String[] lines()
        {
            return output.ToString().Split(new String[] { Environment.NewLine }, StringSplitOptions.None);
        }

        [Fact]
        public void EnabledFollowsTheConfigSwitches()
        {
            Assert.True(Trace.enabled(Trace.CATEGORY_LAUNCH));
            Assert.True(Trace.enabled(Trace.CATEGORY_LAUNCH));
            Assert.False(Trace.enabled(Trace.CATEGORY_NETWORK));
            Assert.False(TraceWriter.enabled("NotInConfig"));
            Assert.False(Trace.enabled(null));
        }

        [Fact]
        public void TraceWritesTheTagWithoutNamespace()
        {
            Trace.trace(this, "from object");
            Trace.write(com.ms.vjsharp.lang.ObjectImpl.getClass(this), "from class");
            Trace.traceIf(false, this, "not written");
            Trace.traceIf(true, this, "written");

            String[] l = lines();
            // Three lines are written, since traceIf(false) writes nothing, and the split leaves
            // an empty entry after the final newline, giving 4.
            Assert.Equal(4, l.Length);
            // The prefix lets the tag start the line or follow a timestamp that ends in a colon
            // and two spaces, so these checks pass either way.
            Assert.Matches("(^|:  )TraceTests: from object$", l[0]);
            Assert.Matches("(^|:  )TraceTests: from class$", l[1]);
            Assert.Matches("(^|:  )TraceTests: written$", l[2]);
        }

        [Fact]
        public void TraceAppendsTheExtraAndAThrowablesStackTrace()
        {
            Trace.write(this, "count=", 3);
            try
            {
                throw new java.lang.Exception("boom");
            }
            catch (java.lang.Exception exc)
            {
                Trace.traceIf(true, this, "failed: ", exc);
            }

            String[] l = lines();
            Assert.Matches("(^|:  )TraceTests: count=3$", l[0]);
            Assert.Matches("(^|:  )TraceTests: failed: java.lang.Exception: boom$", l[1]);
            Assert.Equal("java.lang.Exception: boom", l[2]);
            // The line after the exception's text holds the first stack frame, which names this
            // method because the exception was thrown here.
            Assert.Contains("TraceAppendsTheExtraAndAThrowablesStackTrace", l[3]);
        }

        [Fact]
        public void TraceLinesStartWithTheTimeStampWhenTheConfigTurnsItOn()
        {
            Trace.trace(this, "stamped");

            String line = lines()[0];
            // The eight digits are yyyyMMdd and the hour runs 01 to 12, so the stamp uses a
            // 12-hour clock with milliseconds and no AM/PM marker.
            Assert.Matches(@"^\d{8} (0[1-9]|1[0-2]):[0-5]\d:[0-5]\d\.\d{3}:  TraceTests: stamped$", line);
            Assert.StartsWith(DateTime.Now.ToString("yyyyMMdd"), line);
        }

        [Fact]
        public void PrintAndPrintlnWriteTheTextAsItIs()
        {
            TraceWriter.print("raw ");
            TraceWriter.print("text");
            TraceWriter.println(" ends");

            Assert.Equal("raw text ends" + Environment.NewLine, output.ToString());
        }
    }
}
