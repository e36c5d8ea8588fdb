/*
 * Supplies the converter base with a weather station's description. The constructor passes a
 * default icon, the full device type name and BasicType.WeatherStation, then fills the inherited
 * address and property tables.
 */
namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	using System.Collections.Generic;

	using log4net;

	using Braroren.Open.Common.Enumerations;

	internal class WeatherStationConverter : ADeviceConverter
	{
		#region Constants
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxWeatherStation";
		private const string DEFAULT_ICON = "L0_B_G_000_6";
		private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
		#endregion

		/// <summary>
		/// Constructor of <see cref="WeatherStationConverter"/>.
		/// </summary>
		public WeatherStationConverter() : base(DEFAULT_ICON, DEVICE_TYPE, BasicType.WeatherStation)
		{
			// There are seven indication addresses, all starting empty. The rain input reuses the
			// BinarySensorAddress key.
			m_KnxAddresses = new Dictionary<string, string>
			           	{
			           		{"LuminosityIndicationAddress", ""},
			                {"BinarySensorAddress", ""},
			                {"TemperatureIndicationAddress", ""},
			                {"WindSpeedIndicationAddress", ""},
			                {"WindAlarmIndicationAddress", ""},
			                {"FrostAlarmIndicationAddress", ""},
			                {"DayNightIndicationAddress", ""}
			           	};
			// Units default to Celsius and Kmh. The wind alarm, frost alarm and day/night modes
			// all start as the text False.
			m_Properties = new Dictionary<string, string>
			               	{
								{"TemperatureUnit", "Celsius"},
								{"SpeedUnit", "Kmh"},
								{"WindAlarmMode", "False"},
								{"FrostAlarmMode", "False"},
								{"DayNightMode", "False"},
			               		{"DeviceReadingIndication", "BusConnection"}
			               	};
		}
	}
}
