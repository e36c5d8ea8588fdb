/*
 * Supplies the converter base with a binary sensor's description. The constructor gives the base a
 * default icon, the full device type name and BasicType.BinarySensor, then fills the inherited
 * address and property tables.
 */
namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	using System.Collections.Generic;

	using log4net;

	using Braroren.Open.Common.Enumerations;

	internal class BinarySensorConverter : ADeviceConverter
	{
		#region Constants
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxBinarySensor";
		private const string DEFAULT_ICON = "L0_B_G_000_1";
		private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
		#endregion

		/// <summary>
		/// Constructor of <see cref="BinarySensorConverter"/>.
		/// </summary>
		public BinarySensorConverter() : base(DEFAULT_ICON, DEVICE_TYPE, BasicType.BinarySensor)
		{
			// There is a single input address, starting empty.
			m_KnxAddresses = new Dictionary<string, string>
			           	{
			           		{"BinarySensorAddress", ""},
			           	};
			// These are defaults for the sensor behaviour, the ON and OFF label keys and the
			// reading indication source.
			m_Properties = new Dictionary<string, string>
			               	{
			               		{"SensorBehavior", "Normal"},
								{"CustomLabelON", "BICustomLabelOn"},
								{"CustomLabelOFF", "BICustomLabelOff"},
			               		{"DeviceReadingIndication", "BusConnection"}
			               	};
		}
	}
}
