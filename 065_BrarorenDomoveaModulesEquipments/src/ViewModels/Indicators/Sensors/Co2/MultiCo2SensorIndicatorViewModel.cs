/*
 * Builds the CO2 chart view model on top of MultiMeasureManagerViewModel, whose base class calls
 * these overrides through virtual dispatch. The overrides create the main, reference and secondary
 * Co2MesureSeriesViewModel series, build axis-spanning items and period summaries, and bound the Y
 * axis. All three series builders pass the same history, server and clock service instances that
 * the constructor received. Values are kept non-negative: negatives are disallowed and the
 * computed axis minimum is clamped at 0. A culture change is pushed down to the periods, series
 * and view mode selector before the mode label is refreshed.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Co2
{
    #region Usings

    using System.Globalization;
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
    using Microsoft.Practices.ObjectBuilder2;
    using Braroren.Evtarix.Localization;

    #endregion

    public class MultiCo2SensorIndicatorViewModel : MultiMeasureManagerViewModel<Co2DataItemViewModel>
    {
        #region Constructors

        public MultiCo2SensorIndicatorViewModel(string urn, string deviceName, 
                    IHistoryWrapperService historyService, IServerWrapperService serverWrapperService,
                    IClockService clockService,
                    IDeviceWrapperService deviceService)
            : base(urn, deviceName, MeasureType.CO2, historyService, serverWrapperService, clockService, deviceService)
        {
        }

        #endregion

        #region Properties

        public string UnitString
        {
            get
            {
                // Read from DevicesResources on every get rather than stored in a field.
                return DevicesResources.Co2Unit;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The main series for this device starts visible, cannot be hidden, sits at index 0 and is
        /// drawn as range bars whatever SeriesViewMode currently is; the trailing 0 fills the slot
        /// that secondary series take from preferedSortOrder.
        /// </summary>
        protected override MesureSeriesViewModelBase<Co2DataItemViewModel> BuildDeviceSeries()
        {
            return new Co2MesureSeriesViewModel(Urn, DeviceName, SeriesTypeMode.Main,
                SeriesViewMode.RangeBarSeries,
                HistoryService, ServerWrapperService, ClockService, 0)
                {
                    IsVisible = true,
                    CanBeHidden = false,
                    SeriesIndex = 0
                };
        }

        /// <summary>
        /// Uses the same URN and device name as the main series but in Reference mode; it is hidden
        /// at first, can be hidden again, and sits at index 1.
        /// </summary>
        protected override MesureSeriesViewModelBase<Co2DataItemViewModel> BuildReferenceSeries()
        {
            return new Co2MesureSeriesViewModel(Urn, DeviceName, SeriesTypeMode.Reference,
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

        /// <summary>
        /// Builds a new item at the input's X position that spans the whole current Y axis: Min is
        /// the axis minimum, and both YValue and Max are the axis maximum. None of the input's Y
        /// data is copied. For example, an axis of 0..1200 gives Min 0, Max 1200 and YValue 1200.
        /// </summary>
        protected override Co2DataItemViewModel ComputeDataItem(Co2DataItemViewModel dataItem)
        {
            return new Co2DataItemViewModel(ClockService)
            {
                ViewMode = SelectedPeriodViewMode.PeriodType,
                XValue = dataItem.XValue,
                XValueString = dataItem.XValueString,
                YValue = MaximumYAxisValue,
                Min = MinimumYAxisValue,
                Max = MaximumYAxisValue
            };
        }

        /// <summary>
        /// Copies the series flags and index from serie and the value, minimum, maximum and average
        /// from dataItem; IsPeriodValueAvailable is set to false on every call.
        /// </summary>
        protected override Measuring.PeriodIntervals.MinMaxPeriodIntervalDataViewModel ComputePeriodDataItem(MesureSeriesViewModelBase<Co2DataItemViewModel> serie, Co2DataItemViewModel dataItem)
        {
            return new Measuring.PeriodIntervals.Co2PeriodIntervalDataViewModel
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

        /// <summary>
        /// Clamps the base result at 0, so a computed -40 becomes 0 while 350 is kept.
        /// </summary>
        protected override double ComputeMinimumYAxisValue()
        {
            double value = base.ComputeMinimumYAxisValue();

            if (value < 0) return 0;

            return value;
        }

        protected override double GetMaxDefaultValue()
        {
            return 100.0;
        }

        /// <summary>
        /// Secondary devices follow the currently selected SeriesViewMode instead of range bars and
        /// take the caller's sort order; IsVisible, CanBeHidden and SeriesIndex keep whatever the
        /// constructor sets.
        /// </summary>
        protected override MesureSeriesViewModelBase<Co2DataItemViewModel> BuildSecondarySeriesViewModel(string secondaryDeviceUrn, string secondaryDeviceName, int preferedSortOrder)
        {
            return new Co2MesureSeriesViewModel(secondaryDeviceUrn, secondaryDeviceName, SeriesTypeMode.Secondary,
                SeriesViewMode,
                HistoryService, ServerWrapperService, ClockService,
                preferedSortOrder);
        }

        /// <summary>
        /// The base UpdateCulture is not called, so these steps are the whole culture refresh of
        /// this view model; the children are updated first and the label afterwards.
        /// </summary>
        public override void UpdateCulture(CultureInfo culture)
        {
            // Each of Periods, Series and SeriesViewModeSelector is checked for null and skipped
            // if absent.
            if (Periods != null)
            {
                Periods.ForEach(p => p.UpdateCulture(culture));
            }

            if (Series != null)
            {
                Series.ForEach(s => s.UpdateCulture(culture));
            }

            if (SeriesViewModeSelector != null)
            {
                SeriesViewModeSelector.UpdateCulture(culture);
            }

            // Raised after the selector has switched culture, so that bindings reread
            // SelectedSeriesModeString in the new language.
            RaisePropertyChanged(() => SelectedSeriesModeString);

            // Runs last, after the series and the label already carry the new culture.
            UpdateFakeSelection();
        }

        #endregion
    }
}
