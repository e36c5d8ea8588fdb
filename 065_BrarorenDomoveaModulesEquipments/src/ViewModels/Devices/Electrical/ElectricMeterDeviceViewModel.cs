using System;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Electrical
{
    #region Imports
    using Braroren.Domovea.Business.HouseConfig.Common;
    using Braroren.Evtarix.Modules.Equipments.ViewModels.Indicators.Consumption;
    #endregion

    /// <summary>
    /// Represents a view model for a SubyteElectricMeter device.
    /// </summary>
    [DeviceViewModelExport(Type = ContainerType.Device, UrnPattern = @"device.dom.*(\.33.0.211)\.1$")] // SubyteElectricMeter
    public class SubElectricMeterDeviceViewModel : ElectricalDeviceViewModel
    {
        #region Private fields
        /// <summary>
        /// Indicator view model
        /// </summary>
        private SubElectricMeterIndicatorViewModel m_SubElectricMeterIndicator;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SubElectricMeterDeviceViewModel" /> class.
        /// </summary>
        /// <param name="historyWrapperService">An history service instance.</param>
        /// <param name="profileWrapperService">A profile wrapper service instance.</param>
        /// <param name="deviceWrapperService">A device wrapper service instance.</param>
        /// <param name="sizeService">A size service instance.</param>
        /// <param name="cachedResourceService">A cached resource service instance.</param>
        /// <param name="clockService">A clock service instance.</param>
        /// <param name="serverWrapperService">a server wrapper service instance.</param>
        /// <param name="deviceInfos">Informations of the current device.</param>
        public SubElectricMeterDeviceViewModel(IHistoryWrapperService historyWrapperService, IProfileWrapperService profileWrapperService,
            IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, IClockService clockService, IServerWrapperService serverWrapperService, DeviceItem deviceInfos)
            : base(historyWrapperService, profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, clockService, serverWrapperService, deviceInfos)
        {
            // Each meter class accepts a single device type; a URN matched to the wrong type
            // throws here instead of building the wrong indicator.
            if (deviceInfos.DeviceType != DeviceType.SubyteElectricMeter)
                throw new InvalidOperationException("Bad DeviceType for this device type");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the electric meter indicator.
        /// </summary>
        /// <value>The electric meter indicator.</value>
        public SubElectricMeterIndicatorViewModel ElectricMeterIndicator
        {
            get
            {
                return m_SubElectricMeterIndicator;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initializes action and indication view models for this device.
        /// </summary>
        public override void Initialize()
        {
            // Repeated calls return early so the indicator is created and added to Indicators only
            // once.
            if (this.IsInitialized)
                return;

            // Create view models
            m_SubElectricMeterIndicator = new SubElectricMeterIndicatorViewModel(this.Urn);

            // Update the collection
            this.Indicators.Add(m_SubElectricMeterIndicator);

            // The rest of initialization
            base.Initialize();
        }
        #endregion
    }

    /// <summary>
    /// Represents a view model for a PulseElectricMeter device.
    /// </summary>
    [DeviceViewModelExport(Type = ContainerType.Device, UrnPattern = @"device.dom.*(\.38.1.58|\.38.2.58|\.38.3.58|\.38.4.58)\.1$")] // PulseElectricMeter
    public class PulseElectricMeterDeviceViewModel : ElectricalDeviceViewModel
    {
        #region Private fields
        /// <summary>
        /// Indicator view model
        /// </summary>
        private PulseElectricMeterIndicatorViewModel m_PulseElectricMeterIndicator;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PulseElectricMeterDeviceViewModel" /> class.
        /// </summary>
        /// <param name="historyWrapperService">An history service instance.</param>
        /// <param name="profileWrapperService">A profile wrapper service instance.</param>
        /// <param name="deviceWrapperService">A device wrapper service instance.</param>
        /// <param name="sizeService">A size service instance.</param>
        /// <param name="cachedResourceService">A cached resource service instance.</param>
        /// <param name="clockService">A clock service instance.</param>
        /// <param name="serverWrapperService">a server wrapper service instance.</param>
        /// <param name="deviceInfos">Informations of the current device.</param>
        public PulseElectricMeterDeviceViewModel(IHistoryWrapperService historyWrapperService, IProfileWrapperService profileWrapperService,
            IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, IClockService clockService, IServerWrapperService serverWrapperService, DeviceItem deviceInfos)
            : base(historyWrapperService, profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, clockService, serverWrapperService, deviceInfos)
        {
            // Only PulseElectricMeter devices are accepted, even though the URN pattern lists four
            // variants.
            if (deviceInfos.DeviceType != DeviceType.PulseElectricMeter)
                throw new InvalidOperationException("Bad DeviceType for this device type");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the electric meter indicator.
        /// </summary>
        /// <value>The electric meter indicator.</value>
        public PulseElectricMeterIndicatorViewModel PulseElectricMeterIndicator
        {
            get
            {
                return m_PulseElectricMeterIndicator;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initializes action and indication view models for this device.
        /// </summary>
        public override void Initialize()
        {
            // Without this guard a second call would replace the stored indicator and add a
            // duplicate to Indicators.
            if (this.IsInitialized)
                return;

            // Create view models
            m_PulseElectricMeterIndicator = new PulseElectricMeterIndicatorViewModel(this.Urn);

            // Update the collection
            this.Indicators.Add(m_PulseElectricMeterIndicator);

            // The rest of initialization
            base.Initialize();
        }
        #endregion
    }

    /// <summary>
    /// Represents a view model for a ProductionElectricMeter device.
    /// </summary>
    [DeviceViewModelExport(Type = ContainerType.Device, UrnPattern = @"device.dom.*(\.34.0.269|\.34.0.335)\.1$")] // ProductionElectricMeter
    public class ProductionElectricMeterDeviceViewModel : ElectricalDeviceViewModel
    {
        #region Private fields
        /// <summary>
        /// Indicator view model
        /// </summary>
        private ProductionElectricMeterIndicatorViewModel m_ProductionElectricMeterIndicator;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductionElectricMeterDeviceViewModel" /> class.
        /// </summary>
        /// <param name="historyWrapperService">An history service instance.</param>
        /// <param name="profileWrapperService">A profile wrapper service instance.</param>
        /// <param name="deviceWrapperService">A device wrapper service instance.</param>
        /// <param name="sizeService">A size service instance.</param>
        /// <param name="cachedResourceService">A cached resource service instance.</param>
        /// <param name="clockService">A clock service instance.</param>
        /// <param name="serverWrapperService">a server wrapper service instance.</param>
        /// <param name="deviceInfos">Informations of the current device.</param>
        public ProductionElectricMeterDeviceViewModel(IHistoryWrapperService historyWrapperService, IProfileWrapperService profileWrapperService,
            IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, IClockService clockService, IServerWrapperService serverWrapperService, DeviceItem deviceInfos)
            : base(historyWrapperService, profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, clockService, serverWrapperService, deviceInfos)
        {
            // Only ProductionElectricMeter devices are accepted; the summary below labels the
            // total as production.
            if (deviceInfos.DeviceType != DeviceType.ProductionElectricMeter)
                throw new InvalidOperationException("Bad DeviceType for this device type");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the electric meter.
        /// </summary>
        /// <value>The electric meter.</value>
        public ProductionElectricMeterIndicatorViewModel ElectricMeterIndicator
        {
            get
            {
                return m_ProductionElectricMeterIndicator;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initializes action and indication view models for this device.
        /// </summary>
        public override void Initialize()
        {
            // The guard keeps the production indicator unique in Indicators across repeated
            // Initialize calls.
            if (this.IsInitialized)
                return;

            // Create view models
            m_ProductionElectricMeterIndicator = new ProductionElectricMeterIndicatorViewModel(this.Urn);

            // Update the collection
            this.Indicators.Add(m_ProductionElectricMeterIndicator);

            // The rest of initialization
            base.Initialize();
        }

        /// <summary>
        /// Shows total informations
        /// </summary>
        protected override void ShowTotalInformation()
        {
            // Get the new indicator
            var indicator = this.HistoryIndicator as EnergyConsumptionIndicatorViewModel;

            // Add the monthly consumption
            if (indicator != null)
            {
                // Create the watts hours converter
                var wattsHoursConverterInstance = new Braroren.Domovea.Modules.Equipments.Converters.DisplayWattsHoursConverter();
                // The total itself is the maximum value, so the converter chooses the unit from
                // the amount being displayed.
                wattsHoursConverterInstance.MaximumValue = indicator.Energy;

                // Nothing is shown when the history indicator is not an energy consumption
                // indicator, since the dialog is only raised inside this branch.
                string message = string.Empty;
                // A valid total is shown as the converted value followed by its unit legend; a NaN
                // total is passed once with no parameter and shown without a separate unit.
                if (!double.IsNaN(indicator.Energy))
                {
                    // Get result
                    message = string.Format("{0} {1} {2}",
                                                        Braroren.Evtarix.Localization.DevicesResources.TotalProduction,
                                                        wattsHoursConverterInstance.Convert(indicator.Energy, null, "graph", System.Globalization.CultureInfo.CurrentUICulture),
                                                        wattsHoursConverterInstance.Convert(indicator.Energy, null, "legend", System.Globalization.CultureInfo.CurrentUICulture));                    
                }
                else
                {
                    // Get result
                    message = string.Format("{0} {1}",
                                                        Braroren.Evtarix.Localization.DevicesResources.TotalProduction,
                                                         wattsHoursConverterInstance.Convert(indicator.Energy, null, null, System.Globalization.CultureInfo.CurrentUICulture));
                }

                // Show dialog
                this.DialogBoxService.ShowInformation(Braroren.Evtarix.Localization.DevicesResources.Production, message, null);
            }
        }
        #endregion
    }

    /// <summary>
    /// Represents a view model for an ElectricMeter device.
    /// </summary>
    [DeviceViewModelExport(Type = ContainerType.Device, UrnPattern = @"device.dom.*(\.32.0.353|\.32.0.354|\.32.0.355|\.32.0.356|\.31.0.89|\.32.0.52)\.1$")] // ElectricMeter
    public class ElectricMeterDeviceViewModel : ElectricalDeviceViewModel
    {
        #region Private fields
        /// <summary>
        /// Indicator view model
        /// </summary>
        private ElectricMeterIndicatorViewModel m_ElectricMeterIndicator;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ElectricMeterDeviceViewModel" /> class.
        /// </summary>
        /// <param name="historyWrapperService">An history service instance.</param>
        /// <param name="profileWrapperService">A profile wrapper service instance.</param>
        /// <param name="deviceWrapperService">A device wrapper service instance.</param>
        /// <param name="sizeService">A size service instance.</param>
        /// <param name="cachedResourceService">A cached resource service instance.</param>
        /// <param name="clockService">A clock service instance.</param>
        /// <param name="serverWrapperService">a server wrapper service instance.</param>
        /// <param name="deviceInfos">Informations of the current device.</param>
        public ElectricMeterDeviceViewModel(IHistoryWrapperService historyWrapperService, IProfileWrapperService profileWrapperService,
            IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, IClockService clockService, IServerWrapperService serverWrapperService, DeviceItem deviceInfos)
            : base(historyWrapperService, profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, clockService, serverWrapperService, deviceInfos)
        {
            // Only ElectricMeter devices are accepted; the URN pattern covers several product
            // references of this type.
            if (deviceInfos.DeviceType != DeviceType.ElectricMeter)
                throw new InvalidOperationException("Bad DeviceType for this device type");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the electric meter indicator.
        /// </summary>
        /// <value>The electric meter indicator.</value>
        public ElectricMeterIndicatorViewModel ElectricMeterIndicator
        {
            get
            {
                return m_ElectricMeterIndicator;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Initializes action and indication view models for this device.
        /// </summary>
        public override void Initialize()
        {
            // Returns early once initialized so OnIsActiveChanged keeps driving the one indicator
            // already in Indicators.
            if (this.IsInitialized)
                return;

            // Create view models
            m_ElectricMeterIndicator = new ElectricMeterIndicatorViewModel(this.Urn);

            // Update the collection
            this.Indicators.Add(m_ElectricMeterIndicator);

            // The rest of initialization
            base.Initialize();
        }

        /// <summary>
        /// Called when the activity state is changed.
        /// </summary>
        /// <param name="isActiveState">a boolean value indicating the new state.
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.</param>
        protected override void OnIsActiveChanged(bool isActiveState)
        {
            // Make the indication active
            if (m_ElectricMeterIndicator != null)
                m_ElectricMeterIndicator.IsActive = isActiveState;

            // Do the rest of job
            base.OnIsActiveChanged(isActiveState);

            // Refresh history data
            if (isActiveState && (this.ViewMode == Braroren.Domovea.Modules.Equipments.Models.Measuring.MeasureDeviceViewMode.None))
                this.SetViewMode(this.ViewMode, true);
        }
        #endregion
    }
}
