using System.Configuration;
using Braroren.Domovea.Services;

namespace Braroren.Domovea.Properties
{
    /// <summary>
    /// The application's user settings. No setting is declared here: SettingsService adds each key
    /// at run time, bound to the provider registered as "CustomSettingsProvider".
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings m_DefaultInstance = (Settings)Synchronized(new Settings());

        private Settings()
        {
            var provider = new CustomSettingsProvider();
            provider.Initialize(null, null);
            Providers.Add(provider);
        }

        public static Settings Default
        {
            get
            {
                return m_DefaultInstance;
            }
        }
    }
}
