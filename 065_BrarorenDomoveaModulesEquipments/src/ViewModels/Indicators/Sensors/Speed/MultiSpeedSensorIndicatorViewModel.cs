namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Speed {
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using Domovea.Infrastructure.Interfaces;
    using Domovea.Business.History.Enums;
    using Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
    using Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Managers;
    using Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.PeriodIntervals;
    using Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series;
    using Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;
    using Open.Common.CommunicationLayer.Clients.Enumerations;
    using Open.Common.CommunicationLayer.ContractsV2;
    using Domovea.Business.HouseConfig.Models;
    using Domovea.Modules.Equipments.Helpers;
    using Domovea.Modules.Equipments.Models.Measuring;
    using Microsoft.Practices.ObjectBuilder2;
    using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.Series;

    /// <summary>
    /// View model describing a multi speed sensor indicator
    /// </summary>
    public class MultiSpeedSensorIndicatorViewModel : MultiMeasureManagerViewModel<SpeedDataItemViewModel> {

        #region Fields

        /// <summary>
        /// Speed unit held by the time serie
        /// </summary>
        private SpeedUnits m_Unit = SpeedUnits.Meter_Second;

        #endregion


        #region Ctor

        /// <summary>
        /// Build a new instance of MultiSpeedSensorIndicatorViewModel
        /// </summary>
        /// <param name="historyService">The history service wrapper. Must not be null.</param>
        /// <param name="urn">The device Urn</param>
        /// <param name="deviceName">The device name</param>
        /// <param name="deviceService">device service wrapper. can be null.</param>
        /// <param name="serverWrapperService">The server service wrapper. Must not be null.</param>
        /// <param name="clockService">clock wrapper service, Must not be null.</param>
        public MultiSpeedSensorIndicatorViewModel(string urn, string deviceName, IHistoryWrapperService historyService, IServerWrapperService serverWrapperService, IClockService clockService, IDeviceWrapperService deviceService)
            : base(urn, deviceName, MeasureType.WindSpeed, historyService, serverWrapperService, clockService, deviceService) {
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// Gets or sets speed unit held by the time serie
        /// </summary>
        public SpeedUnits Unit {
            get {
                return this.m_Unit;
            }
            set {
                // Returning early on an unchanged unit avoids raising notifications and rebuilding
                // every series when the same unit is applied again, for example by both
                // ApplyProperties overloads.
                if (this.m_Unit == value) {
                    return;
                }
                this.m_Unit = value;
                this.RaisePropertyChanged(() => this.Unit);
                // UnitString and NeutralValue depend on the unit, so bindings on them are told to
                // re-read it as well.
                this.RaisePropertyChanged(() => this.UnitString);
                this.RaisePropertyChanged(() => this.NeutralValue);
                
                // Propagate value to underlying series
                this.Series.OfType<SpeedMesureSeriesViewModel>().ForEach(serie => serie.Unit = value);
                // The series are refreshed only after every speed series holds the new unit, so
                // that no series is redrawn with the old one.
                this.RefreshSeries();
            }
        }

        /// <summary>
        /// Gets the unit suffix relative to current unit
        /// </summary>
        public string UnitString {
            get {
                return SpeedHelper.GetUnitString(this.Unit);
            }
        }

        #endregion
        
        
        #region Protected Methods

        /// <summary>
        /// Build device measure series view model
        /// </summary>
        protected override MesureSeriesViewModelBase<SpeedDataItemViewModel> BuildDeviceSeries() {
            // The main series is always visible and cannot be hidden, and it takes index 0 so it
            // stays first among the series.
            return new SpeedMesureSeriesViewModel(this.Urn, this.DeviceName, SeriesTypeMode.Main, SeriesViewMode.RangeBarSeries, this.HistoryService, this.ServerWrapperService, this.ClockService) { IsVisible = true, CanBeHidden = false, SeriesIndex = 0 };
        }

        /// <summary>
        /// Build reference measure series view model
        /// </summary>
        protected override MesureSeriesViewModelBase<SpeedDataItemViewModel> BuildReferenceSeries() {
            // The reference series starts hidden with index 1, and the user may show it later.
            var referenceSeries = new SpeedMesureSeriesViewModel(this.Urn, this.DeviceName, SeriesTypeMode.Reference, SeriesViewMode.RangeBarSeries, this.HistoryService, this.ServerWrapperService, this.ClockService);
            referenceSeries.IsVisible = false;
            referenceSeries.CanBeHidden = true;
            referenceSeries.SeriesIndex = 1;
            return referenceSeries;
        }

        /// <summary>
        /// Compute the neutral value for this indicator
        /// </summary>
        protected override double GetNeutralValue() {
            // Wind speed has zero as its neutral value, so a calm reading lies on the base of the
            // chart.
            return 0.0;
        }

        /// <summary>
        /// Indicates wether negative values are allowed or not
        /// </summary>
        protected override bool IsNegativeValueAllowed() {
            // A speed cannot be negative, which is why negative values are refused here.
            return false;
        }

        /// <summary>
        /// Apply the view model specificities on a data item
        /// </summary>
        /// <param name="dataItem">The data item to be compute by the view model</param>
        /// <returns>The computed data item.</returns>
        protected override SpeedDataItemViewModel ComputeDataItem(SpeedDataItemViewModel dataItem) {
            // The returned item spans the full Y axis, with YValue and Max set to the axis maximum
            // and Min set to the axis minimum. It keeps only the X position and label of the given
            // item, so its own Y values are not used.
            return new SpeedDataItemViewModel(this.ClockService) {
                ViewMode = SelectedPeriodViewMode.PeriodType,
                XValue = dataItem.XValue,
                XValueString = dataItem.XValueString,
                YValue = this.MaximumYAxisValue,
                Min = this.MinimumYAxisValue,
                Max = this.MaximumYAxisValue,
                Unit = this.Unit
            };
        }

        /// <summary>
        /// Build the specified period data item.
        /// </summary>
        /// <param name="serie">The serie.</param>
        /// <param name="dataItem">The data item.</param>
        /// <returns>The specified period data item</returns>
        protected override MinMaxPeriodIntervalDataViewModel ComputePeriodDataItem(MesureSeriesViewModelBase<SpeedDataItemViewModel> serie, SpeedDataItemViewModel dataItem) {
            return new SpeedPeriodIntervalDataViewModel() {
                IsDefaultSeries = serie.IsDefaultSeries,
                IsReferenceSeries = serie.IsReferenceSeries,
                IsDayMode = serie.IsDayMode,
                SeriesIndex = serie.SeriesIndex,
                Value = dataItem.YValue,
                Minimum = dataItem.Min,
                Maximum = dataItem.Max,
                Average = dataItem.Average,
                Unit = this.Unit,
                IsPeriodValueAvailable = false,
            };
        }

        /// <summary>
        /// Compute minimum Y axis display value
        /// </summary>
        /// <returns>The min axis display value.</returns>
        protected override double ComputeMinimumYAxisValue() {
            var value = base.ComputeMinimumYAxisValue();
            // The axis minimum is clamped so that it never goes below zero, even when the base
            // computes a negative lower bound. For example, -3.2 becomes 0.
            return value < 0 ? 0 : value;
        }

        /// <summary>
        /// Get the max default value on the Y axis.
        /// </summary>
        /// <returns></returns>
        protected override double GetMaxDefaultValue() {
            // The default axis maximum is 30 in the base unit, converted to the current unit, so
            // the axis keeps the same physical range whatever unit is selected.
            return SpeedHelper.GetConvertedSpeedValue(30, this.Unit);
        }

        /// <summary>
        /// Build an instance of TSecondarySeries used when the has many secondary values to show.
        /// </summary>
        /// <param name="secondaryDeviceUrn">The secondary device URN.</param>
        /// <param name="secondaryDeviceName">The secondary device name.</param>
        /// <param name="preferedSortOrder"></param>
        protected override MesureSeriesViewModelBase<SpeedDataItemViewModel> BuildSecondarySeriesViewModel(string secondaryDeviceUrn, string secondaryDeviceName, int preferedSortOrder) {
            // A secondary series takes the current unit when it is created, because the Unit
            // setter only reaches the series that exist at that time.
            return new SpeedMesureSeriesViewModel(secondaryDeviceUrn, secondaryDeviceName, SeriesTypeMode.Secondary, this.SeriesViewMode, this.HistoryService, this.ServerWrapperService, this.ClockService, preferedSortOrder) {
                Unit = this.Unit,
            };
        }

        /// <summary>
        /// Apply all the device properties to the view model.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public override void ApplyProperties(DeviceProperties properties) {
            base.ApplyProperties(properties);

            // A device with no SpeedUnit property keeps its current unit.
            if (!properties.Properties.ContainsKey("SpeedUnit")) {
                return;
            }

            SpeedUnits localUnit;
            // An unparsable SpeedUnit value is ignored and the previous unit is kept.
            // Enum.TryParse also accepts numeric strings, and it accepts values that are not
            // defined in SpeedUnits.
            if (Enum.TryParse(properties.Properties["SpeedUnit"], out localUnit)) {
                this.Unit = localUnit;
            }
        }

        /// <summary>
        /// Apply all the device properties to the view model.
        /// </summary>
        /// <param name="metadata">The properties.</param>
        public override void ApplyProperties(MetadataCollection metadata) {
            base.ApplyProperties(metadata);

            // The same unit rule as for device properties applies to the metadata.
            if (!metadata.ContainsKey("SpeedUnit")) {
                return;
            }

            SpeedUnits localUnit;
            if (Enum.TryParse(metadata["SpeedUnit"], out localUnit)) {
                this.Unit = localUnit;
            }
        }
        
        #endregion
    }
}
