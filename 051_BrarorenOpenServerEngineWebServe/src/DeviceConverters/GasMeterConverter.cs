/*
 * Template for gas meter devices: two address keys and six property defaults, which Convert fills
 * from the Map-X device's Addresses and Metadata.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using System;
using System.Collections.Generic;


namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	internal class GasMeterConverter : ADeviceConverter
	{
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxGasMeter";
		private const string DEFAULT_ICON = "L0_B_F_000_6";

        public GasMeterConverter()
			: base(DEFAULT_ICON, DEVICE_TYPE, BasicType.GasMeter)
		{
			// Only address values shaped like "2/0/5" are rewritten, here to "1005", since
			// (2<<11)|5 = 4101 = 0x1005; any other text is kept as sent.
			m_KnxAddresses = new Dictionary<string, string> 
				{
                    { "CountValueAddress", String.Empty },
                    { "FlowValueAddress", String.Empty }
				};
            m_Properties = new Dictionary<string, string> 
				{
                    { @"VolumeMeterDisplay", @"CountAndFlowValue" },
                    { @"WeightStep", @"1" },
                    { @"MaximumFlowValue", @"10" },
                    { @"GroupAggregationExclusion", @"False" },
                    { @"DeviceReadingIndication", @"BusConnection" },
					{ @"DelayAfterSend", @"80" } 
				};
		}
	}
}
