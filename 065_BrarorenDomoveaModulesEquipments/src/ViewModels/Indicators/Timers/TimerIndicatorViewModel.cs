/*
 * Tracks two flags for a timer indicator: whether the timer is launched and whether timer
 * activation is enabled. ApplyProperties reads the launch flag from the device properties and the
 * activation mode from the metadata. A null argument or an absent key leaves the matching flag
 * unchanged.
 */
using System.Linq.Expressions;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Timers
{
    public class TimerIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        #region Properties

        public TimerIndicatorViewModel(string urn) : base(urn, IndicatorType.Timer)
        {
        }

        protected TimerIndicatorViewModel(string urn, IndicatorType type)
            : base(urn, type)
        {
        }

        #region TimerIsActive

        private bool m_TimerIsActive;

        public bool TimerIsActive
        {
            get { return m_TimerIsActive; }
            set
            {
                // There is no equality check here, so every assignment raises a change
                // notification, even with the same value.
                m_TimerIsActive = value;
                RaisePropertyChanged(() => TimerIsActive);
            }
        }
        #endregion

        #region IsLaunched

        private bool m_IsLaunched;
        
        public bool IsLaunched
        {
            get { return m_IsLaunched; }
            set
            {
                if (m_IsLaunched == value) return;
                m_IsLaunched = value;
                RaisePropertyChanged(()=>IsLaunched);
            }
        }

        #endregion


        #endregion

        #region Methods

        public override void ApplyProperties(DeviceProperties properties)
        {
            if (properties == null) return;
            if (properties.Properties.ContainsKey("TimerState")) 
                IsLaunched = Serializer.Deserialize<bool>(properties.Properties["TimerState"]);

            TimerMode timerMode;
            // Enum.TryParse accepts a member name or a numeric string. Any mode other than None
            // counts as active, while an unparsable value leaves TimerIsActive as it was.
            if (properties.Metadata.ContainsKey("TimerActivation") && System.Enum.TryParse(properties.Metadata["TimerActivation"], out timerMode))
                TimerIsActive = timerMode != TimerMode.None;
        }

        #endregion
    }
}
