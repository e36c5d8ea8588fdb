/*
 * Template for ECS mode selector devices, used by ADeviceConverter.Convert: four address keys and
 * two property defaults. They are copied for each device, so separate conversions never share
 * dictionaries.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using System;
using System.Collections.Generic;


namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	internal class EcsModeSelectorConverter : ADeviceConverter
	{
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxECSModeSelector";
		private const string DEFAULT_ICON = "L0_B_D_0002";

        public EcsModeSelectorConverter()
			: base(DEFAULT_ICON, DEVICE_TYPE, BasicType.ECSModeSelector)
		{
			// Both dictionaries must be assigned here, because Convert copies them with the
			// Dictionary copy constructor, which throws on null.
			m_KnxAddresses = new Dictionary<string, string> 
				{
                    { "PriorityAddress", String.Empty },
                    { "TargetAddress", String.Empty },
                    { "StatusAddress", String.Empty },
					{ "ECSSystemStateAddress", String.Empty }
				};
			m_Properties = new Dictionary<string, string> 
				{
                    { @"DeviceReadingIndication", @"BusConnection" },
					{ @"DelayAfterSend", @"80" } 
				};
		}
	}
}
