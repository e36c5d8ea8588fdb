/*
 * Turns CO2 history for one device into chart points and min/max labels. The base class's
 * RefreshData fetches one period of extrema history and passes it here along with one of the
 * ConvertFor converters. ComputeHistoryData orders and trims the values, pads a month view with
 * empty days, and copies the period average onto day and hour points. It then hands the list to
 * PushNewData, which sets the official extrema that the two label methods format.
 */
using System;
using System.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.Extrema;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;
using Braroren.Domovea.Business.History.Model.History;
using System.Collections.Generic;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series
{
    public class Co2MesureSeriesViewModel : ExtremaMesureSeriesViewModel<Co2DataItemViewModel>
    {
        #region Constructor

        /// <summary>
        /// Fixes the measure type to CO2 in the base constructor and passes every other argument
        /// through unchanged.
        /// </summary>
        public Co2MesureSeriesViewModel(string deviceUrn, string deviceName, SeriesTypeMode typeMode, SeriesViewMode seriesMode, IHistoryWrapperService historyService, IServerWrapperService serverWrapperService, IClockService clockService, int serieIndex = 0) : base(deviceUrn, deviceName, typeMode, seriesMode, MeasureType.CO2, historyService, serverWrapperService, clockService, serieIndex)
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// Both labels read the official extrema set by PushNewData. These are NaN when no point
        /// has a value, so in that case the formatter receives NaN.
        /// </summary>
        protected override string GetMinimumValueString()
        {
            return string.Format("{0} : {1}", MeasuringResources.Min, Co2Helper.GetCompleteFormatedValue(OfficialMininumValue));
        }

        protected override string GetMaximumValueString()
        {
            return string.Format("{0} : {1}", MeasuringResources.Max, Co2Helper.GetCompleteFormatedValue(OfficialMaximumValue));
        }

        protected override void ComputeHistoryData<TItem>(HistoryPeriodItemBase<double, TItem> result, Func<TItem, Co2DataItemViewModel> converter, PeriodViewMode viewMode, int maxItemCount)
        {
            // Points are sorted by BeginDate before trimming, so when there are more than
            // maxItemCount values the earliest ones are kept. The converter then builds one data
            // item for each remaining value.
            List<Co2DataItemViewModel> dataItems = result.CompleteValues.OrderBy(v => v.BeginDate).Take(maxItemCount).Select(converter).ToList();

            // Only the month view is padded, and only when it has fewer points than slots. Padded
            // points carry NaN for value, average, min and max, so PushNewData leaves them out of
            // the extrema. CO2 is not among the measures whose NaN values PushNewData turns into
            // zero, so these points keep NaN values.
            if (viewMode == PeriodViewMode.Month && dataItems.Count < maxItemCount)
            {
                // The first padding slot comes from the last point's day of the month, not from
                // the point count. Days missing earlier in the month are therefore not padded, and
                // nothing is added if the last point falls on or after day maxItemCount. With no
                // data at all, padding starts at day 1 and fills every slot.
                int d = 1;
                if (dataItems.Count > 0)
                {
                    // jour du dernier allumage dans le mois
                    d = dataItems.Last().XValue.Day + 1;
                }
                // Padding starts the day after the last item's day number, so it adds
                // maxItemCount - d + 1 slots: with data to day 20 and maxItemCount 31 it adds
                // slots 21 to 31.
                for (int i = d; i <= maxItemCount; i++)
                {
                    // ajout dune zone vide pour fabriquer un mois complet. jours non valides mois en cours
                    dataItems.Add(new Co2DataItemViewModel(ClockService) { YValue = double.NaN, XValue = DateTime.MaxValue, XValueString = "DayNumber$" + i, ViewMode = PeriodViewMode, Average = Double.NaN, Min = Double.NaN, Max = Double.NaN });
                }
            }

            // For day and hour views, every point's Average is overwritten with the period-wide
            // value from the result. ConvertForDay leaves Average unset, so this is where hourly
            // points get it.
            if (viewMode == PeriodViewMode.Day || viewMode == PeriodViewMode.Hour)
            {
                // We use the average value (coming from the datasource) for every item
                dataItems.ForEach(t => t.Average = result.Value);
            }

            // Hands off to the base, which rebuilds the bound collection on the UI thread and
            // computes the extrema from these points.
            PushNewData(dataItems, result.Measure);
        }

        // The displayed value is the middle of the hour's minimum and maximum
        protected override Co2DataItemViewModel ConvertForDay(ExtremaValueData hourItem)
        {
            // Example: an hour with minimum 400 and maximum 800 gives a plotted value of 600, with
            // 400 and 800 kept in Min and Max.
            return new Co2DataItemViewModel(ClockService)
            {
                YValue = (hourItem.Minimum + hourItem.Maximum) / 2,
                XValue = hourItem.BeginDate,
                XValueString = MultiViewSeriesViewModelBase.GetXValueString(PeriodViewMode.Hour, hourItem.BeginDate),
                ViewMode = PeriodViewMode,
                Min = hourItem.Minimum,
                Max = hourItem.Maximum
            };
        }

        /// <summary>
        /// The week, last 7 days, last 30 days and month converters differ only in the period
        /// passed to GetXValueString, which builds the axis label. Each one plots the day's value
        /// and also stores it as Average.
        /// </summary>
        protected override Co2DataItemViewModel ConvertForWeek(ExtremaHistoryDayItem dayItem)
        {
            return new Co2DataItemViewModel(ClockService)
            {
                YValue = dayItem.Value,
                XValue = dayItem.BeginDate,
                XValueString = MultiViewSeriesViewModelBase.GetXValueString(PeriodViewMode.Week, dayItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = dayItem.Value,
                Min = dayItem.Min,
                Max = dayItem.Max
            };
        }

        protected override Co2DataItemViewModel ConvertForLast7Days(ExtremaHistoryDayItem dayItem)
        {
            return new Co2DataItemViewModel(ClockService)
            {
                YValue = dayItem.Value,
                XValue = dayItem.BeginDate,
                XValueString = MultiViewSeriesViewModelBase.GetXValueString(PeriodViewMode.Last7Days, dayItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = dayItem.Value,
                Min = dayItem.Min,
                Max = dayItem.Max
            };
        }

        protected override Co2DataItemViewModel ConvertForLast30Days(ExtremaHistoryDayItem dayItem)
        {
            return new Co2DataItemViewModel(ClockService)
            {
                YValue = dayItem.Value,
                XValue = dayItem.BeginDate,
                XValueString = MultiViewSeriesViewModelBase.GetXValueString(PeriodViewMode.Last30Days, dayItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = dayItem.Value,
                Min = dayItem.Min,
                Max = dayItem.Max
            };
        }

        protected override Co2DataItemViewModel ConvertForMonth(ExtremaHistoryDayItem dayItem)
        {
            return new Co2DataItemViewModel(ClockService)
            {
                YValue = dayItem.Value,
                XValue = dayItem.BeginDate,
                XValueString = MultiViewSeriesViewModelBase.GetXValueString(PeriodViewMode.Month, dayItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = dayItem.Value,
                Min = dayItem.Min,
                Max = dayItem.Max
            };
        }

        /// <summary>
        /// Same mapping at month granularity: one point per month, using that month's value,
        /// minimum and maximum.
        /// </summary>
        protected override Co2DataItemViewModel ConvertForYear(ExtremaHistoryMonthItem monthItem)
        {
            return new Co2DataItemViewModel(ClockService)
            {
                YValue = monthItem.Value,
                XValue = monthItem.BeginDate,
                XValueString = MultiViewSeriesViewModelBase.GetXValueString(PeriodViewMode.Year, monthItem.BeginDate),
                ViewMode = PeriodViewMode,
                Average = monthItem.Value,
                Min = monthItem.Min,
                Max = monthItem.Max
            };
        }
        #endregion
    }
}
