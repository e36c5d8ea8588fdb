/*
 * Tracks a device's priority state from its property bag and exposes a derived on/off flag.
 */
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Priority
{
    /// <summary>
    /// Shows whether a priority is in force for a device; any state other than PriorityOff counts
    /// as on.
    /// </summary>
    public class PriorityIndicatorViewModel : Base.DeviceIndicatorViewModelBase
    {
        PriorityState m_PriorityState;

        public PriorityIndicatorViewModel(string urn)
            : this(urn, Models.IndicatorType.Priority)
        {

        }
        protected PriorityIndicatorViewModel(string urn, Models.IndicatorType type)
            : base(urn, type)
        {
        }
        public bool IsOn
        {
            get
            {
                return m_PriorityState != PriorityState.PriorityOff;
            }
        }
        public PriorityState PriorityState
        {
            get
            {
                return m_PriorityState;
            }
            // The setter is private, so only ApplyProperties changes the state. IsOn is computed
            // from it, so both changes are raised together.
            private set
            {
                if (m_PriorityState == value)
                {
                    return;
                }
                m_PriorityState = value;
                RaisePropertyChanged(() => PriorityState);
                RaisePropertyChanged(() => IsOn);
            }
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            // A null bag is ignored and leaves the current state untouched.
            if (properties == null)
            {
                return;
            }

            int state;

            // A missing key or a non-numeric value keeps the previous state. The number is cast to
            // the enum without checking that it names a defined member.
            if (properties.Properties.ContainsKey("PriorityState") && int.TryParse(properties.Properties["PriorityState"],out state))
            {
                PriorityState = (PriorityState)state;
            }
        }
    }
}
