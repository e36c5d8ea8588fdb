/*
 * Template for alarm sensor devices. ADeviceConverter.Convert copies the single address key and
 * the three property defaults below, then overwrites the entries whose keys match the Map-X
 * device's values.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	internal class AlarmSensorConverter : ADeviceConverter
	{
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxAlarmSensor";
		private const string DEFAULT_ICON = "L0_B_A_000_2";
		
		public AlarmSensorConverter()
			: base(DEFAULT_ICON, DEVICE_TYPE, BasicType.AlarmSensor)
		{
            // A Map-X address of "0/0/1" is stored as "0001"; if Map-X sends no value, the key
            // stays empty.
            m_KnxAddresses = new Dictionary<string, string> 
				{
                    { "BinarySensorAddress", String.Empty },
				};
            
            m_Properties = new Dictionary<string, string> 
				{
                    { @"CustomLabelON", @"ASCustomLabelOn" },
                    { @"CustomLabelOFF", @"ASCustomLabelOff" },
					{ @"DeviceReadingIndication", @"BusConnection" }
				};
		}
	}
}
