/*
 * Shared base for measure series whose points carry a minimum and a maximum as well as a value.
 * RefreshData first runs the base refresh, then picks a history query and a matching converter for
 * the period view and calls the subclass's ComputeHistoryData. In the CO2 series,
 * ComputeHistoryData ends by calling PushNewData. PushNewData replaces the bound points on the UI
 * thread and derives the official and axis extrema from them. Changes to visibility or series mode
 * re-raise the two visibility properties so that bindings read them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.Extrema;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.Events;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common
{
    /// <summary>
    /// TDataItem is constrained to ExtremaDataItemViewModel so that PushNewData can read YValue,
    /// Min and Max on every point.
    /// </summary>
    public abstract class ExtremaMesureSeriesViewModel<TDataItem> : MesureSeriesViewModelBase<TDataItem>  
        where TDataItem : ExtremaDataItemViewModel
    {
        #region Methods

        /// <summary>
        /// Receives the raw period result and the converter chosen by RefreshData. TItem is the
        /// history item type for that period, so the converter's input matches what the query
        /// returned.
        /// </summary>
        protected abstract void ComputeHistoryData<TItem>(HistoryPeriodItemBase<double, TItem> result, Func<TItem, TDataItem> converter, PeriodViewMode viewMode, int maxItemCount) where TItem : HistoryItemBase;

        /// <summary>
        /// There is one converter per period view. Day and Hour share ConvertForDay, which takes
        /// hourly extrema, while the others take day or month items.
        /// </summary>
        protected abstract TDataItem ConvertForDay(ExtremaValueData hourItem);

        protected abstract TDataItem ConvertForWeek(ExtremaHistoryDayItem dayItem);

        protected abstract TDataItem ConvertForLast7Days(ExtremaHistoryDayItem dayItem);

        protected abstract TDataItem ConvertForLast30Days(ExtremaHistoryDayItem dayItem);

        protected abstract TDataItem ConvertForMonth(ExtremaHistoryDayItem dayItem);

        protected abstract TDataItem ConvertForYear(ExtremaHistoryMonthItem monthItem);

        #endregion
    
        #region Constructor

        /// <summary>
        /// The type mode, series index and series view mode are stored here; the device, measure
        /// type and services go to the base.
        /// </summary>
        protected ExtremaMesureSeriesViewModel(string deviceUrn, string deviceName, SeriesTypeMode typeMode, SeriesViewMode seriesMode, MeasureType measureType, IHistoryWrapperService historyService, IServerWrapperService serverWrapperService, IClockService clockService, int serieIndex = 0) 
            : base(deviceUrn, deviceName, measureType, historyService, serverWrapperService, clockService)
        {
            SeriesTypeMode = typeMode;
            SeriesIndex = serieIndex;   
            SeriesViewMode = seriesMode;
        }

        #endregion


        #region Public methods

        /// <summary>
        /// base.RefreshData runs first, then exactly one history query is made for the view mode. A
        /// view mode outside the listed cases gets only the base refresh and no new points.
        /// </summary>
        public override void RefreshData(PeriodViewMode viewMode, DateTime currentDate, int maxItemCount)
        {
            // Refresh new data
            base.RefreshData(viewMode, currentDate, maxItemCount);

            switch (viewMode)
            {
                case PeriodViewMode.Day:
                case PeriodViewMode.Hour:
                    // Day and Hour both query the day item for currentDate and build points with
                    // ConvertForDay.
                    this.ComputeHistoryData(this.m_HistoryService.GetExtremaHistoryDayItem(this.DeviceUrn, currentDate, this.MeasureType),this.ConvertForDay, viewMode, maxItemCount);
                    break;
                case PeriodViewMode.Week:
                    this.ComputeHistoryData(this.m_HistoryService.GetExtremaHistoryWeekItem(this.DeviceUrn, currentDate, this.MeasureType), this.ConvertForWeek, viewMode, maxItemCount);
                    break;
                case PeriodViewMode.Last7Days:
                    // The trailing-days views share one query that differs only in the day count
                    // and the period tag: 7 with Last7Days, 30 with Last30Days.
                    this.ComputeHistoryData(this.m_HistoryService.GetExtremaHistoryLastXDaysItem(this.DeviceUrn, currentDate, 7, this.MeasureType, HistoryPeriod.Last7Days), this.ConvertForLast7Days, viewMode, maxItemCount);
                    break;
                case PeriodViewMode.Last30Days:
                    this.ComputeHistoryData(this.m_HistoryService.GetExtremaHistoryLastXDaysItem(this.DeviceUrn, currentDate, 30, this.MeasureType, HistoryPeriod.Last30Days), this.ConvertForLast30Days, viewMode, maxItemCount);
                    break;
                case PeriodViewMode.Month:
                    // The month and year queries take only the calendar parts of currentDate, so
                    // the time of day is ignored, and the year query also ignores the month.
                    this.ComputeHistoryData(this.m_HistoryService.GetExtremaHistoryMonthItem(this.DeviceUrn, currentDate.Month, currentDate.Year, this.MeasureType), this.ConvertForMonth, viewMode, maxItemCount);
                    break;
                case PeriodViewMode.Year:
                    this.ComputeHistoryData(this.m_HistoryService.GetExtremaHistoryYearItem(this.DeviceUrn, currentDate.Year, this.MeasureType), this.ConvertForYear, viewMode, maxItemCount);
                    break;
            }
        }

        #endregion


        #region Protected methods

        /// <summary>
        /// DataItems is bound to the chart, so the whole update, including the extrema, runs inside
        /// one UI-thread callback.
        /// </summary>
        protected override void PushNewData(List<TDataItem> items, Measure measure)
        {
            // Because we are manipulating the data points collection bound to the layout,
            // we first empty it before adding the new items, or the items already present will generate the animations.
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                this.DataItems.Clear();
                // The selection is dropped because it pointed at an item that has just been
                // removed.
                this.SelectedItem = null;

                // Missing values are set to 0 so that only one animation is played
                if (MeasureType == MeasureType.Brightness || MeasureType == MeasureType.Humidity || MeasureType == MeasureType.Temperature)
                {
                    // CO2 is not in this list, so CO2 points with no value stay NaN. For the
                    // listed measures, the zeroed points count as valued below, so their Min and
                    // Max join the extrema when those are numbers.
                    items.ForEach(item =>
                                      {
                                          if (double.IsNaN(item.YValue))
                                          {
                                              item.YValue = 0;
                                          }
                                      });
                }

                this.DataItems.AddRange(items);
                this.CurrentMeasure = measure;
                // The official extrema start as NaN and stay NaN when no point has a value.
                this.OfficialMininumValue = double.NaN;
                this.OfficialMaximumValue = double.NaN;

                if (items.Count(t => !double.IsNaN(t.YValue)) > 0)
                {
                    // A point counts only if both its value and its minimum are numbers. Example:
                    // Min values 420 and 380 with YValues 500 and NaN give 420, since the second
                    // point has no value.
                    var minCandidates = items.FindAll(t => !double.IsNaN(t.Min) && !double.IsNaN(t.YValue));
                    this.OfficialMininumValue = minCandidates.Count > 0 ? minCandidates.Min(i => i.Min) : double.NaN;
                }

                if (items.Count(t => !double.IsNaN(t.YValue)) > 0)
                {
                    var maxCandidates = items.FindAll(t => !double.IsNaN(t.Max) && !double.IsNaN(t.YValue));
                    // Mirrors the minimum: the largest Max among points that have both a value and
                    // a maximum.
                    this.OfficialMaximumValue = maxCandidates.Count > 0 ? maxCandidates.Max(i => i.Max) : double.NaN;
                }


                // When no official extremum exists, the axis range falls back to 0 and 1, so
                // MinimumValue and MaximumValue are never NaN by the time UpdateComputedValues
                // runs.
                this.MinimumValue = double.IsNaN(this.OfficialMininumValue) ? 0 : this.OfficialMininumValue;
                this.MaximumValue = double.IsNaN(this.OfficialMaximumValue) ? 1 : this.OfficialMaximumValue;
                this.UpdateComputedValues();
            }, false);
        }

        /// <summary>
        /// Publishes this series through the event aggregator so listeners learn of the change,
        /// then re-raises the two visibility properties.
        /// </summary>
        protected override void OnVisibilityChanged(bool isVisible)
        {
            // Raise event
            EventAggregator.GetEvent<MeasureSerieVisibilityChangedEvent<TDataItem>>().Publish(this);
            this.RaisePropertyChanged(() => IsMinMaxVisible);
            RaisePropertyChanged(() => IsClassicSerieVisible);
        }

        protected override void OnSelectedItemChanged(TDataItem oldValue, TDataItem newValue)
        {
        }

        /// <summary>
        /// Re-raises the two visibility properties so bindings read them again after the series
        /// mode changes.
        /// </summary>
        protected override void OnSeriesModeChanged()
        {
            this.RaisePropertyChanged(() => IsMinMaxVisible);
            RaisePropertyChanged(() => IsClassicSerieVisible);
        }

        #endregion
    }
}
