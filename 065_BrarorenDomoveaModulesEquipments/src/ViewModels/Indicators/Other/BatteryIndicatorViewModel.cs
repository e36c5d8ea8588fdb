/*
 * Shows a battery's charge and state, read from the server properties "Load" and "State".
 * LoadLevelString and IsActive both depend on State, so the State setter notifies them along with
 * StateString. The LoadLevel setter notifies only the level and its string.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Other
{
    using System;
    using System.Linq.Expressions;

    using Braroren.Domovea.Localization;
    using Braroren.Domovea.Modules.Equipments.Models;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
    using Braroren.Open.Common.CommunicationLayer.ContractsV2;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Evtarix.Localization;

    public class BatteryIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        private double m_LoadLevel;
        private BatteryState m_State;

        public BatteryIndicatorViewModel(string urn)
            : base(urn, IndicatorType.Battery)
        {
        }

        /// <summary>
        /// Any state other than Unknown and NotConnected counts as active, including an integer
        /// that matches no named member.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return m_State != BatteryState.Unknown &&
                    m_State != BatteryState.NotConnected;
            }
        }

        public double LoadLevel
        {
            get
            {
                return m_LoadLevel;
            }
            set
            {
                if (m_LoadLevel == value)
                {
                    return;
                }

                m_LoadLevel = value;

                RaisePropertyChanged(() => LoadLevel);
                RaisePropertyChanged(() => LoadLevelString);
            }
        }

        public string LoadLevelString
        {
            get
            {
                // An inactive battery shows no level, even if a load value was received.
                if (!IsActive)
                {
                    return string.Empty;
                }
                
                // NaN shows as "---". Any other level is rounded half away from zero, so 49.5
                // shows as "50%".
                return !Double.IsNaN(m_LoadLevel) 
                    ? Math.Round(m_LoadLevel, MidpointRounding.AwayFromZero) + "%"
                    : "---"; 
            }
        }

        public BatteryState State
        {
            get
            {
                return m_State;
            }
            set
            {
                // Unlike the other setters there is no equality check, so every assignment raises
                // all four notifications.
                m_State = value;
                RaisePropertyChanged(() => State);
                RaisePropertyChanged(() => StateString);
                RaisePropertyChanged(() => IsActive);
                RaisePropertyChanged(() => LoadLevelString);
            }
        }

        public string StateString
        {
            get
            {
                // A state that matches no case leaves the text empty.
                var stateText = string.Empty;
                switch (m_State)
                {
                    case BatteryState.Unknown:
                        stateText = "---";
                        break;
                    case BatteryState.NotConnected:
                        stateText = DevicesResources.BatteryDisconected;
                        break;
                    case BatteryState.Loading:
                        stateText = DevicesResources.BatteryLoading;
                        break;
                    case BatteryState.Loaded:
                        stateText = DevicesResources.BatteryLoaded;
                        break;
                    case BatteryState.Driving:
                        stateText = DevicesResources.BatteryDriving;
                        break;
                }

                return stateText;
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            // A null argument returns before the base class sees it, so no property is applied.
            if (properties == null)
            {
                return;
            }

            if (properties.Properties.ContainsKey("Load"))
            {
                LoadLevel = Serializer.Deserialize<Double>(properties.Properties["Load"]);
            }
            
            int intState;
            // A missing or non-integer "State" value is ignored and the previous state is kept. An
            // integer outside the enum is still cast and stored.
            if (properties.Properties.ContainsKey("State") && int.TryParse(properties.Properties["State"], out intState))
            {
                State = (BatteryState)intState;
            }

            // The base class is applied last here, after this class's own keys, unlike the on/off
            // indicators, which call the base first.
            base.ApplyProperties(properties);
        }
    }
}
