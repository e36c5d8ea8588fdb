/*
 * Turns the IsRaining device property into a rain flag, a localized rain text and a threshold
 * state for a rain sensor indicator. ApplyProperties deserializes the flag and then sets RainState
 * from it, so both move together. Null properties or a missing key leave everything unchanged.
 */
using System.Linq.Expressions;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Rain
{
    public class RainingIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        #region Properties

        public RainingIndicatorViewModel(string urn) : this(urn, IndicatorType.Rain)
        {
        }

        protected RainingIndicatorViewModel(string urn, IndicatorType type)
            : base(urn, type)
        {
        }

        #region IsRaining

        private bool m_IsRaining;

        public bool IsRaining
        {
            get { return m_IsRaining; }
            set
            {
                if (m_IsRaining == value) return;
                m_IsRaining = value;
                RaisePropertyChanged(() => IsRaining);
                // RainString is computed from this flag, so it is announced with it. RainState is
                // announced here and again by its own setter once ApplyProperties updates it.
                RaisePropertyChanged(() => RainString);
                RaisePropertyChanged(() => RainState);
            }
        }

        public string RainString
        {
            get
            {
                // The text is looked up from resources on each read.
                return IsRaining ? Evtarix.Localization.DevicesResources.StateRainOn : Evtarix.Localization.DevicesResources.StateRainOff;
            }
        }

        #endregion

        #region RainState

        private RainThresholdState m_RainState;

        public RainThresholdState RainState
        {
            get { return m_RainState; }
            set
            {
                if (m_RainState == value) return;
                m_RainState = value;
                RaisePropertyChanged(() => RainState);
            }
        }

        #endregion

        #endregion

        #region Methods

        public override void ApplyProperties(DeviceProperties properties)
        {
            // Null properties return early and keep the current values.
            if (properties == null) return;
            if (properties.Properties.ContainsKey("IsRaining"))
            {
                IsRaining = Serializer.Deserialize<bool>(properties.Properties["IsRaining"]);
                // Mirrors the flag just set: true gives On and false gives Off.
                RainState = m_IsRaining ? RainThresholdState.On : RainThresholdState.Off;
            }
        }

        #endregion
    }
}
