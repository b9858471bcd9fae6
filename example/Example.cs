/*
 * Prints whether the launch and network trace categories are on. It then traces a launch message
 * and a caught java.lang.Exception through Trace.traceIf, guarded by the launch switch, and ends
 * with a plain line from TraceWriter.println.
 */
using System;
using com.obrotro.wi.util;

namespace com.obrotro.wi.example
{
    sealed public class Example
    {
        public static void Main(String[] args)
        {
            Example example = new Example();
            Console.WriteLine("Launch on: " + Trace.enabled(Trace.CATEGORY_LAUNCH) +
                ", Network on: " + Trace.enabled(Trace.CATEGORY_NETWORK));

            Trace.traceIf(Trace.enabled(Trace.CATEGORY_LAUNCH), example, "launching application");
            try
            {
                throw new java.lang.Exception("application not found");
            }
            catch (java.lang.Exception exc)
            {
                Trace.traceIf(Trace.enabled(Trace.CATEGORY_LAUNCH), example, "launch failed: ", exc);
            }
            TraceWriter.println("-- end of launch --");
        }
    }
}
