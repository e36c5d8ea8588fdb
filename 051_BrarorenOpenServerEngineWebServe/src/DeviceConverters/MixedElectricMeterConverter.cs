/*
 * Template for mixed electric meters: four address keys and seven property defaults.
 * ADeviceConverter.Convert copies them for each device and overwrites only the entries for which
 * the Map-X device supplies the same key.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using System;
using System.Collections.Generic;


namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	internal class MixedElectricMeterConverter : ADeviceConverter
	{
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxMixedElectricMeter";
		private const string DEFAULT_ICON = "L0_B_F_000_5";

        public MixedElectricMeterConverter()
			: base(DEFAULT_ICON, DEVICE_TYPE, BasicType.MixedElectricMeter)
		{
			// A null address value from Map-X is kept as null rather than converted, and it
			// replaces the empty default. "4/7/255" becomes "27FF", since (4<<11)|(7<<8)|255 =
			// 10239.
			m_KnxAddresses = new Dictionary<string, string> 
				{
                    { "ElectricalPowerAddress", String.Empty },
                    { "ElectricalEnergyAddress", String.Empty },
                    { "ElectricalTariffAddress", String.Empty },
					{ "DynamicBoostAddress", String.Empty }
				};
            m_Properties = new Dictionary<string, string> 
				{
                    { @"MaximumPowerValue", @"10000" },
                    { @"MaximumDevisePerDayValue", @"100" },
                    { @"WeightStep", @"1" },
                    { @"ElectricMeterDisplay", @"PowerAndEnergy" },
                    { @"GroupAggregationExclusion", @"False" },
                    { @"DeviceReadingIndication", @"BusConnection" },
					{ @"DelayAfterSend", @"80" } 
				};
		}
	}
}
