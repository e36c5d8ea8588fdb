/*
 * Supplies the converter base with a luminosity sensor's description. The constructor passes a
 * default icon, the full device type name and BasicType.LuminositySensor, then fills the inherited
 * address and property tables.
 */
namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	using System.Collections.Generic;

	using log4net;

	using Braroren.Open.Common.Enumerations;

	internal class LuminositySensorConverter : ADeviceConverter
	{
		#region Constants
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxLuminositySensor";
		private const string DEFAULT_ICON = "L0_B_G_000_4";
		private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
		#endregion

		/// <summary>
		/// Constructor of <see cref="LuminositySensorConverter"/>.
		/// </summary>
		public LuminositySensorConverter() : base(DEFAULT_ICON, DEVICE_TYPE, BasicType.LuminositySensor)
		{
			// There is one indication address, starting empty.
			m_KnxAddresses = new Dictionary<string, string>
			           	{
			           		{"LuminosityIndicationAddress", ""}
			           	};
			// The only property default is the reading indication source.
			m_Properties = new Dictionary<string, string>
			               	{
			               		{"DeviceReadingIndication", "BusConnection"}
			               	};
		}
	}
}
