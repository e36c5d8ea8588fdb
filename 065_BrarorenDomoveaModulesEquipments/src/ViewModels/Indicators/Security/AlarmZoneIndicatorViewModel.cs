/*
 * Shows an alarm zone's status together with its code settings. ApplyProperties reads the code,
 * its client source and the server global code flag from the metadata, and the status from the
 * AlarmState key of the property bag; a missing key leaves its previous value. IsOnString maps the
 * status to localized on or off text and is refreshed on status and culture changes.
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
    public class AlarmZoneIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        private string m_Code;

        /// <summary>
        /// Holds the enum's default value until metadata supplies one.
        /// </summary>
        private ClientSourceType m_CodeClientSource;

        private bool m_IsOn;

        private bool m_UseServerGlobalCode;

        public AlarmZoneIndicatorViewModel(string urn)
            : this(urn, IndicatorType.AlarmSensor)
        {
        }

        protected AlarmZoneIndicatorViewModel(string urn, IndicatorType type)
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

                // IsOnString depends on IsOn and must be re-announced with it.
                RaisePropertyChanged(() => IsOnString);
            }
        }

        public string IsOnString  {
            get
            {
                if (IsOn) {
                    return Braroren.Evtarix.Localization.DevicesResources.StateAlarmOn;
                }
                else
                {
                    return Braroren.Evtarix.Localization.DevicesResources.StateAlarmOff;
                }
            }
        }

        public ClientSourceType CodeClientSource {
            get
            {
                return m_CodeClientSource;
            }
            set
            {
                if (m_CodeClientSource == value) {
                    return;
                }

                m_CodeClientSource = value;
                RaisePropertyChanged(() => CodeClientSource);
            }
        }

        public string Code {
            get
            {
                return m_Code;
            }
            set {
                if (m_Code == value) {
                    return;
                }

                m_Code = value;
                RaisePropertyChanged(() => Code);
            }
        }

        public bool UseServerGlobalCode
        {
            get
            {
                return m_UseServerGlobalCode;
            }
            set
            {
                if (m_UseServerGlobalCode == value)
                {
                    return;
                }
                m_UseServerGlobalCode = value;
                RaisePropertyChanged(() => UseServerGlobalCode);
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            ClientSourceType codeClientSourceValue;

            // Enum.TryParse accepts a member name or a numeric string and matches names
            // case-sensitively; text that fails leaves the previous source in place.
            if (properties.Metadata.ContainsKey("CodeClientSource") && Enum.TryParse(properties.Metadata["CodeClientSource"], out codeClientSourceValue))
            {
                CodeClientSource = codeClientSourceValue;
            }

            if (properties.Metadata.ContainsKey("Code")) {
                // Stored as received; an empty value replaces the previous code.
                Code = properties.Metadata["Code"];
            }

            if (properties.Metadata.ContainsKey("UseServerGlobalCode"))
            {
                bool useServerGlobalCodeValue;

                // Once the key is present, anything other than a value parsing to true, such as
                // "1" or "", sets the flag to false.
                UseServerGlobalCode = bool.TryParse(properties.Metadata["UseServerGlobalCode"], out useServerGlobalCodeValue) && useServerGlobalCodeValue;
            }

            // The status uses the key AlarmState, unlike the AlarmStatus key read by the other
            // alarm indicators here.
            if (properties.Properties.ContainsKey("AlarmState"))
            {
                IsOn = Serializer.Deserialize<bool>(properties.Properties["AlarmState"]);
            }
        }

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            // Re-announced so the status text is read again from resources in the new culture.
            RaisePropertyChanged(() => IsOnString);
        }
    }
}
