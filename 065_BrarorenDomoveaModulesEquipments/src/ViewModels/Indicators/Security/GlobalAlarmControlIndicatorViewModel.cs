/*
 * Shows the global alarm state, which is read as an integer from the State key of the property bag
 * and can be activated, deactivated or partial. IsOn and IsOnString are both derived from that
 * state, so the State setter re-announces all three, and a culture change re-announces the text.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Security
{
    public class GlobalAlarmControlIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        private AlarmState m_AlarmState;

        public GlobalAlarmControlIndicatorViewModel(string urn)
            : this(urn, IndicatorType.GlobalAlarmControl)
        {
        }

        protected GlobalAlarmControlIndicatorViewModel(string urn, IndicatorType type)
            : base(urn, type)
        {
        }

        public bool IsOn {
            get
            {
                // Anything other than Desactivated counts as on, including Partial and any number
                // that names no member.
                return m_AlarmState != AlarmState.Desactivated;
            }
        }

        public AlarmState State {
            get
            {
                return m_AlarmState;
            }
            set {
                if (m_AlarmState == value) {
                    return;
                }

                m_AlarmState = value;
                RaisePropertyChanged(() => State);
                // Raised here because IsOn has no setter of its own.
                RaisePropertyChanged(() => IsOn);
                RaisePropertyChanged(() => IsOnString);
            }
        }

        public string IsOnString
        {
            get
            {
                // Stays empty for any state outside the three members handled below.
                string result = string.Empty;

                if (State == AlarmState.Activated)
                {
                    result = Braroren.Evtarix.Localization.DevicesResources.StateAlarmOn;
                }
                else if (State == AlarmState.Desactivated)
                {
                    result = Braroren.Evtarix.Localization.DevicesResources.StateAlarmOff;
                }
                else if(State == AlarmState.Partial)
                {
                    result = Braroren.Evtarix.Localization.DevicesResources.Partial;
                }
                
                return result;
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            int globalState;
            // Text that does not parse leaves the state unchanged; any parsed integer is cast,
            // even one outside the enum.
            if (properties.Properties.ContainsKey("State") && Int32.TryParse(properties.Properties["State"], out globalState))
            {
                State = (AlarmState)globalState;
            }
        }

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            // Re-announced so the localized text follows the new culture.
            RaisePropertyChanged(() => IsOnString);
        }
    }
}
