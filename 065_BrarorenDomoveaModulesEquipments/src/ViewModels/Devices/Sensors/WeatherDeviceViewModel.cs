/*
 * View model for a weather device that can report temperature, luminosity and speed. Initialize
 * builds a weather station indicator plus a history indicator and a settings indicator for each of
 * the three measure types. The two-argument SetViewMode exposes one type's pair through
 * HistoryIndicator and MeasureSettingsIndicator, then hands the mode to the base class. Measure
 * events for this device's Urn set a per-type enabled flag; these flags gate the three graphical
 * commands and feed HasActiveMeasure. Cleanup, ApplyProperties and InitMeasureConfiguration pass
 * each call on to the child indicators that exist, so they do nothing for them before Initialize.
 */
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Events.History;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Measuring;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Luminosity;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Speed;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Temperature;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Weather;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using System;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Sensors
{
	public class WeatherDeviceViewModel : MeasureDeviceViewModel
	{
		#region Properties
		/// <summary>
		/// The six indicator fields stay null until Initialize creates them, which is why every
		/// method that passes calls on to them checks each one for null first.
		/// </summary>
		private MultiTemperatureSensorIndicatorViewModel m_TemperatureSensorIndicator;

		private TemperatureSettingsIndicatorViewModel m_TemperatureSensorSettingsIndicator;

		private MultiLuminositySensorIndicatorViewModel m_LuminositySensorIndicator;

		private LuminositySettingsIndicatorViewModel m_LuminositySensorSettingsIndicator;

		private MultiSpeedSensorIndicatorViewModel m_SpeedSensorIndicator;

		private SpeedSettingsIndicatorViewModel m_SpeedSensorSettingsIndicator;

		/// <summary>
		/// These flags are set only by the measure events and start false, so each graphical
		/// command stays disabled until a measure of its type reports enabled.
		/// </summary>
		private bool m_HasTemperatureMeasure;

		private bool m_HasSpeedMeasure;

		private bool m_HasLuminosityMeasure;

		private DelegateCommand m_ShowTemperatureGraphicalDataCommand;

		private DelegateCommand m_ShowSpeedGraphicalDataCommand;

		private DelegateCommand m_ShowLuminosityGraphicalDataCommand;

		public WeatherStationIndicatorViewModel WeatherStationIndicatorViewModel { get; set; }

		/// <summary>
		/// The setter is private and returns early on an equal value, so a repeated event with the
		/// same IsEnabled raises no change notification.
		/// </summary>
		public bool HasTemperatureMeasure
		{
			get
			{
				return m_HasTemperatureMeasure;
			}
			private set
			{
				if (m_HasTemperatureMeasure == value)
				{
					return;
				}
				m_HasTemperatureMeasure = value;
				RaisePropertyChanged(() => HasTemperatureMeasure);
			}
		}

		public bool HasLuminosityMeasure
		{
			get
			{
				return m_HasLuminosityMeasure;
			}
			private set
			{
				if (m_HasLuminosityMeasure == value)
				{
					return;
				}
				m_HasLuminosityMeasure = value;
				RaisePropertyChanged(() => HasLuminosityMeasure);
			}
		}

		public bool HasSpeedMeasure
		{
			get
			{
				return m_HasSpeedMeasure;
			}
			private set
			{
				if (m_HasSpeedMeasure == value)
				{
					return;
				}
				m_HasSpeedMeasure = value;
				RaisePropertyChanged(() => HasSpeedMeasure);
			}
		}

		/// <summary>
		/// This always returns false, so bindings on it never show set-point actions for this
		/// device.
		/// </summary>
		public bool DisplaySetPointsActions
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The command is built on first read and cached. Its can-execute test is re-evaluated only
		/// when the measure handlers call RaiseCanExecuteChanged.
		/// </summary>
		public DelegateCommand ShowTemperatureGraphicalDataCommand
		{
			get
			{
				return m_ShowTemperatureGraphicalDataCommand ?? (m_ShowTemperatureGraphicalDataCommand = new DelegateCommand(delegate
				{
					SetViewMode(MeasureDeviceViewMode.Graphical, MeasureType.Temperature);
				}, () => CanShowGraphicalData(MeasureType.Temperature)));
			}
		}

		public DelegateCommand ShowSpeedGraphicalDataCommand
		{
			get
			{
				return m_ShowSpeedGraphicalDataCommand ?? (m_ShowSpeedGraphicalDataCommand = new DelegateCommand(delegate
				{
					SetViewMode(MeasureDeviceViewMode.Graphical, MeasureType.Speed);
				}, () => CanShowGraphicalData(MeasureType.Speed)));
			}
		}

		public DelegateCommand ShowLuminosityGraphicalDataCommand
		{
			get
			{
				return m_ShowLuminosityGraphicalDataCommand ?? (m_ShowLuminosityGraphicalDataCommand = new DelegateCommand(delegate
				{
					SetViewMode(MeasureDeviceViewMode.Graphical, MeasureType.Luminosity);
				}, () => CanShowGraphicalData(MeasureType.Luminosity)));
			}
		}
		#endregion

		#region Ctor

		/// <summary>
		/// The constructor only passes the services and device data to the base class with
		/// ContainerType.WeatherDevice and MeasureType.Temperature; Initialize builds the
		/// indicators.
		/// </summary>
		public WeatherDeviceViewModel(IHistoryWrapperService historyWrapperService, IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, IClockService clockService, IServerWrapperService serverWrapperService, DeviceItem deviceInfos)
			: base(historyWrapperService, profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, clockService, serverWrapperService, deviceInfos, ContainerType.WeatherDevice, MeasureType.Temperature)
		{
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Each child indicator that was created is cleaned up before the base class.
		/// </summary>
		public override void Cleanup()
		{
			if (m_TemperatureSensorIndicator != null)
			{
				m_TemperatureSensorIndicator.Cleanup();
			}
			if (m_TemperatureSensorSettingsIndicator != null)
			{
				m_TemperatureSensorSettingsIndicator.Cleanup();
			}
			if (m_LuminositySensorIndicator != null)
			{
				m_LuminositySensorIndicator.Cleanup();
			}
			if (m_LuminositySensorSettingsIndicator != null)
			{
				m_LuminositySensorSettingsIndicator.Cleanup();
			}
			if (m_SpeedSensorIndicator != null)
			{
				m_SpeedSensorIndicator.Cleanup();
			}
			if (m_SpeedSensorSettingsIndicator != null)
			{
				m_SpeedSensorSettingsIndicator.Cleanup();
			}
			base.Cleanup();
		}

		/// <summary>
		/// Any type other than the three listed gives false. For example, Speed while
		/// HasSpeedMeasure is false gives false, so the speed command stays disabled.
		/// </summary>
		private bool CanShowGraphicalData(MeasureType measureType)
		{
			bool result = false;
			switch (measureType)
			{
			case MeasureType.Speed:
				result = HasSpeedMeasure;
				break;
			case MeasureType.Temperature:
				result = HasTemperatureMeasure;
				break;
			case MeasureType.Luminosity:
				result = HasLuminosityMeasure;
				break;
			}
			return result;
		}

		/// <summary>
		/// This private overload picks the indicator pair for one measure type before the mode is
		/// applied. A type that is not listed leaves HistoryIndicator and MeasureSettingsIndicator
		/// as they were. For example, Luminosity exposes the luminosity history and settings
		/// indicators.
		/// </summary>
		private void SetViewMode(MeasureDeviceViewMode measureDeviceViewMode, MeasureType measureType)
		{
			switch (measureType)
			{
			case MeasureType.Temperature:
				HistoryIndicator = m_TemperatureSensorIndicator;
				MeasureSettingsIndicator = m_TemperatureSensorSettingsIndicator;
				break;
			case MeasureType.Luminosity:
				HistoryIndicator = m_LuminositySensorIndicator;
				MeasureSettingsIndicator = m_LuminositySensorSettingsIndicator;
				break;
			case MeasureType.Speed:
				HistoryIndicator = m_SpeedSensorIndicator;
				MeasureSettingsIndicator = m_SpeedSensorSettingsIndicator;
				break;
			}
			// The explicit base call reaches the inherited one-argument overload, not this private
			// two-argument method.
			base.SetViewMode(measureDeviceViewMode);
		}

		/// <summary>
		/// The method returns at once when IsInitialized is already true. This stops a second call
		/// from adding a second station indicator or replacing the child indicators.
		/// </summary>
		public override void Initialize()
		{
			if (IsInitialized)
			{
				return;
			}
			WeatherStationIndicatorViewModel = new WeatherStationIndicatorViewModel(Urn);
			// Only the station indicator goes into Indicators. The per-measure indicators are
			// reached only through HistoryIndicator and MeasureSettingsIndicator.
			Indicators.Add(WeatherStationIndicatorViewModel);
			m_LuminositySensorIndicator = new MultiLuminositySensorIndicatorViewModel(Urn, Infos.Name, HistoryWrapper, ServerWrapper, ClockService, DeviceService);
			m_LuminositySensorSettingsIndicator = new LuminositySettingsIndicatorViewModel(Urn, HistoryWrapper, DeviceService);
			m_SpeedSensorIndicator = new MultiSpeedSensorIndicatorViewModel(Urn, Infos.Name, HistoryWrapper, ServerWrapper, ClockService, DeviceService);
			m_SpeedSensorSettingsIndicator = new SpeedSettingsIndicatorViewModel(Urn, HistoryWrapper, DeviceService);
			m_TemperatureSensorIndicator = new MultiTemperatureSensorIndicatorViewModel(Infos.Urn, Infos.Name, HistoryWrapper, ServerWrapper, ClockService, DeviceService);
			m_TemperatureSensorSettingsIndicator = new TemperatureSettingsIndicatorViewModel(Infos.Urn, HistoryWrapper, DeviceService);
			// This single-argument call reaches the base overload and applies the current ViewMode
			// after every child indicator exists. base.Initialize runs last.
			SetViewMode(ViewMode);
			base.Initialize();
		}

		/// <summary>
		/// The base method is not called here. Each settings indicator that exists reloads its own
		/// configuration. OnMeasuresInvalidatedEvent also reaches this method.
		/// </summary>
		public override void InitMeasureConfiguration()
		{
			if (m_LuminositySensorSettingsIndicator != null)
			{
				m_LuminositySensorSettingsIndicator.InitMeasureConfiguration();
			}
			if (m_SpeedSensorSettingsIndicator != null)
			{
				m_SpeedSensorSettingsIndicator.InitMeasureConfiguration();
			}
			if (m_TemperatureSensorSettingsIndicator != null)
			{
				m_TemperatureSensorSettingsIndicator.InitMeasureConfiguration();
			}
		}

		public override void ApplyProperties(DeviceProperties properties)
		{
			// Properties are skipped unless both the device id and the device type match. The type
			// is compared as the int value of Infos.DeviceType.
			if (properties.DeviceId != Id || properties.DeviceType != (int)Infos.DeviceType)
			{
				return;
			}
			if (m_LuminositySensorIndicator != null)
			{
				m_LuminositySensorIndicator.ApplyProperties(properties);
			}
			if (m_LuminositySensorSettingsIndicator != null)
			{
				m_LuminositySensorSettingsIndicator.ApplyProperties(properties);
			}
			if (m_SpeedSensorIndicator != null)
			{
				m_SpeedSensorIndicator.ApplyProperties(properties);
			}
			if (m_SpeedSensorSettingsIndicator != null)
			{
				m_SpeedSensorSettingsIndicator.ApplyProperties(properties);
			}
			if (m_TemperatureSensorIndicator != null)
			{
				m_TemperatureSensorIndicator.ApplyProperties(properties);
			}
			if (m_TemperatureSensorSettingsIndicator != null)
			{
				m_TemperatureSensorSettingsIndicator.ApplyProperties(properties);
			}
			base.ApplyProperties(properties);
		}

		/// <summary>
		/// Of the child indicators, only the temperature history indicator is given the new
		/// IsActive state.
		/// </summary>
		protected override void OnIsActiveChanged(bool isActiveState)
		{
			if (m_TemperatureSensorIndicator != null)
			{
				m_TemperatureSensorIndicator.IsActive = isActiveState;
			}
			base.OnIsActiveChanged(isActiveState);
		}

		protected override void OnMeasureInitializedEvent(Measure measure)
		{
			// Measures from other devices are ignored. A measure of any other type on this device
			// changes no flag, but it still recomputes HasActiveMeasure and requeries the
			// commands.
			if (measure.DeviceUrn != Urn)
			{
				return;
			}
			switch (measure.Type)
			{
			case MeasureType.Speed:
				HasSpeedMeasure = measure.IsEnabled;
				break;
			case MeasureType.Temperature:
				HasTemperatureMeasure = measure.IsEnabled;
				break;
			case MeasureType.Luminosity:
				HasLuminosityMeasure = measure.IsEnabled;
				break;
			}
			// HasActiveMeasure is recomputed from the three flags, here and in
			// OnMeasureChangedEvent, so it matches them after a later disable or enable.
			HasActiveMeasure = (HasSpeedMeasure || HasTemperatureMeasure || HasLuminosityMeasure);
			// Bound controls ask CanShowGraphicalData again only after these calls. Without them,
			// buttons would keep their old enabled state after a flag changed.
			ShowLuminosityGraphicalDataCommand.RaiseCanExecuteChanged();
			ShowSpeedGraphicalDataCommand.RaiseCanExecuteChanged();
			ShowTemperatureGraphicalDataCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Same flag update as on initialization, and HasActiveMeasure is recomputed here too.
		/// </summary>
		protected override void OnMeasureChangedEvent(Measure measure)
		{
			if (measure.DeviceUrn != Urn)
			{
				return;
			}
			switch (measure.Type)
			{
			case MeasureType.Speed:
				HasSpeedMeasure = measure.IsEnabled;
				break;
			case MeasureType.Temperature:
				HasTemperatureMeasure = measure.IsEnabled;
				break;
			case MeasureType.Luminosity:
				HasLuminosityMeasure = measure.IsEnabled;
				break;
			}
			HasActiveMeasure = (HasSpeedMeasure || HasTemperatureMeasure || HasLuminosityMeasure);
			ShowLuminosityGraphicalDataCommand.RaiseCanExecuteChanged();
			ShowSpeedGraphicalDataCommand.RaiseCanExecuteChanged();
			ShowTemperatureGraphicalDataCommand.RaiseCanExecuteChanged();
		}

		protected override void OnMeasuresInvalidatedEvent(MeasuresInvalidatedPayload obj)
		{
			// The payload is not used: any invalidation reloads all three settings configurations.
			InitMeasureConfiguration();
		}

		#endregion
	}
}
