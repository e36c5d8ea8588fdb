/*
 * Template for priority devices: one address key and four property defaults.
 * ADeviceConverter.Convert copies them and fills them from matching Map-X values.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using System;
using System.Collections.Generic;


namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	internal class PriorityConverter : ADeviceConverter
	{
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxPriority";
		private const string DEFAULT_ICON = "L0_B_I_000_2";

        public PriorityConverter()
			: base(DEFAULT_ICON, DEVICE_TYPE, BasicType.Priority)
		{
			m_KnxAddresses = new Dictionary<string, string> 
				{
                    { "PriorityAddress", String.Empty }
				};
            // Unlike most converters here, this one has no DeviceReadingIndication default, so a
            // Map-X value for that key is dropped from the output.
            m_Properties = new Dictionary<string, string> 
				{

                    { @"CustomLabelBeginPriority", @"PCustomLabelBeginPriority" },
                    { @"CustomLabelEndPriority", @"PCustomLabelEndPriority" },
                    { @"PriorityMode", @"PRIORITYON" },
					{ @"DelayAfterSend", @"80" } 
				};
		}
	}
}
