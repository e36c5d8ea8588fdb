/*
 * Presents one HVAC zone: its title, state, mode and active flag, plus a nested temperature
 * indicator for the same URN. The property and metadata key names are passed into the constructor,
 * so one class can read whichever keys a given device uses. ApplyProperties fills this object's
 * values and then forwards the same properties to the nested indicator, and Cleanup cleans that
 * indicator up as well.
 */
using System;
using System.Linq.Expressions;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Hvac
{
    public class ZoneIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        private readonly string m_HvacModePropertyName;
        private readonly string m_IsActivePropertyName;
        private readonly TemperatureIndicatorViewModel m_TemperatureIndicator;
        private readonly string m_ZoneStatePropertyName;
        private readonly string m_ZoneTitlePropertyName;
        private HVACMode m_HvacMode;
        private string m_Name;
        private ZoneState m_ZoneState = ZoneState.Undefined;

        /// <summary>
        /// Resource key used for the title when no real name has been received.
        /// </summary>
        private readonly string m_DefaultName;

        public ZoneIndicatorViewModel(string urn, string zoneNamePropertyName, string temperaturePropertyName, string hvacModePropertyName, string zoneStatePropertyName, string isActivePropertyName, string defaultName)
            : base(urn, IndicatorType.Zone)
        {
            m_HvacModePropertyName = hvacModePropertyName;
            m_ZoneStatePropertyName = zoneStatePropertyName;
            m_ZoneTitlePropertyName = zoneNamePropertyName;
            m_IsActivePropertyName = isActivePropertyName;

            m_DefaultName = defaultName;

            // The temperature indicator reads its value from the given key and its unit from the
            // fixed key TemperatureUnit.
            m_TemperatureIndicator = new TemperatureIndicatorViewModel(urn, temperaturePropertyName, "TemperatureUnit");
        }

        public TemperatureIndicatorViewModel Temperature { get { return m_TemperatureIndicator; } }

        public HVACMode Mode
        {
            get { return m_HvacMode; }
            set
            {
                if (m_HvacMode == value)
                {
                    return;
                }
                m_HvacMode = value;
                RaisePropertyChanged(() => Mode);
            }
        }

        public string Title
        {
            get
            {
                // A missing name, or one equal to the default key, is treated as unnamed and shown
                // as the localized text stored under that key.
                if (string.IsNullOrEmpty(m_Name) || m_Name == m_DefaultName)
                {
                    return Braroren.Evtarix.Localization.DevicesResources.ResourceManager.GetString(m_DefaultName);
                }

                return m_Name;
            }
            set
            {
                if (m_Name == value)
                {
                    return;
                }

                m_Name = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public ZoneState State
        {
            get { return m_ZoneState; }
            set
            {
                if (m_ZoneState == value)
                {
                    return;
                }

                m_ZoneState = value;
                RaisePropertyChanged(() => State);
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();

            if (m_TemperatureIndicator != null)
            {
                m_TemperatureIndicator.Cleanup();
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            // Each key is optional; a missing key leaves the previous value in place.
            if (properties.Metadata.ContainsKey(m_ZoneTitlePropertyName))
            {
                Title = properties.Metadata[m_ZoneTitlePropertyName];
            }

            int result;
            // State and mode arrive as integer strings and are cast to the enums. Text that does
            // not parse is ignored, while any parsed number is accepted even if it names no
            // member.
            if (properties.Properties.ContainsKey(m_ZoneStatePropertyName) && Int32.TryParse(properties.Properties[m_ZoneStatePropertyName], out result))
            {
                State = (ZoneState)result;
            }

            int hvacResult;
            if (properties.Properties.ContainsKey(m_HvacModePropertyName) && Int32.TryParse(properties.Properties[m_HvacModePropertyName], out hvacResult))
            {
                Mode = (HVACMode)hvacResult;
            }

            if (properties.Metadata.ContainsKey(m_IsActivePropertyName))
            {
                bool isActiveResult;

                // Once the key is present, only a value that parses to true sets IsActive; "True"
                // gives true, while "yes" or an empty string gives false.
                IsActive = Boolean.TryParse(properties.Metadata[m_IsActivePropertyName], out isActiveResult) &&
                           isActiveResult;
            }

            // Runs last, on every call, so the nested temperature indicator sees the same update.
            m_TemperatureIndicator.ApplyProperties(properties);
        }
    }
}
