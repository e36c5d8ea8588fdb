/*
 * Template for WeatherComfort531 devices, defaulting to four fronts: twelve address keys and seven
 * property defaults. ADeviceConverter.Convert copies these for each device and fills them from
 * Map-X values with the same keys.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using System;
using System.Collections.Generic;


namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	internal class WeatherComfort531Converter : ADeviceConverter
	{
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxWeatherComfort531";
		private const string DEFAULT_ICON = "L0_B_C_000_4";

        public WeatherComfort531Converter()
			: base(DEFAULT_ICON, DEVICE_TYPE, BasicType.WeatherComfort531)
		{
			// Shares the eight SunTracking keys with WeatherComfortConverter. In place of that
			// converter's weather protection keys, it adds presence, heat protection and heat
			// recovery keys.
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
                    { "PresenceAbsenceTargetAddress", String.Empty },
					{ "PresenceAbsenceStatusAddress", String.Empty },
					{ "HeatProtectionStatusAddress", String.Empty },
					{ "HeatRecoveryStatusAddress", String.Empty }
				};
            // NumberOfFronts defaults to "4", and each FrontNameN default is a fixed placeholder
            // text. Each is overwritten only by a metadata key spelled exactly the same.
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
