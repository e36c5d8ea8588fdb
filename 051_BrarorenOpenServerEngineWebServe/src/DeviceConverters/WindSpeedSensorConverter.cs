/*
 * Supplies the converter base with a wind speed sensor's description. The constructor passes a
 * default icon, the full device type name and BasicType.WindSpeedSensor, then fills the inherited
 * address and property tables.
 */
namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	using System.Collections.Generic;

	using log4net;

	using Braroren.Open.Common.Enumerations;

	internal class WindSpeedSensorConverter : ADeviceConverter
	{
		#region Constants
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxWindSpeedSensor";
		private const string DEFAULT_ICON = "L0_B_G_000_7";
		private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
		#endregion

		/// <summary>
		/// Constructor of <see cref="WindSpeedSensorConverter"/>.
		/// </summary>
		public WindSpeedSensorConverter() : base(DEFAULT_ICON, DEVICE_TYPE, BasicType.WindSpeedSensor)
		{
			// There is one indication address, starting empty.
			m_KnxAddresses = new Dictionary<string, string>
			           	{
			           		{"WindSpeedIndicationAddress", ""}
			           	};
			// Speed defaults to Kmh, and the reading indication source is the bus connection.
			m_Properties = new Dictionary<string, string>
			               	{
								{"SpeedUnit", "Kmh"},
			               		{"DeviceReadingIndication", "BusConnection"}
			               	};
		}
	}
}
