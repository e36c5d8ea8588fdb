/*
 * Exposes localized resource wrappers and a default font to the views, and looks up strings by
 * resource class name and key. The wrappers are created on first read and kept. UpdateResources
 * raises change notifications for each wrapper and for the font so bindings re-read their values,
 * then publishes the current thread's UI culture through the event aggregator. The culture must
 * therefore be switched on the calling thread before UpdateResources is called, or subscribers
 * receive the old one.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Resources;
using System.Threading;
using System.Windows.Media;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Infrastructure.ViewModels
{
    public class LocalizationManager : BrarorenViewModelBase, ILocalizationManager
    {
        #region Fields

        /// <summary>
        /// Maps the names accepted by GetString to each resource class's manager; only these five
        /// names resolve.
        /// </summary>
        private readonly Dictionary<string, ResourceManager> m_Managers;
        private DevicesResources m_DevicesResourceStrings;
        private MeasuringResources m_MeasuringResourceStrings;
        private OthersResources m_OthersResourcesStrings;
        private SequencesResources m_SequencesResourceStrings;
        private SettingsResources m_SettingsResourcesStrings;
        private FontFamily m_DefaultFontFamily;

        #endregion

        #region LifeCycle
        
        public LocalizationManager()
        {
            // Fill up dictionary
            m_Managers = new Dictionary<string, ResourceManager>()
                             {
                                 {"DevicesResources", DevicesResources.ResourceManager},
                                 {"MeasuringResources", MeasuringResources.ResourceManager},
                                 {"OthersResources", OthersResources.ResourceManager},
                                 {"SettingsResources", SettingsResources.ResourceManager},
                                 {"SequencesResources", SequencesResources.ResourceManager}
                             };
        }

        #endregion

        #region Properties

        /// <summary>
        /// Used as global font family for all controls
        /// </summary>
        public FontFamily DefaultFontFamily
        {
            get
            {
                // With no font assigned, each read returns a new Arial family instead of storing
                // one, so Arial is never cached in the field.
                return m_DefaultFontFamily ?? new FontFamily("Arial");
            }
            set
            {
                // Uses FontFamily equality, so assigning an equal family raises no notification.
                if (Equals(m_DefaultFontFamily, value)) return;
                m_DefaultFontFamily = value;
                RaisePropertyChanged(() => DefaultFontFamily);
            }
        }

        public MeasuringResources MeasuringResources
        {
            get
            {
                return m_MeasuringResourceStrings ?? (m_MeasuringResourceStrings = new MeasuringResources());
            }
        }

        public DevicesResources DevicesResources
        {
            get
            {
                return m_DevicesResourceStrings ?? (m_DevicesResourceStrings = new DevicesResources());
            }
        }

        public SequencesResources SequencesResources
        {
            get
            {
                return m_SequencesResourceStrings ?? (m_SequencesResourceStrings = new SequencesResources());
            }
        }

        public OthersResources OthersResources
        {
            get
            {
                return m_OthersResourcesStrings ?? (m_OthersResourcesStrings = new OthersResources());
            }
        }

        public SettingsResources SettingsResources
        {
            get
            {
                return m_SettingsResourcesStrings ?? (m_SettingsResourcesStrings = new SettingsResources());
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get the translated string by it's class and key in resource file.
        /// If not found, a default string is returned ("[Not found]")
        /// </summary>
        public String GetString(string resourcesManagerName, string key)
        {
            // A null, empty or unregistered name yields the fallback. For a known name the lookup
            // uses the current UI culture, and a key absent from that manager makes
            // ResourceManager return null rather than the fallback, while a null key throws.
            if (!string.IsNullOrEmpty(resourcesManagerName) && m_Managers.ContainsKey(resourcesManagerName))
            {
                return m_Managers[resourcesManagerName].GetString(key);
            }
            return "[Not found]";
        }

        public void UpdateResources()
        {
            // Update everything
            RaisePropertyChanged(() => MeasuringResources);
            RaisePropertyChanged(() => DevicesResources);
            RaisePropertyChanged(() => SequencesResources);
            RaisePropertyChanged(() => OthersResources);
            RaisePropertyChanged(() => SettingsResources);
            RaisePropertyChanged(() => DefaultFontFamily);

            // Published after the notifications, carrying whatever culture the calling thread
            // holds at this point.
            EventAggregator.GetEvent<Events.Locale.CultureInfoChangedEvent>().Publish(Thread.CurrentThread.CurrentUICulture);
        }

        #endregion
    }
}
