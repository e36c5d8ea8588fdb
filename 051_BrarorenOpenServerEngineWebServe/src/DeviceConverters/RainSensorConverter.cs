/*
 * Supplies the converter base with a rain sensor's description. The constructor passes a default
 * icon, the full device type name and BasicType.RainSensor, then fills the inherited address and
 * property tables.
 */
namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	using System.Collections.Generic;

	using log4net;

	using Braroren.Open.Common.Enumerations;

	internal class RainSensorConverter : ADeviceConverter
	{
		#region Constants
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxRainSensor";
		private const string DEFAULT_ICON = "L0_B_G_000_5";
		private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
		#endregion

		/// <summary>
		/// Constructor of <see cref="RainSensorConverter"/>.
		/// </summary>
		public RainSensorConverter() : base(DEFAULT_ICON, DEVICE_TYPE, BasicType.RainSensor)
		{
			// Reuses the BinarySensorAddress key that the binary sensor and weather station
			// converters also use. It starts empty.
			m_KnxAddresses = new Dictionary<string, string>
			           	{
			           		{"BinarySensorAddress", ""}
			           	};
			// The only property default is the reading indication source.
			m_Properties = new Dictionary<string, string>
			               	{
			               		{"DeviceReadingIndication", "BusConnection"}
			               	};
		}
	}
}
