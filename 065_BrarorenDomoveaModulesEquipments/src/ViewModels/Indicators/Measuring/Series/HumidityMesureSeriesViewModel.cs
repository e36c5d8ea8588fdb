/*
 * Builds luminosity chart data and min/max labels for one device, with the measure type fixed to
 * Luminosity for the base class. ComputeHistoryData takes a period result and a converter with the
 * same shape as the ConvertFor overrides below. It sorts, caps and converts the values, pads a
 * current-month series with empty day slots, and for day views copies the period value into each
 * item's Average. It then pushes the list together with the result's Measure through PushNewData.
 */
using System;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.Extrema;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;
using System.Linq;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series
{
    public class HumidityMesureSeriesViewModel : ExtremaMesureSeriesViewModel<HumidityDataItemViewModel>
    {
        public HumidityMesureSeriesViewModel(string deviceUrn, string deviceName, SeriesTypeMode typeMode, SeriesViewMode seriesMode, IHistoryWrapperService historyService, IServerWrapperService serverWrapperService, IClockService clockService, int serieIndex = 0)
            : base(deviceUrn, deviceName, typeMode, seriesMode, MeasureType.Humidity, historyService, serverWrapperService, clockService, serieIndex)
        {
        }

        /// <summary>
        /// The label is the localized Min text, a colon and OfficialMininumValue as formatted by
        /// HumidityHelper.
        /// </summary>
        protected override string GetMinimumValueString()
        {
            return string.Format("{0} : {1}", MeasuringResources.Min, HumidityHelper.GetCompleteFormatedValue(OfficialMininumValue));
        }

        protected override string GetMaximumValueString()
        {
            return string.Format("{0} : {1}", MeasuringResources.Max, HumidityHelper.GetCompleteFormatedValue(OfficialMaximumValue));
        }

        protected override void ComputeHistoryData<TItem>(HistoryPeriodItemBase<double, TItem> result, Func<TItem, HumidityDataItemViewModel> converter, PeriodViewMode viewMode, int maxItemCount)
        {
            // Sorting before Take keeps the earliest maxItemCount values by BeginDate, so any
            // surplus is cut from the end of the period.
            var viewModels = result.CompleteValues.OrderBy(v => v.BeginDate).Take(maxItemCount).Select(converter).ToList();

            // not enough values... let's add the missing ones
            if (viewMode == PeriodViewMode.CurentMonth && viewModels.Count < maxItemCount)
            {
                // Padding resumes after the last real day. With maxItemCount 31 and the last item
                // on day 12, idx becomes 13 and days 13 to 31 get 19 placeholders. With no items,
                // all 31 start from day 1. If the last day already reaches maxItemCount, nothing
                // is added.
                var idx = 1;
                if (viewModels.Count > 0)
                {
                    idx = viewModels.Last().XValue.Day + 1;
                }
                for (var i = idx; i <= maxItemCount; i++)
                {
                    // A placeholder has NaN values and DateTime.MaxValue as X, so only its
                    // XValueString, "DayNumber$" plus the day number, tells the slots apart.
                    viewModels.Add(new HumidityDataItemViewModel(this.ClockService) { YValue = double.NaN, XValue = DateTime.MaxValue, XValueString = string.Format("DayNumber${0}", i), ViewMode = this.PeriodViewMode, Average = double.NaN, Min = double.NaN, Max = double.NaN });
                }
            }

            // ConvertForDay never sets Average, so in day views every hourly item takes the
            // period's overall Value as its average.
            if (viewMode == PeriodViewMode.CurrentDay || viewMode == PeriodViewMode.LastDay)
            {
                viewModels.ForEach(t => t.Average = result.Value);
            }

            // This runs once on the finished list, after padding and averaging, so the full series
            // is pushed in one call.
            this.PushNewData(viewModels, result.Measure);
        }

        protected override HumidityDataItemViewModel ConvertForDay(ExtremaValueData hourItem)
        {
            // An hour plots the midpoint of its extremes: a minimum of 40 and a maximum of 60 give
            // a Y value of 50.
            return new HumidityDataItemViewModel(this.ClockService) { YValue = (hourItem.Minimum + hourItem.Maximum) / 2, XValue = hourItem.BeginDate, XValueString = GetXValueString(PeriodViewMode.CurrentDay, hourItem.BeginDate), ViewMode = this.PeriodViewMode, Min = hourItem.Minimum, Max = hourItem.Maximum };
        }

        protected override HumidityDataItemViewModel ConvertForWeek(ExtremaHistoryDayItem dayItem)
        {
            // Day and month items plot Value directly and repeat it as Average. These converters
            // differ only in the PeriodViewMode passed to GetXValueString, while ViewMode copies
            // the series' current PeriodViewMode.
            return new HumidityDataItemViewModel(this.ClockService) { YValue = dayItem.Value, XValue = dayItem.BeginDate, XValueString = GetXValueString(PeriodViewMode.CurrentWeek, dayItem.BeginDate), ViewMode = this.PeriodViewMode, Average = dayItem.Value, Min = dayItem.Min, Max = dayItem.Max };
        }

        protected override HumidityDataItemViewModel ConvertForLast7Days(ExtremaHistoryDayItem dayItem)
        {
            return new HumidityDataItemViewModel(this.ClockService) { YValue = dayItem.Value, XValue = dayItem.BeginDate, XValueString = GetXValueString(PeriodViewMode.LastWeek, dayItem.BeginDate), ViewMode = this.PeriodViewMode, Average = dayItem.Value, Min = dayItem.Min, Max = dayItem.Max };
        }

        protected override HumidityDataItemViewModel ConvertForLast30Days(ExtremaHistoryDayItem dayItem)
        {
            return new HumidityDataItemViewModel(this.ClockService) { YValue = dayItem.Value, XValue = dayItem.BeginDate, XValueString = GetXValueString(PeriodViewMode.LastMonth, dayItem.BeginDate), ViewMode = this.PeriodViewMode, Average = dayItem.Value, Min = dayItem.Min, Max = dayItem.Max };
        }

        protected override HumidityDataItemViewModel ConvertForMonth(ExtremaHistoryDayItem dayItem)
        {
            return new HumidityDataItemViewModel(this.ClockService) { YValue = dayItem.Value, XValue = dayItem.BeginDate, XValueString = GetXValueString(PeriodViewMode.CurentMonth, dayItem.BeginDate), ViewMode = this.PeriodViewMode, Average = dayItem.Value, Min = dayItem.Min, Max = dayItem.Max };
        }

        protected override HumidityDataItemViewModel ConvertForYear(ExtremaHistoryMonthItem monthItem)
        {
            return new HumidityDataItemViewModel(this.ClockService) { YValue = monthItem.Value, XValue = monthItem.BeginDate, XValueString = GetXValueString(PeriodViewMode.CurrentYear, monthItem.BeginDate), ViewMode = this.PeriodViewMode, Average = monthItem.Value, Min = monthItem.Min, Max = monthItem.Max };
        }
    }
}
