/*
 * Template for dead man button devices: two address keys and three property defaults.
 * ADeviceConverter.Convert copies these for each device and overwrites them with Map-X values that
 * have the same key.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using System;
using System.Collections.Generic;


namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	internal class DeadManButtonConverter : ADeviceConverter
	{
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxDeadManButton";
		private const string DEFAULT_ICON = "L0_B_J_000_2";

        public DeadManButtonConverter()
			: base(DEFAULT_ICON, DEVICE_TYPE, BasicType.DeadManButton)
		{
			m_KnxAddresses = new Dictionary<string, string> 
				{
                    { "UpDownAddress", String.Empty },
					{ "StopAddress", String.Empty }
				};
            // FillDictionary only overwrites keys that already exist and compares them
            // case-sensitively, so metadata such as "delayaftersend" is dropped; DelayAfterSend
            // stays "80" unless Map-X sends that exact key.
            m_Properties = new Dictionary<string, string> 
				{
                    { @"CustomButtonLabelUP", @"DMCustomButtonLabelON" },
                    { @"CustomButtonLabelDOWN", @"DMCustomButtonLabelOFF" },
					{ @"DelayAfterSend", @"80" } 
				};
		}
	}
}
