/*
 * Represents one tendency band that marks itself selected when a tendency value meets the rule for
 * its item type, using bounds fixed at construction; the IsSelected setter notifies bindings only
 * on an actual change.
 */
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Tendency
{
    public class TendencyItemViewModel : BrarorenViewModelBase
    {
        private bool m_IsSelected;

		private readonly TendencyItemType m_ItemType;
		private readonly double m_MinValue;
		private readonly double m_MaxValue;

        public TendencyItemViewModel(TendencyItemType itemType, double minValue, double maxValue)
        {
            m_ItemType = itemType;
            m_MinValue = minValue;
            m_MaxValue = maxValue;
        }

		public bool IsSelected { 
			get { 
				return m_IsSelected; 
			} 
			set {
				if(m_IsSelected == value)
					return;

				m_IsSelected = value;
				RaisePropertyChanged(() => IsSelected);
			} 
		}

        public void UpdateSelection(double tendencyValue)
        {
            // An item type not handled below leaves IsSelected unchanged.
            switch (m_ItemType)
            {
                case TendencyItemType.Neutral:
                    // Both bounds are inclusive: with min -1 and max 1, a value of 1 selects the
                    // item.
                    IsSelected = tendencyValue >= m_MinValue && tendencyValue <= m_MaxValue;
                    break;
				case TendencyItemType.Positive:
					IsSelected = tendencyValue > m_MinValue || tendencyValue >= m_MaxValue;
                    break;
				case TendencyItemType.Negative:
                    // Only the upper bound counts, and it is exclusive: with max 0, a value of
                    // -0.5 selects, 0 does not.
                    IsSelected = tendencyValue < m_MaxValue;
                    break;
            }
        }
    }
}
