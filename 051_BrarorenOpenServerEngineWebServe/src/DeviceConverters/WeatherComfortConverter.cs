/*
 * Template for weather comfort devices: eleven address keys and seven property defaults.
 * ADeviceConverter.Convert copies them for each device and replaces entries wherever the Map-X
 * Addresses or Metadata hold the same key.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using System;
using System.Collections.Generic;


namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	internal class WeatherComfortConverter : ADeviceConverter
	{
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxWeatherComfort";
		/// <summary>
		/// This is the same icon name that WeatherComfort531Converter uses, so both device kinds
		/// get the same default icon.
		/// </summary>
		private const string DEFAULT_ICON = "L0_B_C_000_4";

        public WeatherComfortConverter()
			: base(DEFAULT_ICON, DEVICE_TYPE, BasicType.WeatherComfort)
		{
			// Three WeatherProtection keys take the place of WeatherComfort531's presence and heat
			// keys. An address like "1/0/4" is stored as "0804", since (1<<11)|4 = 2052.
			m_KnxAddresses = new Dictionary<string, string> 
				{
                    { "SunTrackingFront1TargetAddress", String.Empty },
                    { "SunTrackingFront2TargetAddress", String.Empty },
                    { "SunTrackingFront3TargetAddress", String.Empty },
                    { "SunTrackingFront4TargetAddress", String.Empty },
                    { "SunTrackingFront1StatusAddress", String.Empty },
                    { "SunTrackingFront2StatusAddress", String.Empty },
                    { "SunTrackingFront3StatusAddress", String.Empty },
                    { "SunTrackingFront4StatusAddress", String.Empty },
                    { "WeatherProtectionActivationTargetAddress", String.Empty },
                    { "WeatherProtectionActivationStatusAddress", String.Empty },
					{ "WeatherProtectionRunningStatusAddress", String.Empty }
				};
            // The property defaults match WeatherComfort531Converter key for key.
            m_Properties = new Dictionary<string, string> 
				{
                    { @"NumberOfFronts", @"4" },
                    { @"FrontName1", @"CLFrontName1" },
                    { @"FrontName2", @"CLFrontName2" },
                    { @"FrontName3", @"CLFrontName3" },
                    { @"FrontName4", @"CLFrontName4" },
					{ @"DeviceReadingIndication", @"BusConnection" },
					{ @"DelayAfterSend", @"80" } 
				};
		}
	}
}
