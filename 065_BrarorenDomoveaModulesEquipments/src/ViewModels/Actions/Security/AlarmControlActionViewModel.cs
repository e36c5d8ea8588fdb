/*
 * Drives an alarm control: SwitchOnCommand sends "TurnOnOff" with a serialized true as parameter
 * 0, and ApplyProperties pulls the alarm state back from the device's property dictionary. IsOn
 * changes only through that incoming "AlarmStatus" value, not when the command is sent, so the
 * view shows what the device reports. DefaultCause comes from the "DefaultCause" property, and
 * FormatedDefaultCause wraps it in a localized format string for display.
 */
using Microsoft.Practices.Prism.Commands;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using System.Globalization;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Security
{
    public class AlarmControlActionViewModel : DeviceActionViewModelBase
    {
        #region Members

        private string m_DefaultCause;
        private bool m_IsOn;

        #endregion

        public AlarmControlActionViewModel(string urn)
            : base(urn, ActionType.AlarmControl)
        { }


        #region Commands

        private DelegateCommand m_SwitchOnCommand;
        public DelegateCommand SwitchOnCommand
        {
            get { return m_SwitchOnCommand ?? (m_SwitchOnCommand = new DelegateCommand(SwitchOn, CanSwitchOn)); }
        }
        #endregion

        #region Properties


        public string DefaultCause
        {
            get { return m_DefaultCause; }
            set
            {
                if (m_DefaultCause == value)
                {
                    return;
                }
                m_DefaultCause = value;
                RaisePropertyChanged(() => DefaultCause);
                // FormatedDefaultCause is computed from DefaultCause, so its change must be
                // announced here or bound text would keep showing the old cause.
                RaisePropertyChanged(() => FormatedDefaultCause);
            }
        }
        public string FormatedDefaultCause
        {
            // A null or empty cause yields an empty string instead of the format text with nothing
            // inserted.
            get { return string.IsNullOrEmpty(DefaultCause) ? string.Empty : string.Format(DevicesResources.AlarmControlDefaultCause, DefaultCause); }
        }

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
            }
        }

        #endregion

        #region ViewModelBase implementation

        public override void Cleanup()
        {
            base.Cleanup();
        }

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            // Only the formatted text depends on the culture's resource string; the raw cause
            // stays as received.
            RaisePropertyChanged(() => FormatedDefaultCause);
        }

        #endregion

        #region Private
        #region Commands
        private bool CanSwitchOn()
        {
            return true;
        }
        private void SwitchOn()
        {
            // The parameter dictionary is keyed by argument position; index 0 carries the
            // serialized boolean.
            DeviceService.SendDeviceActionAsync(Urn, "TurnOnOff", parameters: new System.Collections.Generic.Dictionary<int, string>
            {
                {0, Serializer.Serialize(true)}
            });
        }
        #endregion
        #endregion

        public override void ApplyProperties(DeviceProperties properties)
        {
            if (properties.Properties.ContainsKey("DefaultCause"))
            {
                DefaultCause = properties.Properties["DefaultCause"];
            }
            if (properties.Properties.ContainsKey("AlarmStatus"))
            {
                IsOn = Serializer.Deserialize<bool>(properties.Properties["AlarmStatus"]);
            }
        }

        /// <summary>
        /// Metadata carries nothing this action uses, so this overload does nothing.
        /// </summary>
        public override void ApplyProperties(MetadataCollection metadata)
        {
            return;
        }
    }
}
