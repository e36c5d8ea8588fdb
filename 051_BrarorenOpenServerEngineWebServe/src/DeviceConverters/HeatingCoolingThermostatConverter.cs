/*
 * Gives the converter base the heating/cooling thermostat's default icon, full device type name
 * and basic type. The constructor then fills the inherited address and property tables, whose
 * values are all strings.
 */
namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	using System.Collections.Generic;

	using log4net;

	using Braroren.Open.Common.Enumerations;

	/// <summary>
	/// Has the five thermostat addresses plus heating/cooling mode switching and a cooling setpoint
	/// status, and maps to BasicType.HeatingCoolingThermostat.
	/// </summary>
	internal class HeatingCoolingThermostatConverter : ADeviceConverter
	{
		#region Constants
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxHeatingCoolingThermostat";
		private const string DEFAULT_ICON = "L0_B_D_000_1";
		private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
		#endregion

		/// <summary>
		/// Constructor of <see cref="HeatingCoolingThermostatConverter"/>.
		/// </summary>
		public HeatingCoolingThermostatConverter() : base(DEFAULT_ICON, DEVICE_TYPE, BasicType.HeatingCoolingThermostat)
		{
			// Address keys shared with ThermostatConverter are spelled identically, so both device
			// types use the same names for temperature, HVAC mode and comfort setpoint. Every
			// address starts empty.
			m_KnxAddresses = new Dictionary<string, string>
			           	{
			           		{"TemperatureIndicationAddress", ""},
			                {"TargetHVACModeAddress", ""},
			                {"StatusHVACModeAddress", ""},
			                {"TargetComfortSetpointAddress", ""},
			                {"StatusSetpointAddress", ""},
			                {"HeatingCoolingModeAddress", ""},
			                {"HeatingCoolingModeIndicationAddress", ""},
			                {"StatusCoolingComfortSetpointAddress", ""}
			           	};
			// The property defaults are the same as ThermostatConverter's: Celsius,
			// GroupAggregationExclusion False, bus-connection reading indication, and
			// DelayAfterSend 80 kept as text.
			m_Properties = new Dictionary<string, string>
			               	{
			               		{"TemperatureUnit", "Celsius"},
			               		{"GroupAggregationExclusion", "False"},
			               		{"DeviceReadingIndication", "BusConnection"},
			               		{"DelayAfterSend", "80"}
			               	};
		}
	}
}
