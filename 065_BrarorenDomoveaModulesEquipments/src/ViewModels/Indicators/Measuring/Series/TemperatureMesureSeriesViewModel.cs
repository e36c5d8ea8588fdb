using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.Temperature;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;
using Braroren.Domovea.Localization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using System;
using System.Linq;
using System.Windows;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series
{
    /// <summary>
    /// Represents a temperature serie view model
    /// </summary>
    public class TemperatureMesureSeriesViewModel : MesureSeriesViewModelBase<TemperatureDataItemViewModel>
    {
        #region Fields

        /// <summary>
        /// Temperature unit
        /// </summary>
        private TemperatureUnits m_Unit;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initialize a new instance of <see cref="TemperatureMesureSeriesViewModel"/> class.
        /// </summary>
        /// <param name="deviceUrn">The urn of the gateway that have collected data</param>
        /// <param name="deviceName">The name of the device that have collected data</param>
        /// <param name="typeMode">The current serie mode</param>
        /// <param name="seriesMode">The serie view type (Curbe or Rectilligne)</param>
        /// <param name="historyService">The history service</param>
        /// <param name="serverWrapperService">The wrapper of the communication with the server</param>
        /// <param name="clockService">The clock service</param>
        /// <param name="serieIndex">The index of the current serie</param>
        public TemperatureMesureSeriesViewModel(string deviceUrn,
                                                string deviceName,
                                                SeriesTypeMode typeMode,
                                                SeriesViewMode seriesMode,
                                                IHistoryWrapperService historyService,
                                                IServerWrapperService serverWrapperService,
                                                IClockService clockService,
                                                int serieIndex = 0)
            : base(deviceUrn, deviceName, MeasureType.Temp, historyService, serverWrapperService, clockService)
        {
            SeriesTypeMode = typeMode;
            SeriesIndex = serieIndex;
            SeriesViewMode = seriesMode;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets and sets the temperature unit
        /// </summary>
        public TemperatureUnits Unit
        {
            get { return m_Unit; }
            set
            {
                // Equal units return early, so setting the same unit raises no notification and
                // triggers no recomputation.
                if (m_Unit == value)
                {
                    return;
                }

                m_Unit = value;
                RaisePropertyChanged(() => Unit);

                // Recomputes the min, max and average strings so that they follow the new unit;
                // the values already plotted are not converted again here.
                UpdateComputedValues();
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Gets the temperature minimum value in the current unit
        /// </summary>
        /// <returns>The temperature minimum value in the current unit</returns>
        protected override string GetMinimumValueString()
        {
            // Min and max are formatted from the official period values through the current Unit,
            // so a unit change only shows up here once UpdateComputedValues has run again.
            return string.Format("{0} : {1}", MeasuringResources.Min, TemperatureHelper.GetCompleteFormatedValue(OfficialMininumValue, Unit));
        }

        /// <summary>
        /// Gets the temperature maximum value in the current unit
        /// </summary>
        /// <returns>The temperature maximum value in the current unit</returns>
        protected override string GetMaximumValueString()
        {
            return string.Format("{0} : {1}", MeasuringResources.Max, TemperatureHelper.GetCompleteFormatedValue(OfficialMaximumValue, Unit));
        }

        /// <summary>
        /// Updates serie data handling computed values if exists
        /// </summary>
        public override void RefreshData(PeriodViewMode viewMode, DateTime currentDate, int maxItemCount)
        {
            // The base refresh runs first, before this method loads the history for the chosen
            // period.
            base.RefreshData(viewMode, currentDate, maxItemCount);

            switch (viewMode)
            {
                case PeriodViewMode.Day:
                case PeriodViewMode.TodayVsYesterday:
                    // TodayVsYesterday shares the day history and converter with Day, so both
                    // modes show hourly points for the given date.
                    ComputeTemperatureHistoryData(m_HistoryService.GetTemperatureHistoryDayItem(DeviceUrn, currentDate),
                                                  ConvertForDay, viewMode, maxItemCount);
                    break;

                case PeriodViewMode.Week:
                    ComputeTemperatureHistoryData(m_HistoryService.GetTemperatureHistoryWeekItem(DeviceUrn, currentDate),
                                                  ConvertForWeek, viewMode, maxItemCount);
                    break;

                case PeriodViewMode.Last7Days:
                    ComputeTemperatureHistoryData(m_HistoryService.GetTemperatureHistoryLastXDaysItem(DeviceUrn, currentDate, 7, HistoryPeriod.Last7Days),
                                                  ConvertForLast7Days, viewMode, maxItemCount);
                    break;

                case PeriodViewMode.Last30Days:
                    ComputeTemperatureHistoryData(m_HistoryService.GetTemperatureHistoryLastXDaysItem(DeviceUrn, currentDate, 30, HistoryPeriod.Last30Days),
                                                  ConvertForLast30Days, viewMode, maxItemCount);
                    break;

                case PeriodViewMode.Month:
                    // Month history is fetched by month and year only, so the day part of
                    // currentDate has no effect here.
                    ComputeTemperatureHistoryData(m_HistoryService.GetTemperatureHistoryMonthItem(DeviceUrn, currentDate.Month, currentDate.Year),
                                                  ConvertForMonth, viewMode, maxItemCount);
                    break;

                case PeriodViewMode.Year:
                    ComputeTemperatureHistoryData(m_HistoryService.GetTemperatureHistoryYearItem(DeviceUrn, currentDate.Year),
                                                  ConvertForYear, viewMode, maxItemCount);
                    break;
            }
        }

        /// <summary>
        /// Generates data from <paramref name="result"/> for the current periodView mode
        /// </summary>
        /// <param name="result">The history result to transforms into view models</param>
        /// <param name="converter">Function to convert history data to view models</param>
        /// <param name="viewMode">The current period view mode</param>
        /// <param name="maxItemCount">The maximum number of item to generate</param>
        private void ComputeTemperatureHistoryData<TItem>(Business.History.Model.History.HistoryPeriodItemBase<double, TItem> result,
                                                          Func<TItem, TemperatureDataItemViewModel> converter,
                                                          PeriodViewMode viewMode,
                                                          int maxItemCount)
            where TItem : Business.History.Model.History.HistoryItemBase
        {
            // Items are sorted by begin date before Take, so when there are more than
            // maxItemCount, the earliest ones are kept and later ones are dropped.
            var Values = result.CompleteValues.OrderBy(v => v.BeginDate).Take(maxItemCount).Select(converter).ToList();

            //add missing days in last month
            if (viewMode == PeriodViewMode.Month && Values.Count < maxItemCount)
            {
                // With no data for the month, padding starts at day 1, so placeholders are added
                // for every day number up to maxItemCount.
                int Status = 1;

                //If some data exists in this month, get the day number of the last value then add missing days
                if (Values.Count > 0)
                {
                    // Padding starts the day after the last real value. Example: last value on day
                    // 20 with maxItemCount 31 adds placeholders 21 through 31.
                    Status = Values.Last().XValue.Day + 1;
                }

                // The bound is inclusive, so maxItemCount is treated as the last day number to
                // pad.
                for (int i = Status; i <= maxItemCount; ++i)
                {
                    // Placeholders carry NaN values and DateTime.MaxValue, so they are left out of
                    // the min and max below and only take up a day slot on the axis.
                    Values.Add(new TemperatureDataItemViewModel(ClockService)
                    {
                        YValue = double.NaN,
                        XValue = DateTime.MaxValue,
                        XValueString = string.Format("DayNumber${0}", i),
                        ViewMode = PeriodViewMode,
                        Average = double.NaN,
                        Min = double.NaN,
                        Max = double.NaN,
                        Unit = Unit
                    });
                }
            }

            // NaN values are filtered out so that missing hours or days do not poison Min and Max;
            // if every value is NaN, both bounds stay NaN.
            var ValuesWithoutMissings = Values.Where(value => !double.IsNaN(value.YValue)).ToList();
            double MinPeriodValue = ValuesWithoutMissings.Count > 0 ? ValuesWithoutMissings.Min(val => val.YValue) : double.NaN;
            double MaxPeriodValue = ValuesWithoutMissings.Count > 0 ? ValuesWithoutMissings.Max(val => val.YValue) : double.NaN;

            if (viewMode == PeriodViewMode.TodayVsYesterday || viewMode == PeriodViewMode.Day)
            {
                var day = result as TemperatureHistoryDayItem;
                if (day != null)
                {
                    Values.ForEach(t =>
                    {
                        // Both sides of this comparison must be in the same unit. MinPeriodValue
                        // comes from YValue, which is already converted, so day.Min is converted
                        // before the comparison.
                        t.Min = Math.Min(MinPeriodValue, TemperatureHelper.GetConvertedTemperatureValue(day.Min, Unit));
                        t.Max = Math.Max(MaxPeriodValue, TemperatureHelper.GetConvertedTemperatureValue(day.Max, Unit));
                    });
                }

                // In day modes, every point gets the whole period average, which makes the average
                // line flat across the day.
                Values.ForEach(t => t.Average = TemperatureHelper.GetConvertedTemperatureValue(result.Value, Unit));
            }

            // The unpadded result.Measure goes with the list, which in month mode may include the
            // padding placeholders.
            PushNewData(Values, result.Measure);
        }

        /// <summary>
        /// Convert hourly history data into a value to display in the rounded serie
        /// </summary>
        private TemperatureDataItemViewModel ConvertForDay(TemperatureValueData hourItem)
        {
            // Hourly points set no Min, Max or Average here; for day modes, these are filled in
            // afterwards by ComputeTemperatureHistoryData.
            return new TemperatureDataItemViewModel(ClockService)
            {
                YValue = TemperatureHelper.GetConvertedTemperatureValue(hourItem.Value, Unit),
                XValue = hourItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Day, hourItem.BeginDate),
                ViewMode = PeriodViewMode,
                Unit = Unit,
            };
        }

        /// <summary>
        /// Convert daily history data into a value to display in the rounded serie
        /// </summary>
        private TemperatureDataItemViewModel ConvertForWeek(TemperatureHistoryDayItem dayItem)
        {
            return new TemperatureDataItemViewModel(ClockService)
            {
                YValue = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Value, Unit),
                XValue = dayItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Week, dayItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Value, Unit),
                Min = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Min, Unit),
                Max = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Max,Unit),
                Unit = Unit
            };
        }

        /// <summary>
        /// Convert daily history data into a value to display in the rounded serie
        /// </summary>
        private TemperatureDataItemViewModel ConvertForLast7Days(TemperatureHistoryDayItem dayItem)
        {
            return new TemperatureDataItemViewModel(ClockService)
            {
                YValue = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Value, Unit),
                XValue = dayItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Last7Days, dayItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Value, Unit),
                Min = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Min, Unit),
                Max = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Max, Unit),
                Unit = Unit
            };
        }

        /// <summary>
        /// Convert daily history data into a value to display in the rounded serie
        /// </summary>
        private TemperatureDataItemViewModel ConvertForLast30Days(TemperatureHistoryDayItem dayItem)
        {
            return new TemperatureDataItemViewModel(ClockService)
            {
                YValue = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Value, Unit),
                XValue = dayItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Last30Days, dayItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Value, Unit),
                Min = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Min, Unit),
                Max = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Max, Unit),
                Unit = Unit
            };
        }

        /// <summary>
        /// Convert daily history data into a value to display in the rounded serie
        /// </summary>
        private TemperatureDataItemViewModel ConvertForMonth(TemperatureHistoryDayItem dayItem)
        {
            return new TemperatureDataItemViewModel(ClockService)
            {
                YValue = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Value, Unit),
                XValue = dayItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Month, dayItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Value, Unit),
                Min = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Min, Unit),
                Max = TemperatureHelper.GetConvertedTemperatureValue(dayItem.Max, Unit),
                Unit = Unit,
            };
        }

        /// <summary>
        /// Convert monthly history data into a value to display in the rounded serie
        /// </summary>
        private TemperatureDataItemViewModel ConvertForYear(TemperatureHistoryMonthItem monthItem)
        {
            return new TemperatureDataItemViewModel(ClockService)
            {
                YValue = TemperatureHelper.GetConvertedTemperatureValue(monthItem.Value, Unit),
                XValue = monthItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Year, monthItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = TemperatureHelper.GetConvertedTemperatureValue(monthItem.Value, Unit),
                Min = TemperatureHelper.GetConvertedTemperatureValue(monthItem.Min, Unit),
                Max = TemperatureHelper.GetConvertedTemperatureValue(monthItem.Max, Unit),
                Unit = Unit,
            };
        }

        /// <summary>
        /// Invoke when the serie visibility changed
        /// </summary>
        protected override void OnVisibilityChanged(bool isVisible)
        {
            // Publishes the visibility change so that listeners can react to this serie; the
            // min/max and classic serie flags are refreshed just after.
            EventAggregator.GetEvent<Events.MeasureSerieVisibilityChangedEvent<TemperatureDataItemViewModel>>()
                           .Publish(this);

            RaisePropertyChanged(() => IsMinMaxVisible);
            RaisePropertyChanged(() => IsClassicSerieVisible);
        }

        /// <summary>
        /// Method called when the selected item of the serie has changed
        /// </summary>
        /// <param name="oldValue">The old selected item</param>
        /// <param name="newValue">The current selected item</param>
        protected override void OnSelectedItemChanged(TemperatureDataItemViewModel oldValue,
                                                      TemperatureDataItemViewModel newValue)
        {
        }

        /// <summary>
        /// Method invoked when indicator mode has been changed
        /// </summary>
        protected override void OnSeriesModeChanged()
        {
            RaisePropertyChanged(() => IsMinMaxVisible);
            RaisePropertyChanged(() => IsClassicSerieVisible);
        }

        #endregion Methods
    }
}
