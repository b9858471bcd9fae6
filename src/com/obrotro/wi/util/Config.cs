/*
 * Two string constants, a setting key and its "On" value; the private constructor stops instances.
 */
using System;

namespace com.obrotro.wi.util
{
    sealed public class Config
    {
        public const String LOGGING_DISPLAYTIMESTAMP = "LoggingDisplayTimeStamp";
        public const String LOGGING_DISPLAYTIMESTAMP_ON = "On";

        private Config()
        {
        }
    }
}
