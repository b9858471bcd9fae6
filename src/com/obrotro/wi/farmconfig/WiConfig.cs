using System;

namespace com.obrotro.wi.farmconfig
{
    sealed public class WiConfig
    {
        private WiConfig()
        {
        }

        /**
        Returns the named setting of the program's config file (appSettings), or null.
        */
        public static String getProperty(String name)
        {
            // Read on every call; Trace reads its setting only once, at type initialisation.
            return System.Configuration.ConfigurationManager.AppSettings[name];
        }
    }
}
