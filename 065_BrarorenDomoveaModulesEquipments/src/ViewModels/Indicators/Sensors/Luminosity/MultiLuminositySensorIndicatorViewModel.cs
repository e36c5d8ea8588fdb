/*
 * Builds the luminosity chart view model on MultiMeasureManagerViewModel. It creates the main,
 * reference and secondary LuminosityMesureSeriesViewModel series, all with the same history,
 * server and clock services, and clamps the computed axis minimum at 0. The axis bounds are then
 * mapped through LuxMeasureProjectionHelper: the minimum picks a lower step and the maximum an
 * upper step. The projected axis uses each step's ProjectedValue with an interval of 1, while
 * axis-spanning data items use the same steps' MeasureValue.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Luminosity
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
    using Braroren.Evtarix.Localization;

    #endregion

    public class MultiLuminositySensorIndicatorViewModel : MultiMeasureManagerViewModel<LuminosityDataItemViewModel>
    {
        #region Constructors

        public MultiLuminositySensorIndicatorViewModel(string urn, string deviceName,
                    IHistoryWrapperService historyService, IServerWrapperService serverWrapperService,
                    IClockService clockService,
                    IDeviceWrapperService deviceService)
            : base(urn, deviceName, MeasureType.Luminosity, historyService, serverWrapperService, clockService, deviceService)
        {
        }

        #endregion

        #region Properties

        public string UnitString
        {
            get
            {
                // Read from DevicesResources.Lux on every get rather than stored.
                return DevicesResources.Lux;
            }
        }

        #endregion

        #region Methods

        protected override double GetProjectedMinimumYAxisValue()
        {
            // Picks the lower step for the current axis minimum and returns its projected value
            // rather than the raw lux; ComputeDataItem uses the MeasureValue of the same step.
            MeasureProjectionStep stepToUse = LuxMeasureProjectionHelper.GetLowerStepToUse(MinimumYAxisValue);
            return stepToUse.ProjectedValue;
        }

        protected override double GetProjectedMaximumYAxisValue()
        {
            // Same as the minimum, but with the upper step chosen for the current axis maximum.
            MeasureProjectionStep stepToUse = LuxMeasureProjectionHelper.GetUpperStepToUse(MaximumYAxisValue);
            return stepToUse.ProjectedValue;
        }

        protected override MesureSeriesViewModelBase<LuminosityDataItemViewModel> BuildDeviceSeries()
        {
            // The main series is visible, cannot be hidden, sits at index 0 and is always drawn as
            // range bars.
            return new LuminosityMesureSeriesViewModel(Urn, DeviceName, SeriesTypeMode.Main,
                SeriesViewMode.RangeBarSeries,
                HistoryService, ServerWrapperService, ClockService, 0)
                {
                    IsVisible = true, 
                    CanBeHidden = false, 
                    SeriesIndex = 0
                };
        }

        protected override MesureSeriesViewModelBase<LuminosityDataItemViewModel> BuildReferenceSeries()
        {
            // Reference copy of the same device at index 1, hidden at first and hideable.
            return new LuminosityMesureSeriesViewModel(Urn, DeviceName, SeriesTypeMode.Reference,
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

        protected override LuminosityDataItemViewModel ComputeDataItem(LuminosityDataItemViewModel dataItem)
        {
            // Spans the axis at the input's X position. Min and Max are the MeasureValue of the
            // steps chosen for the axis bounds, matching the steps behind the projected axis,
            // while YValue stays the raw MaximumYAxisValue; the input's Y data is not used.
            return new LuminosityDataItemViewModel(ClockService)
            {
                ViewMode = SelectedPeriodViewMode.PeriodType,
                XValue = dataItem.XValue,
                XValueString = dataItem.XValueString,
                YValue = MaximumYAxisValue,
                Min = LuxMeasureProjectionHelper.GetLowerStepToUse(MinimumYAxisValue).MeasureValue,
                Max = LuxMeasureProjectionHelper.GetUpperStepToUse(MaximumYAxisValue).MeasureValue
            };
        }

        protected override MinMaxPeriodIntervalDataViewModel ComputePeriodDataItem(MesureSeriesViewModelBase<LuminosityDataItemViewModel> serie, LuminosityDataItemViewModel dataItem)
        {
            // Copies the series flags and index plus the item's value, min, max and average;
            // IsPeriodValueAvailable is false.
            return new LuminosityPeriodIntervalDataViewModel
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

        protected override double ComputeMinimumYAxisValue()
        {
            double value = base.ComputeMinimumYAxisValue();

            // Clamps the base minimum at 0 before it reaches GetLowerStepToUse, so a computed -12
            // becomes 0.
            if (value < 0) return 0;

            return value;
        }

        protected override double GetMaxDefaultValue()
        {
            return 100.0;
        }

        protected override double GetProjectedYAxisInterval()
        {
            // The interval of 1 applies on the projected scale returned by the two methods above,
            // not in lux.
            return 1;
        }

        protected override MesureSeriesViewModelBase<LuminosityDataItemViewModel> BuildSecondarySeriesViewModel(string secondaryDeviceUrn, string secondaryDeviceName, int preferedSortOrder)
        {
            // Secondary devices use the current SeriesViewMode and the caller's sort order.
            return new LuminosityMesureSeriesViewModel(secondaryDeviceUrn, secondaryDeviceName, SeriesTypeMode.Secondary,
                SeriesViewMode,
                HistoryService, ServerWrapperService, ClockService,
                preferedSortOrder);
        }

        #endregion
    }
}
