/*
 * Template for global mode selectors covering nine zones. ADeviceConverter.Convert copies the
 * address and property tables below and overwrites the entries whose keys match the Map-X device's
 * Addresses and Metadata. It then writes them into the Configuration XML.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using System;
using System.Collections.Generic;


namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	internal class GlobalModeSelectorConverter : ADeviceConverter
	{
		/// <summary>
		/// Convert hands this type name to each DeviceBO it creates, together with DEFAULT_ICON and
		/// FieldBusType.Knx.
		/// </summary>
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxGlobalModeSelector";
		private const string DEFAULT_ICON = "L0_B_D_000_4";

        /// <summary>
        /// BasicType.GlobalModeSelector is what the base class's ConverterBasicType property
        /// returns.
        /// </summary>
        public GlobalModeSelectorConverter()
			: base(DEFAULT_ICON, DEVICE_TYPE, BasicType.GlobalModeSelector)
		{
			// Three general address keys plus three per zone (HvacMode, ZoneState and
			// TemperatureIndication, suffixed Z1 to Z9) give 30 entries. A zone address that Map-X
			// leaves out keeps String.Empty and is still written with an empty Value element.
			m_KnxAddresses = new Dictionary<string, string> 
				{
                    { "TargetAddress", String.Empty },
                    { "PowerCutAddress", String.Empty },
                    { "SystemStateAddress", String.Empty },
                    { "HvacModeZ1", String.Empty },
                    { "ZoneStateZ1", String.Empty },
                    { "TemperatureIndicationZ1", String.Empty },
                    { "HvacModeZ2", String.Empty },
                    { "ZoneStateZ2", String.Empty },
                    { "TemperatureIndicationZ2", String.Empty },
                    { "HvacModeZ3", String.Empty },
                    { "ZoneStateZ3", String.Empty },
                    { "TemperatureIndicationZ3", String.Empty },
                    { "HvacModeZ4", String.Empty },
                    { "ZoneStateZ4", String.Empty },
                    { "TemperatureIndicationZ4", String.Empty },
                    { "HvacModeZ5", String.Empty },
                    { "ZoneStateZ5", String.Empty },
                    { "TemperatureIndicationZ5", String.Empty },
                    { "HvacModeZ6", String.Empty },
                    { "ZoneStateZ6", String.Empty },
                    { "TemperatureIndicationZ6", String.Empty },
                    { "HvacModeZ7", String.Empty },
                    { "ZoneStateZ7", String.Empty },
                    { "TemperatureIndicationZ7", String.Empty },
                    { "HvacModeZ8", String.Empty },
                    { "ZoneStateZ8", String.Empty },
                    { "TemperatureIndicationZ8", String.Empty },
                    { "HvacModeZ9", String.Empty },
                    { "ZoneStateZ9", String.Empty },
                    { "TemperatureIndicationZ9", String.Empty }
				};
            // Each zone Zn has a NAMEZn defaulting to empty and a StateZn defaulting to "False".
            // The names use an uppercase NAME prefix, so Map-X metadata must match that casing to
            // replace them. Metadata values are copied verbatim, because the a/b/c to hex rewrite
            // applies only to addresses.
            m_Properties = new Dictionary<string, string> 
				{
                    { @"NAMEZ1", String.Empty },
                    { @"StateZ1", @"False" },
                    { @"NAMEZ2", String.Empty },
                    { @"StateZ2", @"False" },
                    { @"NAMEZ3", String.Empty },
                    { @"StateZ3", @"False" },
                    { @"NAMEZ4", String.Empty },
                    { @"StateZ4", @"False" },
                    { @"NAMEZ5", String.Empty },
                    { @"StateZ5", @"False" },
                    { @"NAMEZ6", String.Empty },
                    { @"StateZ6", @"False" },
                    { @"NAMEZ7", String.Empty },
                    { @"StateZ7", @"False" },
                    { @"NAMEZ8", String.Empty },
                    { @"StateZ8", @"False" },
                    { @"NAMEZ9", String.Empty },
                    { @"StateZ9", @"False" },
                    { @"DeviceReadingIndication", @"BusConnection" },
                    { @"DelayAfterSend", @"80" },
					{ @"TemperatureUnit", @"Celsius" } 
				};
		}
    }
}
