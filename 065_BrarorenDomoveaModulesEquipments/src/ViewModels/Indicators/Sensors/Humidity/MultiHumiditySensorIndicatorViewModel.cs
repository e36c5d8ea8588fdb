/*
 * Builds the humidity chart view model on MultiMeasureManagerViewModel, whose base calls these
 * overrides. They create the main, reference and secondary HumidityMesureSeriesViewModel series,
 * build axis-spanning and period-summary items, and bound the Y axis. All three series builders
 * pass the history, server and clock services that the constructor received. Negative values are
 * disallowed, and the computed axis is clamped to the 0..100 range.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Humidity
{
    #region Usings

    using System.Linq;

    using Localization;

    using Business.History.Enums;

    using Infrastructure.Interfaces;

    using Models.Measuring;

    using Measuring.Series;
    using Measuring.Series.Common;

    using Measuring.DataItems;

    using Controls;

    using Measuring.Managers;
    using Modules.Equipments.ViewModels.Indicators.Measuring.PeriodIntervals;

    #endregion

    public class MultiHumiditySensorIndicatorViewModel : MultiMeasureManagerViewModel<HumidityDataItemViewModel>
    {
        #region Constructors

        public MultiHumiditySensorIndicatorViewModel(string urn, string deviceName, 
                    IHistoryWrapperService historyService, IServerWrapperService serverWrapperService,
                    IClockService clockService,
                    IDeviceWrapperService deviceService)
            : base(urn, deviceName, MeasureType.Humidity, historyService, serverWrapperService, clockService, deviceService)
        {
        }

        #endregion

        #region Properties        

        public string UnitString
        {
            get
            {
                // A fixed percent sign that does not change with the culture.
                return "%";
            }
        }

        #endregion

        #region Methods

        protected override MesureSeriesViewModelBase<HumidityDataItemViewModel> BuildDeviceSeries()
        {
            // The main series is visible, cannot be hidden, sits at index 0 and is always drawn as
            // range bars.
            return new HumidityMesureSeriesViewModel(Urn, DeviceName, SeriesTypeMode.Main,
                SeriesViewMode.RangeBarSeries,
                HistoryService, ServerWrapperService, ClockService, 0)
                {
                    IsVisible = true,
                    CanBeHidden = false,
                    SeriesIndex = 0
                };
        }

        protected override MesureSeriesViewModelBase<HumidityDataItemViewModel> BuildReferenceSeries()
        {
            // A reference copy of the same device at index 1, hidden until it is shown and
            // hideable again.
            return new HumidityMesureSeriesViewModel(Urn, DeviceName, SeriesTypeMode.Reference,
                SeriesViewMode.RangeBarSeries,
                HistoryService, ServerWrapperService, ClockService, 0)
            {
                IsVisible = false,
                CanBeHidden = true,
                SeriesIndex = 1
            };
        }

        protected override double GetNeutralValue()
        {
            return 0;
        }

        protected override bool IsNegativeValueAllowed()
        {
            return false;
        }

        protected override HumidityDataItemViewModel ComputeDataItem(HumidityDataItemViewModel dataItem)
        {
            // Spans the whole current Y axis at the input's X position. For example, an axis of
            // 20..80 gives Min 20, while Max and YValue are both 80; the input's Y data is not
            // used.
            return new HumidityDataItemViewModel(ClockService)
            {
                ViewMode = SelectedPeriodViewMode.PeriodType,
                XValue = dataItem.XValue,
                XValueString = dataItem.XValueString,
                YValue = MaximumYAxisValue,
                Min = MinimumYAxisValue,
                Max = MaximumYAxisValue
            };
        }

        protected override MinMaxPeriodIntervalDataViewModel ComputePeriodDataItem(MesureSeriesViewModelBase<HumidityDataItemViewModel> serie, HumidityDataItemViewModel dataItem)
        {
            // The period summary copies the series flags and index plus the item's value, min, max
            // and average; IsPeriodValueAvailable stays false.
            return new HumidityPeriodIntervalDataViewModel()
            {
                IsDefaultSeries = serie.IsDefaultSeries,
                IsReferenceSeries = serie.IsReferenceSeries,
                IsDayMode = serie.IsDayMode,

                SeriesIndex = serie.SeriesIndex,

                Value = dataItem.YValue,
                Minimum = dataItem.Min,
                Maximum = dataItem.Max,
                Average = dataItem.Average,

                IsPeriodValueAvailable = false
            };
        }

        protected override double GetMaxDefaultValue()
        {
            // This default of 100.0 equals the cap applied in ComputeMaximumYAxisValue.
            return 100.0;
        }

        protected override double ComputeMinimumYAxisValue()
        {
            double value = base.ComputeMinimumYAxisValue();

            // Lower bound clamped at 0, so -5 becomes 0.
            if (value < 0) return 0;

            return value;
        }

        protected override double ComputeMaximumYAxisValue()
        {
            double value = base.ComputeMaximumYAxisValue();

            // Upper bound capped at 100, so a computed 104 becomes 100 while 87 is kept.
            if (value > 100) return 100;

            return value;
        }

        protected override MesureSeriesViewModelBase<HumidityDataItemViewModel> BuildSecondarySeriesViewModel(string secondaryDeviceUrn, string secondaryDeviceName, int preferedSortOrder)
        {
            // Secondary devices use the current SeriesViewMode and the caller's sort order instead
            // of the fixed range bars and 0.
            return new HumidityMesureSeriesViewModel(secondaryDeviceUrn, secondaryDeviceName, SeriesTypeMode.Secondary,
                SeriesViewMode,
                HistoryService, ServerWrapperService, ClockService,
                preferedSortOrder);
        }
        #endregion
    }
}
