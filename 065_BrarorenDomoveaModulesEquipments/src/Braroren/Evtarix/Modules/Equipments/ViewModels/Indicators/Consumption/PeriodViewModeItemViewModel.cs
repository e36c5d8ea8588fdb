/*
 * Wraps one PeriodViewMode for a period selector: it exposes the mode, a localized label looked up
 * by the enum's name, and the HistoryPeriod that history queries use. The mode is fixed at
 * construction. UpdateCulture only re-notifies the label, so bindings fetch it again in the new
 * language.
 */
using System.Globalization;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Localization;

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Consumption
{
    public class PeriodViewModeItemViewModel : BrarorenViewModelBase
    {
        private readonly PeriodViewMode m_Period;

        /// <summary>
        /// Initializes a new instance of the <see cref="PeriodViewModeItemViewModel"/> class.
        /// </summary>
        /// <param name="historyPeriod">The history period.</param>
        public PeriodViewModeItemViewModel(PeriodViewMode historyPeriod)
        {
            m_Period = historyPeriod;
        }

        public PeriodViewMode PeriodType
        {
            get { return m_Period; }
        }

        public string PeriodString
        {
            // The resource key is the enum member name, e.g. PeriodViewMode.Month looks up
            // "Month". With no explicit culture, ResourceManager uses the current UI culture and
            // returns null for an absent key.
            get { return MeasuringResources.ResourceManager.GetString(m_Period.ToString()); }
        }

        /// <summary>
        /// UpdateCulture.
        /// </summary>
        /// <param name="culture">the culture <see cref="CultureInfo"/>.</param>
        public void UpdateCulture(CultureInfo culture)
        {
            // Raising the change makes bindings call the getter again, and the getter re-reads the
            // resource in the current UI culture.
            RaisePropertyChanged(() => PeriodString);
        }

        public HistoryPeriod GetHistoryPeriod()
        {
            // Day is the result for any mode not listed in the switch.
            var historyPeriod = HistoryPeriod.Day;
            switch (m_Period)
            {
                case PeriodViewMode.Day:
                // Today maps to the same daily history as Day.
                case PeriodViewMode.Today:
                    historyPeriod = HistoryPeriod.Day;
                    break;
                case PeriodViewMode.Month:
                    historyPeriod = HistoryPeriod.Month;
                    break;
                case PeriodViewMode.Year:
                    historyPeriod = HistoryPeriod.Year;
                    break;
                case PeriodViewMode.Week:
                    historyPeriod = HistoryPeriod.Week;
                    break;
                case PeriodViewMode.From11To10:
                    historyPeriod = HistoryPeriod.From11To10;
                    break;
                case PeriodViewMode.From10To9:
                    historyPeriod = HistoryPeriod.From10To9;
                    break;
            }
            return historyPeriod;
        }
    }
}
