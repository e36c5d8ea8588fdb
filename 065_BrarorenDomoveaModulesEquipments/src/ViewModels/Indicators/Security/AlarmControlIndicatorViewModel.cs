/*
 * Shows an alarm control's on/off status and its default cause. ApplyProperties reads the cause as
 * a raw string and the status as a serialized boolean from the property bag. IsOnString turns the
 * status into localized on or off text, which is refreshed both when the status changes and when
 * the culture changes.
 */
using System.Globalization;
using System.Linq.Expressions;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Security
{
    public class AlarmControlIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        private string m_DefaultCause;

        private bool m_IsOn;

        public AlarmControlIndicatorViewModel(string urn)
            : this(urn, IndicatorType.AlarmControl)
        {
        }

        protected AlarmControlIndicatorViewModel(string urn, IndicatorType type)
            : base(urn, type)
        {
        }

        public bool IsOn {
            get
            {
                return m_IsOn;
            }
            set {
                if (m_IsOn == value) {
                    return;
                }

                m_IsOn = value;
                RaisePropertyChanged(() => IsOn);
                // IsOnString is derived from IsOn, so a status change must re-announce it too.
                RaisePropertyChanged(() => IsOnString);
            }
        }

        public string IsOnString
        {
            get
            {
                // Read from resources on each call, so the text follows the culture current at
                // that moment.
                if (IsOn)
                {
                    return Braroren.Evtarix.Localization.DevicesResources.StateAlarmOn;
                }
                else
                {
                    return Braroren.Evtarix.Localization.DevicesResources.StateAlarmOff;
                }
            }
        }

        public string DefaultCause {
            get
            {
                return m_DefaultCause;
            }
            set {
                if (m_DefaultCause == value) {
                    return;
                }

                m_DefaultCause = value;
                RaisePropertyChanged(() => DefaultCause);
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            // Both keys are optional; a missing key leaves the previous value.
            if (properties.Properties.ContainsKey("DefaultCause"))
            {
                // Stored as received, without deserialization.
                DefaultCause = properties.Properties["DefaultCause"];
            }

            if (properties.Properties.ContainsKey("AlarmStatus"))
            {
                IsOn = Serializer.Deserialize<bool>(properties.Properties["AlarmStatus"]);
            }
        }

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            // The status has not changed, but the localized text has, so bindings are told to read
            // IsOnString again.
            RaisePropertyChanged(() => IsOnString);
        }
    }
}
