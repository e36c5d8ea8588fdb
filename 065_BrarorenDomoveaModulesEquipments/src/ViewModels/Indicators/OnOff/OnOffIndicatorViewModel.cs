/*
 * Shows a device's on or off state as a boolean and as localized text, and uses light-specific
 * wording when built in grouped mode. Incoming device properties set the state, with PowerState
 * taking precedence over BinaryState. Each real change notifies IsOn and IsOnString and then calls
 * the OnPowerStateChanged hook, which derived classes can override.
 */
using System.Globalization;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.OnOff
{
    /// <summary>
    /// Represents the view model for an on/off indicator
    /// </summary>
    public class OnOffIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        #region Constructor / Finalizer
        public OnOffIndicatorViewModel(string urn) : this(urn, IndicatorType.OnOff, false)
        {
        }

        public OnOffIndicatorViewModel(string urn, bool isGroupedMode) : this(urn, IndicatorType.OnOff, isGroupedMode)
        {
        }

        /// <summary>
        /// Grouped mode is set only here and cannot change afterwards, because its field is
        /// readonly.
        /// </summary>
        protected OnOffIndicatorViewModel(string urn, IndicatorType type, bool isGroupedMode) : base(urn, type)
        {
            m_IsGroupedMode = isGroupedMode;
        }
        #endregion

        #region Properties

        public bool IsOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value)
                {
                    return;
                }

                m_IsOn = value;
                RaisePropertyChanged(() => IsOn);
                RaisePropertyChanged(() => IsOnString);
                // Runs after the notifications, so an override sees the new value already stored.
                OnPowerStateChanged(value);
                
                
            }
        }

        public bool IsGroupedMode
        {
            get { return m_IsGroupedMode; }
        }
        
        public string IsOnString
        {
            get
            {
                if (IsGroupedMode)
                {
                    // Grouped mode uses the global lights-on and lights-off texts; otherwise the
                    // binary-output texts are used.
                    return IsOn ? DevicesResources.GlobalCommandLightsOn : DevicesResources.GlobalCommandLightsOff;
                }

                return IsOn ? DevicesResources.StateBinaryOutputOn : DevicesResources.StateBinaryOutputOff;
            }
        }
        #endregion

        #region Methods

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            // The text comes from resources, so it is announced again after a culture change for
            // bindings to pick up the new language.
            RaisePropertyChanged(() => this.IsOnString);
        }

        protected virtual void OnPowerStateChanged(bool newPowerState)
        {
            RaisePropertyChanged(() => this.IsOnString);
        }
        #endregion

        #region Fields
        private bool m_IsOn;

        private readonly bool m_IsGroupedMode;
        #endregion

        public override void ApplyProperties(DeviceProperties properties)
        {
            if (properties == null)
            {
                return;
            }

            // Update the PowerState properties.
            if (properties.Properties.ContainsKey("PowerState"))
            {
                IsOn = Serializer.Deserialize<bool>(properties.Properties["PowerState"]);
                // Returning here means BinaryState is ignored whenever PowerState is present.
                return;
            }

            // Update the BinaryState properties
            if (properties.Properties.ContainsKey("BinaryState"))
            {
                // Used only when PowerState is absent; if neither key exists, the state is left as
                // it was.
                IsOn = Serializer.Deserialize<bool>(properties.Properties["BinaryState"]);
                return;
            }
        }
    }
}
