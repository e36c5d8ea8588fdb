/*
 * Supplies the converter base with a thermostat's description. The constructor passes a default
 * icon, the full device type name and BasicType.Thermostat, then fills the inherited address and
 * property tables with string values.
 */
namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	using System.Collections.Generic;

	using log4net;

	using Braroren.Open.Common.Enumerations;

	internal class ThermostatConverter : ADeviceConverter
	{
		#region Constants
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxThermostat";
		private const string DEFAULT_ICON = "L0_B_D_000_3";
		private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
		#endregion

		/// <summary>
		/// Constructor of <see cref="ThermostatConverter"/>.
		/// </summary>
		public ThermostatConverter() : base(DEFAULT_ICON, DEVICE_TYPE, BasicType.Thermostat)
		{
			// There are five address slots, covering temperature indication, HVAC mode target and
			// status, and comfort setpoint target and status. All of them start empty.
			m_KnxAddresses = new Dictionary<string, string>
			           	{
			           		{"TemperatureIndicationAddress", ""},
			                {"TargetHVACModeAddress", ""},
			                {"StatusHVACModeAddress", ""},
			                {"TargetComfortSetpointAddress", ""},
			                {"StatusSetpointAddress", ""}
			           	};
			// Temperatures default to Celsius and the device is not excluded from group
			// aggregation. DelayAfterSend is 80, stored as text.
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
