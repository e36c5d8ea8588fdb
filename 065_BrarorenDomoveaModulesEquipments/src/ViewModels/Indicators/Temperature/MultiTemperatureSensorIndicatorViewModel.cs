/*
 * Temperature specialization of a multi-measure chart view model. It builds temperature series and
 * data items and keeps every series in the current temperature unit. The unit can arrive either as
 * the device property Unit or as the metadata key TemperatureUnit. Setting it notifies Unit,
 * UnitString and NeutralValue, pushes the unit into the existing temperature series and then
 * refreshes them. The overrides supply a visible main series that cannot be hidden (index 0), a
 * hidden reference series (index 1), and secondary series for extra devices, plus the neutral and
 * default maximum values, which are expressed in the active unit.
 */
using System;
using System.Globalization;
using System.Linq;

using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Managers;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.PeriodIntervals;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

using CommonServiceLocator;

using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems;
using Microsoft.Practices.ObjectBuilder2;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Measuring.PeriodIntervals;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Temperature
{
    public class MultiTemperatureSensorIndicatorViewModel : MultiMeasureManagerViewModel<TemperatureDataItemViewModel>
    {
        public MultiTemperatureSensorIndicatorViewModel(string urn, string deviceName, IHistoryWrapperService historyService, IServerWrapperService serverWrapperService, IClockService clockService, IDeviceWrapperService deviceService)
            : base(urn, deviceName, MeasureType.Temperature, historyService, serverWrapperService, clockService, deviceService)
        {
        }

        #region Unit

        /// <summary>
        /// Holds default(TemperatureUnits) until a property or metadata update sets it.
        /// </summary>
        private TemperatureUnits m_Unit;

        public TemperatureUnits Unit
        {
            get
            {
                return m_Unit;
            }
            set
            {
                // The early return avoids refreshing every series when the same unit arrives
                // again, for example once from properties and once from metadata.
                if (m_Unit == value)
                {
                    return;
                }

                m_Unit = value;

                RaisePropertyChanged(() => Unit);
                RaisePropertyChanged(() => UnitString);
                RaisePropertyChanged(() => NeutralValue);

                // Only series of type TemperatureMesureSeriesViewModel receive the unit. This
                // happens before RefreshSeries so the refresh already works in the new unit.
                Series.OfType<TemperatureMesureSeriesViewModel>().ForEach(serie => serie.Unit = value);

                RefreshSeries();
            }
        }

        #endregion Unit

        #region Computed properties

        /// <summary>
        /// Recomputed on every read; the Unit setter raises its notification.
        /// </summary>
        public string UnitString { get { return TemperatureHelper.GetUnitString(Unit); } }

        #endregion Computed properties

        #region Overrides

        protected override MesureSeriesViewModelBase<TemperatureDataItemViewModel> BuildDeviceSeries()
        {
            // The main series always draws as lines and is pinned visible, because CanBeHidden is
            // false.
            return new TemperatureMesureSeriesViewModel(Urn, DeviceName, SeriesTypeMode.Main, SeriesViewMode.LineSeries, HistoryService, ServerWrapperService, ClockService)
            {
                IsVisible = true,
                CanBeHidden = false,
                SeriesIndex = 0
            };
        }

        protected override MesureSeriesViewModelBase<TemperatureDataItemViewModel> BuildReferenceSeries()
        {
            // The reference series starts hidden but can be toggled on, and sits at index 1 after
            // the main series.
            return new TemperatureMesureSeriesViewModel(Urn, DeviceName, SeriesTypeMode.Reference, SeriesViewMode.LineSeries, HistoryService, ServerWrapperService, ClockService)
            {
                IsVisible = false,
                CanBeHidden = true,
                SeriesIndex = 1
            };
        }

        /// <summary>
        /// The neutral value is the freezing point for the current Unit, so it moves with the unit,
        /// which is why the Unit setter notifies NeutralValue.
        /// </summary>
        protected override double GetNeutralValue()
        {
            return TemperatureHelper.GetFreezeValue(Unit);
        }

        /// <summary>
        /// Builds a fresh item that keeps only the X position and label of the given point. Y and
        /// Max are both set to the current maximum axis value and Min to the minimum, so the item
        /// spans the whole axis height at that X.
        /// </summary>
        protected override TemperatureDataItemViewModel ComputeDataItem(TemperatureDataItemViewModel dataItem)
        {
            return new TemperatureDataItemViewModel(ClockService)
            {
                ViewMode = SelectedPeriodViewMode.PeriodType,
                XValue = dataItem.XValue,
                XValueString = dataItem.XValueString,
                YValue = MaximumYAxisValue,
                Min = MinimumYAxisValue,
                Max = MaximumYAxisValue,
                Unit = Unit
            };
        }

        /// <summary>
        /// Copies the series flags and the point's value, minimum, maximum and average into a
        /// period summary in the current unit; IsPeriodValueAvailable is always true for items
        /// built here.
        /// </summary>
        protected override MinMaxPeriodIntervalDataViewModel ComputePeriodDataItem(MesureSeriesViewModelBase<TemperatureDataItemViewModel> serie, TemperatureDataItemViewModel dataItem)
        {
            return new TemperaturePeriodIntervalDataViewModel
            {
                IsDefaultSeries = serie.IsDefaultSeries,
                IsReferenceSeries = serie.IsReferenceSeries,
                IsDayMode = serie.IsDayMode,
                SeriesIndex = serie.SeriesIndex,
                Value = dataItem.YValue,
                Minimum = dataItem.Min,
                Maximum = dataItem.Max,
                Average = dataItem.Average,
                Unit = Unit,
                IsPeriodValueAvailable = true,
            };
        }

        /// <summary>
        /// The value 30 is passed through the unit conversion for the current Unit, so the default
        /// maximum follows unit changes.
        /// </summary>
        protected override double GetMaxDefaultValue()
        {
            return TemperatureHelper.GetConvertedTemperatureValue(30, Unit);
        }

        /// <summary>
        /// Secondary series use the current SeriesViewMode rather than a fixed line mode, and get
        /// the unit at construction because the Unit setter only reaches series that already exist.
        /// </summary>
        protected override MesureSeriesViewModelBase<TemperatureDataItemViewModel> BuildSecondarySeriesViewModel(string secondaryDeviceUrn, string secondaryDeviceName, int preferedSortOrder)
        {
            return new TemperatureMesureSeriesViewModel(secondaryDeviceUrn, secondaryDeviceName, SeriesTypeMode.Secondary, SeriesViewMode, HistoryService, ServerWrapperService, ClockService, preferedSortOrder)
            {
                Unit = Unit
            };
        }

        #endregion Overrides

        #region Culture

        /// <summary>
        /// Propagates the culture to periods, series and the series-mode selector, each skipped
        /// when null, then refreshes the mode label and the selection.
        /// </summary>
        public override void UpdateCulture(CultureInfo culture)
        {
            //Periods
            if (Periods != null)
                Periods.ForEach(p => p.UpdateCulture(culture));

            //Series
            if (Series != null)
                Series.ForEach(s => s.UpdateCulture(culture));

            if (SeriesViewModeSelector != null)
                SeriesViewModeSelector.UpdateCulture(culture);

            RaisePropertyChanged(() => SelectedSeriesModeString);

            UpdateFakeSelection();
        }

        #endregion Culture

        #region Events

        public override void ApplyProperties(DeviceProperties properties)
        {
            // The base handles the shared properties first; the unit is then applied on top of
            // them.
            base.ApplyProperties(properties);

            if (!properties.Properties.ContainsKey("Unit"))
                return;

            TemperatureUnits temperatureUnit;
            // The unit is parsed by enum name. A value that does not parse leaves Unit unchanged
            // rather than throwing.
            if (Enum.TryParse(properties.Properties["Unit"], out temperatureUnit))
            {
                Unit = temperatureUnit;
            }
        }

        /// <summary>
        /// Mirrors the property path, using the metadata key TemperatureUnit. Whichever source is
        /// applied last decides the unit.
        /// </summary>
        public override void ApplyProperties(MetadataCollection metadata)
        {
            base.ApplyProperties(metadata);

            if (!metadata.ContainsKey("TemperatureUnit"))
                return;

            TemperatureUnits temperatureUnit;
            if (Enum.TryParse(metadata["TemperatureUnit"], out temperatureUnit))
            {
                Unit = temperatureUnit;
            }
        }

        #endregion Events
    }
}
