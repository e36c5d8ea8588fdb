/*
 * Supplies the converter base with a CO2 sensor's description. The constructor passes a default
 * icon, the full device type name and BasicType.CO2Sensor, then fills the inherited address and
 * property tables.
 */
namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	using System.Collections.Generic;

	using log4net;

	using Braroren.Open.Common.Enumerations;

	internal class CO2SensorConverter : ADeviceConverter
	{
		#region Constants
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxCO2Sensor";
		private const string DEFAULT_ICON = "L0_B_G_000_2";
		private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
		#endregion

		/// <summary>
		/// Constructor of <see cref="CO2SensorConverter"/>.
		/// </summary>
		public CO2SensorConverter() : base(DEFAULT_ICON, DEVICE_TYPE, BasicType.CO2Sensor)
		{
			// There is one indication address, starting empty.
			m_KnxAddresses = new Dictionary<string, string>
			           	{
			           		{"CO2IndicationAddress", ""}
			           	};
			// The only property default is the reading indication source.
			m_Properties = new Dictionary<string, string>
			               	{                                      
			               		{"DeviceReadingIndication", "BusConnection"}
			               	};
		}
	}
}
