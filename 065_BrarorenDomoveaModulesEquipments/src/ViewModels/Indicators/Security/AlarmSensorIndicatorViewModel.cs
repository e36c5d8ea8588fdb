/*
 * Shows an alarm sensor's status with optional custom on and off labels taken from the metadata.
 * IsOnString returns the custom label for the current state, or the localized default text when
 * that label is missing, empty or still equal to its placeholder value. ApplyProperties applies
 * the labels before the status, and both label changes and culture changes re-announce the text.
 */
using System.Globalization;
using System.Linq.Expressions;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Security
{
    public class AlarmSensorIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        private bool m_IsOn;
        private string m_OffLabel;
        private string m_OnLabel;

        public AlarmSensorIndicatorViewModel(string urn)
            : this(urn, IndicatorType.AlarmSensor)
        {
        }
        /// <summary>
        /// Placeholder values that count as no custom label; they are protected and writable, so a
        /// subclass can change them.
        /// </summary>
        protected string DefaultValueForCustomLabelOff = "ASCustomLabelOff";
        protected string DefaultValueForCustomLabelOn = "ASCustomLabelOn";
        protected AlarmSensorIndicatorViewModel(string urn, IndicatorType type)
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
                RaisePropertyChanged(() => IsOnString);
            }
        }

        public string IsOnString
        {
            get
            {
                if (IsOn)
                {
                    // Example: an on label of "ASCustomLabelOn" or "" gives the localized
                    // StateAlarmOn text, while "Armed" is shown as is.
                    if (string.IsNullOrEmpty(m_OnLabel) || m_OnLabel == DefaultValueForCustomLabelOn)
                    {
                        return Braroren.Evtarix.Localization.DevicesResources.StateAlarmOn;
                    }
                    else return m_OnLabel;
                }
                else
                {
                    if (string.IsNullOrEmpty(m_OffLabel) || m_OffLabel == DefaultValueForCustomLabelOff)
                    {
                        return Braroren.Evtarix.Localization.DevicesResources.StateAlarmOff;
                    }
                    else return m_OffLabel;
                }
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            if (properties.Metadata.ContainsKey("CustomLabelON"))
            {
                // The label fields are written without a setter, so IsOnString is raised by hand;
                // the IsOn setter raises it only when the status changes.
                m_OnLabel = properties.Metadata["CustomLabelON"];
                RaisePropertyChanged(() => IsOnString);
            }

            if (properties.Metadata.ContainsKey("CustomLabelOFF"))
            {
                m_OffLabel = properties.Metadata["CustomLabelOFF"];
                RaisePropertyChanged(() => IsOnString);
            }

            if (properties.Properties.ContainsKey("AlarmStatus"))
            {
                IsOn = Serializer.Deserialize<bool>(properties.Properties["AlarmStatus"]);
            }
        }

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            // Re-announced so the default texts are read again in the new culture; custom labels
            // stay as received.
            RaisePropertyChanged(() => IsOnString);
        }
    }
}
