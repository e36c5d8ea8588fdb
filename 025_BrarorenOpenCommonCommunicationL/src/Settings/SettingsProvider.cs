/*
 * Holds the default Ice runtime properties as name and value strings.
 */
using System.Collections.Generic;
 

namespace Braroren.Open.Common.CommunicationLayer.Clients.Settings
{
    public static class SettingsProvider
    {
        /// <summary>
        /// Returns the one shared dictionary rather than a copy, so a caller that adds or changes
        /// an entry alters the defaults seen by every later caller.
        /// </summary>
        public static Dictionary<string, string> DefaultSettings
        {
          get { return DEFAULT_SETTINGS; }
        }

        /// <summary>
        /// Server and client thread pools each start at 10 threads and may grow to 20.
        /// </summary>
        private static readonly Dictionary<string, string> DEFAULT_SETTINGS = new Dictionary<string, string>()
        {
            {"Ice.ACM.Client", "0"},
            {"Ice.ACM.Server", "0"},
            {"Ice.MessageSizeMax", "4096"},
            {"Ice.ThreadPool.Server.Size", "10"},
            {"Ice.ThreadPool.Client.Size", "10"},
            {"Ice.ThreadPool.Server.SizeMax", "20"},
            {"Ice.ThreadPool.Client.SizeMax", "20"},
        };
    }
}
