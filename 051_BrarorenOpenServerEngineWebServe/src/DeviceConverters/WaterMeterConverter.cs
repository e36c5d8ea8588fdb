/*
 * Template for water meters: two address keys and seven property defaults.
 * ADeviceConverter.Convert fills them for each device from matching Map-X keys.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using System;
using System.Collections.Generic;


namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	internal class WaterMeterConverter : ADeviceConverter
	{
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxWaterMeter";
		private const string DEFAULT_ICON = "L0_B_F_000_7";

        public WaterMeterConverter()
			: base(DEFAULT_ICON, DEVICE_TYPE, BasicType.WaterMeter)
		{
			m_KnxAddresses = new Dictionary<string, string> 
				{
                    { "CountValueAddress", String.Empty },
                    { "FlowValueAddress", String.Empty }
				};
            // These are the same keys as in GasMeterConverter except AlertThresholdLeakage, which
            // exists only here. An AlertThresholdLeakage metadata value is therefore kept for
            // water meters and dropped for gas meters.
            m_Properties = new Dictionary<string, string> 
				{
                    { @"VolumeMeterDisplay", @"CountAndFlowValue" },
                    { @"WeightStep", @"1" },
                    { @"MaximumFlowValue", @"10" },
                    { @"AlertThresholdLeakage", @"AlertNotUsed" },
                    { @"GroupAggregationExclusion", @"False" },
                    { @"DeviceReadingIndication", @"BusConnection" },
					{ @"DelayAfterSend", @"80" } 
				};
		}
	}
}
