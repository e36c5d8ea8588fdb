/*
 * Turns luminosity history for one device into chart data items and formatted min/max labels. The
 * history result flows through ComputeHistoryData, which orders and truncates the values and maps
 * each through a converter matching the ConvertFor overrides. It fills missing current-month days
 * with empty slots and, for day views, sets every item's Average to the period value. The final
 * list is handed with the result's Measure to PushNewData.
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
    public class LuminosityMesureSeriesViewModel : ExtremaMesureSeriesViewModel<LuminosityDataItemViewModel>
    {
        public LuminosityMesureSeriesViewModel(string deviceUrn, string deviceName, SeriesTypeMode typeMode, SeriesViewMode seriesMode, IHistoryWrapperService historyService, IServerWrapperService serverWrapperService, IClockService clockService, int serieIndex = 0)
            : base(deviceUrn, deviceName, typeMode, seriesMode, MeasureType.Luminosity, historyService, serverWrapperService, clockService, serieIndex)
        {
        }

        /// <summary>
        /// The label joins the localized Min text, a colon and OfficialMininumValue formatted by
        /// LuxHelper.
        /// </summary>
        protected override string GetMinimumValueString()
        {
            return string.Format("{0} : {1}", MeasuringResources.Min, LuxHelper.GetCompleteFormatedValue(OfficialMininumValue));
        }

        protected override string GetMaximumValueString()
        {
            return string.Format("{0} : {1}", MeasuringResources.Max, LuxHelper.GetCompleteFormatedValue(OfficialMaximumValue));
        }

        protected override void ComputeHistoryData<TItem>(HistoryPeriodItemBase<double, TItem> result, Func<TItem, LuminosityDataItemViewModel> converter, PeriodViewMode viewMode, int maxItemCount)
        {
            // Ordering by BeginDate before Take means only the earliest maxItemCount values
            // survive when the source holds more than that.
            var viewModels = result.CompleteValues.OrderBy(v => v.BeginDate).Take(maxItemCount).Select(converter).ToList();

            // not enough values... let's add the missing ones
            if (viewMode == PeriodViewMode.CurentMonth && viewModels.Count < maxItemCount)
            {
                // Missing days are appended after the last real one. With maxItemCount 30 and the
                // last item on day 28, idx is 29 and days 29 and 30 are added. An empty list
                // starts at day 1 and gets all 30.
                var idx = 1;
                if (viewModels.Count > 0)
                {
                    idx = viewModels.Last().XValue.Day + 1;
                }
                for (var i = idx; i <= maxItemCount; i++)
                {
                    // X is DateTime.MaxValue and every value is NaN, so a slot is identified only
                    // by its "DayNumber$" string with the day number.
                    viewModels.Add(new LuminosityDataItemViewModel(this.ClockService) { YValue = double.NaN, XValue = DateTime.MaxValue, XValueString = string.Format("DayNumber${0}", i), ViewMode = this.PeriodViewMode, Average = double.NaN, Min = double.NaN, Max = double.NaN });
                }
            }

            // Hourly items leave ConvertForDay without an Average, so the day views give each of
            // them the result's overall Value.
            if (viewMode == PeriodViewMode.CurrentDay || viewMode == PeriodViewMode.LastDay)
            {
                viewModels.ForEach(t => t.Average = result.Value);
            }

            // Pushing happens once, after padding and averaging, with the result's Measure passed
            // alongside the items.
            this.PushNewData(viewModels, result.Measure);
        }

        protected override LuminosityDataItemViewModel ConvertForDay(ExtremaValueData hourItem)
        {
            // The Y value is the midpoint of the hour's extremes: a minimum of 100 and a maximum
            // of 300 plot at 200. Average is filled later in ComputeHistoryData.
            return new LuminosityDataItemViewModel(this.ClockService) { YValue = (hourItem.Minimum + hourItem.Maximum) / 2, XValue = hourItem.BeginDate, XValueString = GetXValueString(PeriodViewMode.CurrentDay, hourItem.BeginDate), ViewMode = this.PeriodViewMode, Min = hourItem.Minimum, Max = hourItem.Maximum };
        }

        protected override LuminosityDataItemViewModel ConvertForWeek(ExtremaHistoryDayItem dayItem)
        {
            // Week, seven-day, thirty-day, month and year items all plot Value and duplicate it as
            // Average. They differ only in the mode given to GetXValueString, while ViewMode
            // copies the series' own PeriodViewMode.
            return new LuminosityDataItemViewModel(this.ClockService) { YValue = dayItem.Value, XValue = dayItem.BeginDate, XValueString = GetXValueString(PeriodViewMode.CurrentWeek, dayItem.BeginDate), ViewMode = this.PeriodViewMode, Average = dayItem.Value, Min = dayItem.Min, Max = dayItem.Max };
        }

        protected override LuminosityDataItemViewModel ConvertForLast7Days(ExtremaHistoryDayItem dayItem)
        {
            return new LuminosityDataItemViewModel(this.ClockService) { YValue = dayItem.Value, XValue = dayItem.BeginDate, XValueString = GetXValueString(PeriodViewMode.LastWeek, dayItem.BeginDate), ViewMode = this.PeriodViewMode, Average = dayItem.Value, Min = dayItem.Min, Max = dayItem.Max };
        }

        protected override LuminosityDataItemViewModel ConvertForLast30Days(ExtremaHistoryDayItem dayItem)
        {
            return new LuminosityDataItemViewModel(this.ClockService) { YValue = dayItem.Value, XValue = dayItem.BeginDate, XValueString = GetXValueString(PeriodViewMode.LastMonth, dayItem.BeginDate), ViewMode = this.PeriodViewMode, Average = dayItem.Value, Min = dayItem.Min, Max = dayItem.Max };
        }

        protected override LuminosityDataItemViewModel ConvertForMonth(ExtremaHistoryDayItem dayItem)
        {
            return new LuminosityDataItemViewModel(this.ClockService) { YValue = dayItem.Value, XValue = dayItem.BeginDate, XValueString = GetXValueString(PeriodViewMode.CurentMonth, dayItem.BeginDate), ViewMode = this.PeriodViewMode, Average = dayItem.Value, Min = dayItem.Min, Max = dayItem.Max };
        }

        protected override LuminosityDataItemViewModel ConvertForYear(ExtremaHistoryMonthItem monthItem)
        {
            return new LuminosityDataItemViewModel(this.ClockService) { YValue = monthItem.Value, XValue = monthItem.BeginDate, XValueString = GetXValueString(PeriodViewMode.CurrentYear, monthItem.BeginDate), ViewMode = this.PeriodViewMode, Average = monthItem.Value, Min = monthItem.Min, Max = monthItem.Max };
        }
    }
}
