/*
 * Builds a bar-chart series of energy, water or gas history for one device, with consumption and
 * cost for each point filtered by tariff. RefreshData fetches a history item for the chosen
 * period, ComputeEnergyHistoryData orders its values by begin date and maps each one through a
 * converter for that period, and PushNewData then updates the totals and the list of non-empty,
 * non-future items on the UI thread. That list and m_SelectedIndex back the previous and next
 * commands. Selecting an item restarts a 10-second DispatcherTimer whose tick clears the
 * selection, and the tick handler is attached or detached as the view model becomes active or
 * inactive. Changing the tariff filters rebuilds the series from the last received history item
 * without calling the history service again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.History.Model.WithTariff;
using Braroren.Domovea.Helpers.Switch;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.Converters;
using Braroren.Domovea.Modules.Equipments.Events;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;
using Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration;
using Microsoft.Practices.Prism.Commands;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using Braroren.Evtarix.Modules.Equipments.Converters;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series
{
    public class EnergyMesureSeriesViewModel : MesureSeriesViewModelBase<EnergyDataItemViewModel>
    {
        #region Fields

        /// <summary>
        /// Each brush is looked up once, when the type is first used; FindResource throws if the
        /// key is missing, and `as` yields null if the resource is not a SolidColorBrush.
        /// </summary>
        private static SolidColorBrush m_EnergyBarColorBrush = Application.Current.FindResource("EnergyBarColorBrush") as SolidColorBrush;
        private static SolidColorBrush m_WaterBarColorBrush = Application.Current.FindResource("WaterBarColorBrush") as SolidColorBrush;
        private static SolidColorBrush m_GasBarColorBrush = Application.Current.FindResource("GasBarColorBrush") as SolidColorBrush;

        /// <summary>
        /// Holds the items that have a real Y value and an X value no later than the clock's
        /// current time, in ascending BeginDate order; the previous and next commands step through
        /// this list, not through DataItems.
        /// </summary>
        private readonly List<EnergyDataItemViewModel> m_NonEmptyItems;

        /// <summary>
        /// Position of SelectedItem in m_NonEmptyItems, or -1 when nothing is selected or the
        /// selected item is not in that list.
        /// </summary>
        private int m_SelectedIndex;

        private double m_TotalPeriodCost;
        private double m_TotalPeriodConsumption;
        /// <summary>
        /// Clears SelectedItem 10 seconds after the last selection change, which hides the period
        /// details.
        /// </summary>
        private readonly DispatcherTimer m_PeriodDetailsTimer;

        private DelegateCommand m_PreviousItemCommand;
        private DelegateCommand m_NextItemCommand;

        /// <summary>
        /// The history result most recently passed to ComputeEnergyHistoryData, kept so that a
        /// tariff filter change can rebuild the series without fetching again.
        /// </summary>
        protected HistoryItemBase LastReceivedHistoryItem;

        /// <summary>
        /// Passed as is to GetFilteredValue and GetFilteredCost for every item and for the period
        /// totals.
        /// </summary>
        protected IEnumerable<int> TariffFilters;

        #endregion

        #region Constructor

        public EnergyMesureSeriesViewModel(string deviceUrn, MeasureType measureType, IHistoryWrapperService historyService,
                                           IServerWrapperService serverWrapperService, IClockService clockService)
            : base(deviceUrn, string.Empty, measureType, historyService, serverWrapperService, clockService)
        {
            m_NonEmptyItems = new List<EnergyDataItemViewModel>();
            // This DispatcherTimer overload attaches OnPeriodDetailsTimerTick and starts the timer
            // at once, running it on the dispatcher supplied by ThreadingHelper.
            m_PeriodDetailsTimer = new DispatcherTimer(TimeSpan.FromSeconds(10), DispatcherPriority.Background, OnPeriodDetailsTimerTick, ThreadingHelper.Dispatcher);
        }

        #endregion

        #region Commands

        public DelegateCommand ShowPreviousItemCommand
        {
            // Created lazily and then reused, so RaiseCanExecuteChanged reaches the same instance
            // the view is bound to.
            get { return m_PreviousItemCommand ?? (m_PreviousItemCommand = new DelegateCommand(ShowPreviousItem, CanShowPreviousItem)); }
        }

        public DelegateCommand ShowNextItemCommand
        {
            get { return m_NextItemCommand ?? (m_NextItemCommand = new DelegateCommand(ShowNextItem, CanShowNextItem)); }
        }

        #endregion

        #region Bindable items

        /// <summary>
        /// The brush depends on MeasureType; any other measure type gives null.
        /// </summary>
        public SolidColorBrush SelectedBarColorBrush
        {
            get
            {
                switch (MeasureType)
                {
                    case MeasureType.Energy:
                        return m_EnergyBarColorBrush;
                    case MeasureType.Water:
                        return m_WaterBarColorBrush;
                    case MeasureType.Gas:
                        return m_GasBarColorBrush;
                }

                return null;
            }
        }

        public double TotalPeriodCost
        {
            get { return m_TotalPeriodCost; }
            set
            {
                // The exact comparison skips notifications for an unchanged value; the string
                // property is raised as well because it is derived from this field.
                if (m_TotalPeriodCost == value) return;

                m_TotalPeriodCost = value;
                RaisePropertyChanged(() => TotalPeriodCost);
                RaisePropertyChanged(() => TotalPeriodCostString);
            }
        }

        public string TotalPeriodCostString
        {
            // Formatted with the current UI culture each time it is read, so it changes when the
            // culture changes.
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Convert supports null value only for second parameter")]
            get { return (string)CurrencyConverter.Instance.Convert(m_TotalPeriodCost, typeof(string), null, CultureInfo.CurrentUICulture); }
        }

        public double TotalPeriodConsumption
        {
            get { return m_TotalPeriodConsumption; }
            set
            {
                if (m_TotalPeriodConsumption == value) return;

                m_TotalPeriodConsumption = value;
                RaisePropertyChanged(() => TotalPeriodConsumption);
                RaisePropertyChanged(() => TotalPeriodConsumptionString);
            }
        }

        public string TotalPeriodConsumptionString
        {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Convert supports null value only for second parameter")]
            get
            {
                // The unit converter follows MeasureType: watt-hours for energy (a new converter
                // on each read), liters for water and cubic meters for gas; any other type gives
                // an empty string.
                switch (MeasureType)
                {
                    case MeasureType.Energy:
                        return (string)new DisplayWattsHoursConverter().Convert(TotalPeriodConsumption, typeof(string), null, CultureInfo.CurrentUICulture);
                    case MeasureType.Water:
                        return (string)DisplayLitersConverter.Instance.Convert(TotalPeriodConsumption, typeof(string), null, CultureInfo.CurrentUICulture);
                    case MeasureType.Gas:
                        return (string)DisplayCubicMetersConverter.Instance.Convert(TotalPeriodConsumption, typeof(string), null, CultureInfo.CurrentUICulture);
                    default:
                        return string.Empty;
                }
            }
        }

        #endregion

        #region Methods

        public override void Cleanup()
        {
            base.Cleanup();

            //Stop & dispose timer to stop detail period
            if (m_PeriodDetailsTimer != null)
            {
                // Stopping the timer and detaching its handler keeps a pending tick from clearing
                // SelectedItem after cleanup.
                m_PeriodDetailsTimer.Stop();

                //Unsubscribe to timer
                m_PeriodDetailsTimer.Tick -= OnPeriodDetailsTimerTick;
            }
        }

        public override void Clear()
        {
            base.Clear();

            // The totals are reset after the base clear; their setters raise notifications only if
            // the totals were not already zero.
            TotalPeriodConsumption = 0;
            TotalPeriodCost = 0;
        }

        private bool CanShowPreviousItem()
        {
            // False while busy or at the first item; with no selection the index is -1, so -2 < 0
            // also makes this false.
            return !IsBusy && !((m_SelectedIndex - 1) < 0);
        }

        private void ShowPreviousItem()
        {
            // Setting SelectedItem runs OnSelectedItemChanged, which recomputes m_SelectedIndex
            // with IndexOf and restarts the timer.
            --m_SelectedIndex;
            SelectedItem = m_NonEmptyItems[m_SelectedIndex];
        }

        private bool CanShowNextItem()
        {
            // With no selection (-1), this is true whenever the list has an item, so Next selects
            // index 0; with 3 items at index 2, 3 < 3 is false.
            return !IsBusy && ((m_SelectedIndex + 1) < m_NonEmptyItems.Count);
        }

        private void ShowNextItem()
        {
            ++m_SelectedIndex;
            SelectedItem = m_NonEmptyItems[m_SelectedIndex];
        }

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);

            //Update X values for each data items
            var dataItems = DataItems.ToList();

            DataItems.Clear();
            // Each item keeps its XValue, but its label is rebuilt for the current PeriodViewMode;
            // the items are taken out of DataItems, relabelled, then added back in the same order.
            dataItems.ForEach(m => m.XValueString = GetXValueString(PeriodViewMode, m.XValue));
            DataItems.AddRange(dataItems);
        }

        /// <summary>
        /// Push new data in item
        /// </summary>
        protected void PushNewData(List<EnergyDataItemViewModel> items, Measure measure, double totalConsumption, double totalCost)
        {
            //Compute new data
            PushNewData(items, measure);

            //Push profile
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                //Create non empty items list
                m_NonEmptyItems.Clear();
                // Converters turn zero consumption into NaN, so zero periods are dropped here and
                // skipped by previous and next; for example, hourly values 0, 1.2, 0, 3.4 leave
                // two items. Items that begin after ClockService.CurrentTime are removed next.
                m_NonEmptyItems.AddRange(items.Where(i => !double.IsNaN(i.YValue)).ToList());

                //Get future items
                var futureItems = m_NonEmptyItems.Where(i => i.XValue > ClockService.CurrentTime).ToList();

                //Remove future items
                futureItems.ForEach(i => m_NonEmptyItems.Remove(i));

                //Push data
                TotalPeriodConsumption = totalConsumption;
                // The totals are the whole-period values filtered by TariffFilters, assigned
                // inside the UI-thread callback because their setters raise change notifications.
                TotalPeriodCost = totalCost;

                //Redefine command can be executed
                ShowPreviousItemCommand.RaiseCanExecuteChanged();
                // Whether previous and next can run depends on the new list count, so the bound
                // controls are told to requery.
                ShowNextItemCommand.RaiseCanExecuteChanged();
            }, false);
        }

        public void SetTariffFilters(IEnumerable<int> tariffFilters)
        {
            // The filters are stored first because ComputeLastReceivedEnergyHistoryData reads them
            // through the converters; before any history has been received, nothing is recomputed.
            TariffFilters = tariffFilters;
            ComputeLastReceivedEnergyHistoryData();
        }

        /// <summary>
        /// Refresh internal data according to view mode and current date
        /// </summary>
        /// <param name="maxItemCount">Max count of items to display (other are masked in the graph display</param>
        public override void RefreshData(PeriodViewMode viewMode, DateTime currentDate, int maxItemCount)
        {
            //Retrieve history item
            base.RefreshData(viewMode, currentDate, maxItemCount);

            //Compute new data
            switch (viewMode)
            {
                // Only the base refresh runs, and the current series data stays as it is.
                case PeriodViewMode.None:
                    break;
                // Day and Hour both fetch the day history, whose values are hour items converted
                // one bar per hour.
                case PeriodViewMode.Day:
                case PeriodViewMode.Hour:
                    var dayHistory = m_HistoryService.GetEnergyHistoryDayItem(DeviceUrn, currentDate, MeasureType);
                    ComputeEnergyHistoryData(dayHistory, ConvertForDay);
                    break;
                case PeriodViewMode.Week:
                    var weekHistory = m_HistoryService.GetEnergyHistoryWeekItem(DeviceUrn, currentDate, MeasureType);
                    ComputeEnergyHistoryData(weekHistory, ConvertForWeek);
                    break;
                case PeriodViewMode.Last7Days:
                    // The last 7 days and last 30 days use the same service call with a day count
                    // and a period tag; ComputeLastReceivedEnergyHistoryData later reads that tag
                    // back to choose the converter.
                    var last7DaysHistory = m_HistoryService.GetEnergyHistoryLastXDaysItem(DeviceUrn,
                                                                                          currentDate,
                                                                                          MeasureType,
                                                                                          7,
                                                                                          HistoryPeriod.Last7Days);
                    ComputeEnergyHistoryData(last7DaysHistory, ConvertForLast7Days);
                    break;
                case PeriodViewMode.Month:
                    // The month history is requested by month and year numbers rather than by the
                    // full date.
                    var monthHistory = m_HistoryService.GetEnergyHistoryMonthItem(DeviceUrn, currentDate.Month, currentDate.Year, MeasureType);
                    ComputeEnergyHistoryData(monthHistory, ConvertForMonth);
                    break;
                case PeriodViewMode.Last30Days:
                    var last30DaysHistory = m_HistoryService.GetEnergyHistoryLastXDaysItem(DeviceUrn,
                                                                                           currentDate,
                                                                                           MeasureType,
                                                                                           30,
                                                                                           HistoryPeriod.Last30Days);
                    ComputeEnergyHistoryData(last30DaysHistory, ConvertForLast30Days);
                    break;
                case PeriodViewMode.Year:
                    var yearHistory = m_HistoryService.GetEnergyHistoryYearItem(DeviceUrn, currentDate.Year, MeasureType);
                    ComputeEnergyHistoryData(yearHistory, ConvertForYear);
                    break;
            }
        }

        private void ComputeLastReceivedEnergyHistoryData()
        {
            if (LastReceivedHistoryItem != null)
            {
                // The converter is chosen from the runtime type of the stored item, matching
                // RefreshData's choice, except that a day item is relabelled with ConvertForDay
                // even if it was fetched in Hour mode.
                TypeSwitch.Do(
                    LastReceivedHistoryItem,
                    TypeSwitch.Case<HistoryDayItemWithTariff>(item => ComputeEnergyHistoryData(item, ConvertForDay)),
                    TypeSwitch.Case<HistoryWeekItemWithTariff>(item => ComputeEnergyHistoryData(item, ConvertForWeek)),
                    TypeSwitch.Case<HistoryMonthItemWithTariff>(item => ComputeEnergyHistoryData(item, ConvertForMonth)),
                    TypeSwitch.Case<HistoryYearItemWithTariff>(item => ComputeEnergyHistoryData(item, ConvertForYear)),
                    TypeSwitch.Case<HistoryLastXDaysItemWithTariff>(item => 
                    {
                        // Last-X-days items are split by their HistoryPeriod: Last30Days gets
                        // 30-day labels, and any other period gets 7-day labels.
                        if (((HistoryLastXDaysItemWithTariff)LastReceivedHistoryItem).HistoryPeriod == HistoryPeriod.Last30Days)
                        {
                            ComputeEnergyHistoryData(item, ConvertForLast30Days);
                        }
                        else
                        {
                            ComputeEnergyHistoryData(item, ConvertForLast7Days);
                        }
                    }));
            }
        }

        /// <summary>
        /// Compute new value
        /// </summary>
        protected virtual void ComputeEnergyHistoryData<TItem>(HistoryPeriodItemWithTariffBase<TItem> result, Func<TItem, EnergyDataItemViewModel> converter) where TItem : HistoryItemBase
        {
            //Store last history item
            LastReceivedHistoryItem = result;

            //Create view item
            var items = result.CompleteValues.OrderBy(v => v.BeginDate).Select(converter).ToList();
            
            //Push new data
            PushNewData(items, result.Measure, result.GetFilteredValue(TariffFilters), result.GetFilteredCost(TariffFilters));
        }

        /// <summary>
        /// One bar per hour; a filtered value of 0 becomes NaN, so the bar is empty and the item is
        /// left out of m_NonEmptyItems, while Cost is still set from the filtered cost. Only this
        /// converter fills Tariffs, with the tariff of each of the hour's values.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Out of system is Negate")]
        private EnergyDataItemViewModel ConvertForDay(HistoryHourItemWithTariff hourItem)
        {
            var value = hourItem.GetFilteredValue(TariffFilters);

            return new EnergyDataItemViewModel(ClockService)
            {
                YValue = value == 0 ? double.NaN : value,
                XValue = hourItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Day, hourItem.BeginDate),
                Cost = hourItem.GetFilteredCost(TariffFilters),
                CurrencySymbol = m_ServerWrapperService.ServerProperties.CurrencySymbol,
                ViewMode = PeriodViewMode,
                Tariffs = (from h in hourItem.Values
                           select h.Tariff).ToList(),
                MeasureType = MeasureType
            };
        }

        /// <summary>
        /// The week, last 7 days, month and last 30 days converters differ only in the view mode
        /// passed to GetXValueString; ViewMode itself takes the series' current PeriodViewMode.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Out of system is Negate")]
        private EnergyDataItemViewModel ConvertForWeek(HistoryDayItemWithTariff dayItem)
        {
            var value = dayItem.GetFilteredValue(TariffFilters);

            return new EnergyDataItemViewModel(ClockService)
            {
                YValue = value == 0 ? double.NaN : value,
                XValue = dayItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Week, dayItem.BeginDate),
                Cost = dayItem.GetFilteredCost(TariffFilters),
                CurrencySymbol = m_ServerWrapperService.ServerProperties.CurrencySymbol,
                ViewMode = PeriodViewMode,
                MeasureType = MeasureType
            };
        }

        /// <summary>
        /// Same mapping as ConvertForWeek, with labels built for Last7Days.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Out of system is Negate")]
        private EnergyDataItemViewModel ConvertForLast7Days(HistoryDayItemWithTariff dayItem)
        {
            var value = dayItem.GetFilteredValue(TariffFilters);

            return new EnergyDataItemViewModel(ClockService)
            {
                YValue = value == 0 ? double.NaN : value,
                XValue = dayItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Last7Days, dayItem.BeginDate),
                Cost = dayItem.GetFilteredCost(TariffFilters),
                CurrencySymbol = m_ServerWrapperService.ServerProperties.CurrencySymbol,
                ViewMode = PeriodViewMode,
                MeasureType = MeasureType
            };
        }

        /// <summary>
        /// Same mapping as ConvertForWeek, with labels built for the month view, one bar per day.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Out of system is Negate")]
        private EnergyDataItemViewModel ConvertForMonth(HistoryDayItemWithTariff dayItem)
        {
            var value = dayItem.GetFilteredValue(TariffFilters);

            return new EnergyDataItemViewModel(ClockService)
            {
                YValue = value == 0 ? double.NaN : value,
                XValue = dayItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Month, dayItem.BeginDate),
                Cost = dayItem.GetFilteredCost(TariffFilters),
                CurrencySymbol = m_ServerWrapperService.ServerProperties.CurrencySymbol,
                ViewMode = PeriodViewMode,
                MeasureType = MeasureType
            };
        }

        /// <summary>
        /// Same mapping as ConvertForWeek, with labels built for Last30Days.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Out of system is Negate")]
        private EnergyDataItemViewModel ConvertForLast30Days(HistoryDayItemWithTariff dayItem)
        {
            var value = dayItem.GetFilteredValue(TariffFilters);

            return new EnergyDataItemViewModel(ClockService)
            {
                YValue = value == 0 ? double.NaN : value,
                XValue = dayItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Last30Days, dayItem.BeginDate),
                Cost = dayItem.GetFilteredCost(TariffFilters),
                CurrencySymbol = m_ServerWrapperService.ServerProperties.CurrencySymbol,
                ViewMode = PeriodViewMode,
                MeasureType = MeasureType
            };
        }

        /// <summary>
        /// One bar per month of the year; as in the other converters, zero consumption becomes NaN.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Out of system is Negate")]
        private EnergyDataItemViewModel ConvertForYear(HistoryMonthItemWithTariff monthItem)
        {
            var value = monthItem.GetFilteredValue(TariffFilters);

            return new EnergyDataItemViewModel(ClockService)
            {
                YValue = value == 0 ? double.NaN : value,
                XValue = monthItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Year, monthItem.BeginDate),
                Cost = monthItem.GetFilteredCost(TariffFilters),
                CurrencySymbol = m_ServerWrapperService.ServerProperties.CurrencySymbol,
                ViewMode = PeriodViewMode,
                MeasureType = MeasureType
            };
        }

        protected override void OnIsActiveChanged(bool isActiveState)
        {
            base.OnIsActiveChanged(isActiveState);
            
            // When active, the tick handler is attached; when inactive, it is detached and the
            // timer is stopped, so no auto-deselect happens while the view model is inactive.
            if(m_PeriodDetailsTimer != null)
            {
                //Subscribe unsubscribe timer tick
                if (isActiveState)
                {
                    m_PeriodDetailsTimer.Tick += OnPeriodDetailsTimerTick;
                }
                else
                {
                    m_PeriodDetailsTimer.Tick -= OnPeriodDetailsTimerTick;

                    //Stop timer
                    m_PeriodDetailsTimer.Stop();
                }
            }
        }

        /// <summary>
        /// The timer is stopped first so it fires only once per selection; clearing SelectedItem
        /// runs OnSelectedItemChanged, which sets the index to -1.
        /// </summary>
        private void OnPeriodDetailsTimerTick(object sender, EventArgs e)
        {
            //Hide period details
            m_PeriodDetailsTimer.Stop();
            SelectedItem = null;
        }

        /// <summary>
        /// The isVisible value is not published; subscribers receive the series itself and read its
        /// state.
        /// </summary>
        protected override void OnVisibilityChanged(bool isVisible)
        {
            //Publish visibility change event
            EventAggregator.GetEvent<MeasureSerieVisibilityChangedEvent<EnergyDataItemViewModel>>().Publish(this);
        }

        protected override void OnSelectedItemChanged(EnergyDataItemViewModel oldValue, EnergyDataItemViewModel newValue)
        {
            //Compute selected index
            if (newValue != null)
            {
                // IndexOf returns -1 for an item not in m_NonEmptyItems, such as a zero or future
                // bar, and that case is handled the same as no selection.
                m_SelectedIndex = m_NonEmptyItems.IndexOf(newValue);
            }
            else
            {
                m_SelectedIndex = -1;
            }

            //Check index
            if (m_SelectedIndex == -1)
            {
                //Stop timer to avoid auto deselect details period
                m_PeriodDetailsTimer.Stop();
            }
            else
            {
                //Stop and restart timer to avoid auto deselect details period
                m_PeriodDetailsTimer.Stop();
                // Stop followed by Start restarts the full 10-second countdown from this
                // selection.
                m_PeriodDetailsTimer.Start();
            }

            //Redefine command can be executed
            ShowPreviousItemCommand.RaiseCanExecuteChanged();
            // The reachable neighbours depend on the new index, so both commands re-evaluate
            // whether they can run.
            ShowNextItemCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }
}
