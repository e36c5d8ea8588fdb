/*
 * Builds the chart items of a speed measure series from history results, converting every raw
 * speed to the chosen Unit through SpeedHelper. ComputeHistoryData orders and trims the converted
 * items, pads month views to a full set of days, sets a common average for hour and day views and
 * pushes the list on. Each ConvertFor method maps one kind of history item to a
 * SpeedDataItemViewModel for one period view mode. Items copy the unit in force when they are
 * built, while the min and max labels are rebuilt from Unit on demand.
 */
#region Usings

using System;
using System.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.Extrema;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;
using Braroren.Domovea.Localization;

#endregion

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.Series
{
    /// <summary>
    /// ViewModel class for speed series
    /// </summary>
    public class SpeedMesureSeriesViewModel : ExtremaMesureSeriesViewModel<SpeedDataItemViewModel>
    {
        #region Fields

        /// <summary>
        /// This is the unit until a caller sets another, and every conversion in this class reads
        /// it.
        /// </summary>
        private SpeedUnits m_Unit = SpeedUnits.KmPerHour;

        #endregion

        #region Constructors

        /// <summary>
        /// Build a speed serie
        /// </summary>
        /// <param name="deviceUrn"></param>
        /// <param name="typeMode"> </param>
        /// <param name="seriesMode"> </param>
        /// <param name="historyService"> </param>
        /// <param name="deviceName"> </param>
        /// <param name="serverWrapperService"> </param>
        /// <param name="clockService"> </param>
        /// <param name="serieIndex"> the index of serie - from this value depends the color of serie</param>
        public SpeedMesureSeriesViewModel(string deviceUrn, string deviceName, SeriesTypeMode typeMode, SeriesViewMode seriesMode, IHistoryWrapperService historyService, IServerWrapperService serverWrapperService, IClockService clockService, int serieIndex = 0)
            : base(deviceUrn, deviceName, typeMode, seriesMode, MeasureType.Speed, historyService, serverWrapperService, clockService, serieIndex)
        {

        }

        #endregion

        #region Properties

        public SpeedUnits Unit
        {
            get { return m_Unit; }
            set
            {
                if (m_Unit == value)
                    return;

                m_Unit = value;

                RaisePropertyChanged(() => Unit);
                // The min and max labels are formatted with Unit, so they are re-raised; items
                // already built keep values converted under the previous unit.
                RaisePropertyChanged(() => MaximumValueString);
                RaisePropertyChanged(() => MinimumValueString);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Combines the localized Min label and the official minimum, formatted complete with Unit,
        /// as label, space, colon, space, value. GetMaximumValueString does the same for the
        /// maximum.
        /// </summary>
        protected override string GetMinimumValueString()
        {
            return string.Format("{0} : {1}", MeasuringResources.Min, SpeedHelper.GetCompleteFormatedValue(OfficialMininumValue, Unit));
        }

        protected override string GetMaximumValueString()
        {
            return string.Format("{0} : {1}", MeasuringResources.Max, SpeedHelper.GetCompleteFormatedValue(OfficialMaximumValue, Unit));
        }

        protected override void ComputeHistoryData<TItem>(HistoryPeriodItemBase<double, TItem> result, Func<TItem, SpeedDataItemViewModel> converter, PeriodViewMode viewMode, int maxItemCount)
        {
            // Items are sorted by BeginDate before Take, so at most maxItemCount of the earliest
            // items are kept and then converted with the supplied converter.
            var newResultData = result.CompleteValues.OrderBy(v => v.BeginDate).Take(maxItemCount).Select(converter).ToList();

            // Fill empty values for all day if view mode is Month
            if (viewMode == PeriodViewMode.Month && newResultData.Count < maxItemCount)
            {
                // In Month view the missing days are padded with NaN items so the chart keeps one
                // slot per day. Padding starts at the day after the last real item, or day 1 when
                // there is none. For example, with 10 values ending on day 10 and maxItemCount 31,
                // days 11 to 31 are added, giving 31 items.
                var initialDay = 1;
                // Padding continues from the calendar day of the last kept item, so if that day is
                // already maxItemCount or later, the loop adds nothing.
                if (newResultData.Count > 0)
                    initialDay = newResultData.Last().XValue.Day + 1;

                // Padding items carry NaN for Y, Average, Min and Max, DateTime.MaxValue as X, and
                // a label of "DayNumber$" followed by the day number. Their ViewMode is the
                // series' PeriodViewMode, not the viewMode argument.
                for (var i = initialDay; i <= maxItemCount; i++)
                    newResultData.Add(new SpeedDataItemViewModel(ClockService) { YValue = double.NaN, XValue = DateTime.MaxValue, XValueString = "DayNumber$" + i, ViewMode = PeriodViewMode, Average = double.NaN, Min = double.NaN, Max = double.NaN, Unit = Unit });
            }


            // Defines the average value
            if (viewMode == PeriodViewMode.Hour || viewMode == PeriodViewMode.Day)
                newResultData.ForEach(t => t.Average = SpeedHelper.GetConvertedSpeedValue(result.Value, Unit));

            // The list is handed on together with result.Measure only after padding and averaging
            // are done.
            PushNewData(newResultData, result.Measure);
        }

        protected override SpeedDataItemViewModel ConvertForDay(ExtremaValueData hourItem)
        {
            // Y is the midpoint of the converted extremes, so min 10 and max 30 give Y 20. Average
            // is not set here; ComputeHistoryData fills it in hour and day views.
            var min = SpeedHelper.GetConvertedSpeedValue(hourItem.Minimum, Unit);
            var max = SpeedHelper.GetConvertedSpeedValue(hourItem.Maximum, Unit);

            // XValueString is built for the Day view whatever the series' PeriodViewMode is, and
            // ViewMode is set to that PeriodViewMode.
            return new SpeedDataItemViewModel(ClockService)
            {
                YValue = (min + max) / 2.0,
                XValue = hourItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Day, hourItem.BeginDate),
                ViewMode = PeriodViewMode,
                Min = min,
                Max = max,
                Unit = Unit
            };
        }

        /// <summary>
        /// Y and Average both come from the day's Value, and Min and Max from its own extremes, all
        /// converted to Unit; the X label is built for the Week view.
        /// </summary>
        protected override SpeedDataItemViewModel ConvertForWeek(ExtremaHistoryDayItem dayItem)
        {
            return new SpeedDataItemViewModel(ClockService)
            {
                YValue = SpeedHelper.GetConvertedSpeedValue(dayItem.Value, Unit),
                XValue = dayItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Week, dayItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = SpeedHelper.GetConvertedSpeedValue(dayItem.Value, Unit),
                Min = SpeedHelper.GetConvertedSpeedValue(dayItem.Min, Unit),
                Max = SpeedHelper.GetConvertedSpeedValue(dayItem.Max, Unit),
                Unit = Unit
            };
        }

        /// <summary>
        /// Here the Y value is converted with the current unit, as are Average, Min and Max, so Y
        /// and Average are equal.
        /// </summary>
        protected override SpeedDataItemViewModel ConvertForLast7Days(ExtremaHistoryDayItem dayItem)
        {
            return new SpeedDataItemViewModel(ClockService)
            {
                YValue = SpeedHelper.GetConvertedSpeedValue(dayItem.Value, Unit),
                XValue = dayItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Last7Days, dayItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = SpeedHelper.GetConvertedSpeedValue(dayItem.Value, Unit),
                Min = SpeedHelper.GetConvertedSpeedValue(dayItem.Min, Unit),
                Max = SpeedHelper.GetConvertedSpeedValue(dayItem.Max, Unit),
                Unit = Unit
            };
        }

        /// <summary>
        /// As with the last 7 days, Y, Average, Min and Max all go through the speed conversion.
        /// </summary>
        protected override SpeedDataItemViewModel ConvertForLast30Days(ExtremaHistoryDayItem dayItem)
        {
            return new SpeedDataItemViewModel(ClockService)
            {
                YValue = SpeedHelper.GetConvertedSpeedValue(dayItem.Value, Unit),
                XValue = dayItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Last30Days, dayItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = SpeedHelper.GetConvertedSpeedValue(dayItem.Value, Unit),
                Min = SpeedHelper.GetConvertedSpeedValue(dayItem.Min, Unit),
                Max = SpeedHelper.GetConvertedSpeedValue(dayItem.Max, Unit),
                Unit = Unit
            };
        }

        /// <summary>
        /// Same mapping as the week and rolling-day converters, with the X label built for the
        /// Month view. ComputeHistoryData may pad the resulting list to maxItemCount days.
        /// </summary>
        protected override SpeedDataItemViewModel ConvertForMonth(ExtremaHistoryDayItem dayItem)
        {
            return new SpeedDataItemViewModel(ClockService)
            {
                YValue = SpeedHelper.GetConvertedSpeedValue(dayItem.Value, Unit),
                XValue = dayItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Month, dayItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = SpeedHelper.GetConvertedSpeedValue(dayItem.Value, Unit),
                Min = SpeedHelper.GetConvertedSpeedValue(dayItem.Min, Unit),
                Max = SpeedHelper.GetConvertedSpeedValue(dayItem.Max, Unit),
                Unit = Unit
            };
        }

        /// <summary>
        /// Takes a month item rather than a day item and applies the same Value, Min and Max
        /// conversions, with the X label built for the Year view.
        /// </summary>
        protected override SpeedDataItemViewModel ConvertForYear(ExtremaHistoryMonthItem monthItem)
        {
            return new SpeedDataItemViewModel(ClockService)
            {
                YValue = SpeedHelper.GetConvertedSpeedValue(monthItem.Value, Unit),
                XValue = monthItem.BeginDate,
                XValueString = GetXValueString(PeriodViewMode.Year, monthItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = SpeedHelper.GetConvertedSpeedValue(monthItem.Value, Unit),
                Min = SpeedHelper.GetConvertedSpeedValue(monthItem.Min, Unit),
                Max = SpeedHelper.GetConvertedSpeedValue(monthItem.Max, Unit),
                Unit = Unit
            };
        }

        #endregion
    }
}
