/*
 * Reads and writes user settings by key through the application's generated Settings class,
 * creating SettingsProperty entries at run time for unknown keys and binding them to the provider
 * registered as CustomSettingsProvider. The constructor imports values from an older XML
 * configuration file, if one exists, under the current keys, then saves them and deletes that
 * file. One lock object guards every public operation; C# locks are reentrant, so the nested calls
 * from GetValue into CreateSettingsProperty and Reload do not deadlock. GetValue registers an
 * unknown key only for the read and removes it afterwards, while SetValue leaves the key
 * registered so that Save writes it.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Properties;

namespace Braroren.Domovea.Services
{
    public class SettingsService : ISettingsService
    {
        private readonly object m_Lock = new object();
        private const string LegacyFullscreenSettings = "StartInFullScreen";
        private const string LegacyServerSettings = "ServerID";
        private const string LegacyProfileSettings = "DefaultProfileID";
        private const string LegacyLanguageSettings = "Language";
        private const string LegacyDefaultLanguageSettings = "DefaultLanguage";
        private const string LegacyThemeSettings = "Theme";
        private const string LegacySipUserAccount = "SipUserAccount";
        private static readonly string LegacyConfigFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"braroren\domovea\Client\ClientConfig.xml");

        #region properties

        public string CommandLineProfileId { get; set; }
        public string CommandLineServer { get; set; }

        #endregion

        public SettingsService()
        {
            ReadSettingsFromLegacyFile();
        }

        #region Implementation of ISettingsService

        public T GetValue<T>(string key, T defaultValue, bool performReload = true)
        {
            lock (m_Lock)
            {
                // A registered key is returned at once, with no reload, and cast to T; the cast
                // throws if the stored value has another type.
                if (Settings.Default.Properties[key] != null)
                {
                    return (T) Settings.Default[key];
                }

                // Registers a temporary property with defaultValue, so the provider can look the
                // key up in the stored file and fall back to the default.
                CreateSettingsProperty(key, defaultValue, performReload);
                // Reload runs only when performReload is set, and it discards unsaved changes to
                // every setting, not only this key.
                if (performReload)
                {
                    Reload();
                }

                var value = (T) Settings.Default[key];
                // The property is removed right after the read, so the key stays unknown and every
                // later GetValue for it repeats this registration.
                RemoveSettingsProperty(key);

                return value;
            }
        }

        public void SetValue<T>(string key, T value, T defaultValue, bool performReload = true)
        {
            lock (m_Lock)
            {
                // A first-time key is registered with defaultValue as its default and stays
                // registered, so a later Save writes it. It is registered without a reload, which
                // would discard the unsaved values of the other settings.
                if (Settings.Default.Properties[key] == null)
                {
                    CreateSettingsProperty(key, defaultValue, false);
                    Settings.Default[key] = value;
                }
                else
                {
                    Settings.Default[key] = value;
                }
            }
        }

        public void SetValue<T>(string key, T value, bool performReload = true)
        {
            lock (m_Lock)
            {
                if (Settings.Default.Properties[key] == null)
                {
                    // With no explicit default, the property's default is default(T), for example
                    // false for bool or null for string.
                    CreateSettingsProperty(key, default(T), false);
                    Settings.Default[key] = value;
                }
                else
                {
                    Settings.Default[key] = value;
                }
            }
        }

        public void Save()
        {
            lock (m_Lock)
            {
                // Writes every registered property through its provider, including keys that
                // SetValue added earlier.
                Settings.Default.Save();
            }
        }

        public void Reload()
        {
            lock (m_Lock)
            {
                Settings.Default.Reload();
            }
        }

        #endregion

        private void CreateSettingsProperty<T>(string propertyName, T defaultValue, bool performReload)
        {
            lock (m_Lock)
            {
                // Marks the property as user-scoped through the attribute dictionary passed to the
                // SettingsProperty constructor.
                var attributes = new SettingsAttributeDictionary();
                var userScopedSettigns = new UserScopedSettingAttribute();
                attributes.Add(userScopedSettigns.TypeId, userScopedSettigns);

                var customSettingsProvider = Settings.Default.Providers["CustomSettingsProvider"];

                // Every property uses String serialization, so the custom provider stores it as
                // the plain text of its value element. The arguments after the provider are: not
                // read-only, the default, the serialization mode, the attributes, and false for
                // throwing on both deserializing and serializing errors.
                var settingToCreate = new SettingsProperty(propertyName, typeof (T), customSettingsProvider, false,
                    defaultValue, SettingsSerializeAs.String, attributes, false, false);

                // A name that is already registered is not added again, so the existing property
                // keeps its original type and default.
                if (Settings.Default.Properties[propertyName] == null)
                {
                    Settings.Default.Properties.Add(settingToCreate);
                }

                if (!performReload)
                {
                    return;
                }

                Settings.Default.Reload();
            }
        }

        private void RemoveSettingsProperty(string propertyName)
        {
            Settings.Default.Properties.Remove(propertyName);
        }

        private void ReadSettingsFromLegacyFile()
        {
            // With no legacy file there is nothing to import, and nothing is saved.
            if (!File.Exists(LegacyConfigFilePath))
            {
                return;
            }

            var configuration = XDocument.Load(LegacyConfigFilePath);

            if (configuration.Root == null)
            {
                return;
            }

            // Every add element anywhere under the root is read; a missing key or value attribute
            // leaves that variable null.
            var settings = configuration.Root.Descendants("add");

            foreach (var setting in settings)
            {
                // get the key
                string key = null;
                if (setting.Attribute("key") != null)
                {
                    key = setting.Attribute("key").Value;
                }

                string stringValue = null;
                if (setting.Attribute("value") != null)
                {
                    stringValue = setting.Attribute("value").Value;
                }

                // Unknown or missing keys are skipped. A fullscreen value that doesn't parse
                // becomes false, profile and server ids move to LastProfileId and LastServerId,
                // and a null or empty value becomes an empty string.
                switch (key)
                {
                    case LegacyFullscreenSettings:
                        bool boolValue;
                        SetValue(LegacyFullscreenSettings, bool.TryParse(stringValue, out boolValue) ? boolValue : false,
                            false);
                        break;
                    case LegacyProfileSettings:
                        SetValue("LastProfileId", !string.IsNullOrEmpty(stringValue) ? stringValue : string.Empty, false);
                        break;
                    case LegacyServerSettings:
                        SetValue("LastServerId", !string.IsNullOrEmpty(stringValue) ? stringValue : string.Empty, false);
                        break;
                    case LegacyLanguageSettings:
                        try
                        {
                            // CreateSpecificCulture turns a neutral code into a specific one, for
                            // example "fr" into "fr-FR"; a null value or a name that cannot be
                            // resolved throws, and the setting becomes Auto.
                            var cultureInfo = CultureInfo.CreateSpecificCulture(stringValue);
                            SetValue(LegacyLanguageSettings, cultureInfo.Name, false);
                        }
                        catch (Exception)
                        {
                            SetValue(LegacyLanguageSettings, "Auto", false);
                        }
                        break;
                    case LegacyThemeSettings:
                        // The theme is set to Dark, whatever the stored value was.
                        SetValue(LegacyThemeSettings, "Dark", false);
                        break;
                    case LegacySipUserAccount:
                        SetValue(LegacySipUserAccount, !string.IsNullOrEmpty(stringValue) ? stringValue : string.Empty,
                            false);
                        break;
                }
            }

            // The file is deleted only after Save succeeds, so if Save throws the file stays in
            // place and is read again on the next start.
            Save();
            File.Delete(LegacyConfigFilePath);
        }
    }
}
