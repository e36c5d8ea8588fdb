/*
 * Wraps one TariffItem for display and tracks whether the user has it selected. Changing
 * IsSelected notifies bindings and then publishes this view model through the event aggregator,
 * while ResetSelection restores the selected state by notifying bindings only.
 */
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Modules.Equipments.Events;
using System.Diagnostics.CodeAnalysis;
using Braroren.Evtarix.Business.History.Model.History;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption
{
	public class TariffItemViewModel : BrarorenViewModelBase
	{
		#region fields

        private readonly TariffItem m_Tariff;
		/// <summary>
		/// Starts true, so every tariff shows as selected until the user clears it.
		/// </summary>
		private bool m_IsSelected = true;

		#endregion fields

		#region ctor

        public TariffItemViewModel(TariffItem tariff)
		{
            m_Tariff = tariff;
		}

		#endregion ctor

        #region properties

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "object verities checked")]
        public TariffItem TariffInfos
        {
            get
            {
                return m_Tariff;
            }
        }

        public bool IsSelected
        {
            get
            {
                return m_IsSelected;
            }
            set
            {
                // Returning early on an unchanged value stops both the binding notification and
                // the aggregator event from firing for no-op assignments.
                if (m_IsSelected == value)
                    return;

                m_IsSelected = value;
                RaisePropertyChanged(() => IsSelected);

                EventAggregator.GetEvent<TariffItemViewModelSelectionChangedEvent>().Publish(this);
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Notifies bindings even when already true, but publishes no selection-changed event, so
        /// aggregator subscribers are not told.
        /// </summary>
        public void ResetSelection()
        {
            m_IsSelected = true;
            RaisePropertyChanged(() => IsSelected);
        }

        public void UpdateCulture(System.Globalization.CultureInfo culture)
        {
        }

        #endregion methods
	}
}
