/*
 * Turns a device's raw property strings into three notifying values for a hot-water indicator: an
 * on/off flag, a system state and a priority state. ApplyProperties reads each key, parses it as
 * an integer and assigns the matching property. Each setter raises a change notification only when
 * the value differs. The base class receives the same properties afterwards.
 */
using System.Linq.Expressions;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Hvac
{
    public class EcsIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        #region Properties

        /// <summary>
        /// The public constructor fixes the indicator type to Ecs, while the protected one lets
        /// subclasses choose another type.
        /// </summary>
        public EcsIndicatorViewModel(string urn) : this(urn, IndicatorType.Ecs)
        {
        }

        protected EcsIndicatorViewModel(string urn, IndicatorType type)
            : base(urn, type)
        {
        }

        #region EcsSystemState

        private ECSState m_EcsSystemState;

        public ECSState EcsSystemState
        {
            get { return m_EcsSystemState; }
            set
            {
                if (m_EcsSystemState == value) return;
                m_EcsSystemState = value;
                RaisePropertyChanged(() => EcsSystemState);
            }
        }
        #endregion

        #region State

        private bool m_State;
        public bool State
        {
            get { return m_State;}
            set
            {
                if(m_State == value) return;
                m_State = value;
                RaisePropertyChanged(()=>State);
            }
        }
        #endregion

        #region PriorityState

        private PriorityState m_PriorityState;
        public PriorityState PriorityState
        {
            get { return m_PriorityState; }
            set
            {
                if(m_PriorityState == value) return;
                m_PriorityState = value;
                RaisePropertyChanged(()=>PriorityState);
            }
        }

        #endregion


        #endregion

        public override void ApplyProperties(DeviceProperties properties)
        {
            // Get state
            int stateInt;
            // A missing key or a non-integer string leaves State at its previous value rather than
            // resetting it.
            if (properties.Properties.ContainsKey("State") && int.TryParse(properties.Properties["State"], out stateInt))
            {
                // Only 1 means on: "1" gives true, while "0" or "2" both give false.
                State = (stateInt == 1);
            }

            // Get ecs state
            int ecsStateInt;
            if (properties.Properties.ContainsKey("ECSSystemState") && int.TryParse(properties.Properties["ECSSystemState"], out ecsStateInt))
            {
                // The cast does not check range, so an integer with no named ECSState member is
                // stored as is.
                EcsSystemState = (ECSState)(ecsStateInt);
            }

            // Get priority state
            int priorityStateInt;
            if (properties.Properties.ContainsKey("PriorityState") && int.TryParse(properties.Properties["PriorityState"], out priorityStateInt))
            {
                PriorityState = (PriorityState)(priorityStateInt);
            }

            // Base handling runs last, after the three values have been updated and notified.
            base.ApplyProperties(properties);
        }
    }
}
