/*
 * Supplies the converter base with a humidity sensor's description. The constructor passes a
 * default icon, the full device type name and BasicType.HumiditySensor, then fills the inherited
 * address and property tables.
 */
namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	using System.Collections.Generic;

	using log4net;

	using Braroren.Open.Common.Enumerations;

	internal class HumiditySensorConverter : ADeviceConverter
	{
		#region Constants
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxHumiditySensor";
		private const string DEFAULT_ICON = "L0_B_G_000_3";
		private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
		#endregion

		/// <summary>
		/// Constructor of <see cref="HumiditySensorConverter"/>.
		/// </summary>
		public HumiditySensorConverter() : base(DEFAULT_ICON, DEVICE_TYPE, BasicType.HumiditySensor)
		{
			// There is one indication address, starting empty.
			m_KnxAddresses = new Dictionary<string, string>
			           	{
			           		{"HumidityIndicationAddress", ""}
			           	};
			// The only property default is the reading indication source.
			m_Properties = new Dictionary<string, string>
			               	{
			               		{"DeviceReadingIndication", "BusConnection"}
			               	};
		}
	}
}
