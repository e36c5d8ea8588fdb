/*
 * Template for mixed thermostats: sixteen address keys and eleven property defaults.
 * ADeviceConverter.Convert copies these for each device and fills them from matching Map-X
 * Addresses and Metadata entries.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using System;
using System.Collections.Generic;


namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	internal class MixedThermostatConverter : ADeviceConverter
	{
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxMixedThermostat";
		private const string DEFAULT_ICON = "L0_B_D_000_5";

        /// <summary>
        /// The base constructor records the icon, the type name and BasicType.MixedThermostat
        /// before this body sets the two templates that Convert copies.
        /// </summary>
        public MixedThermostatConverter()
			: base(DEFAULT_ICON, DEVICE_TYPE, BasicType.MixedThermostat)
		{
			// These keys differ from those of MixedAtcThermostatConverter; StatusSetpointAddress
			// and PresetSetpointShiftingAddress exist only here. A Map-X address sent under the
			// other converter's key is therefore dropped.
			m_KnxAddresses = new Dictionary<string, string> 
				{
                    { "TargetHVACModeAddress", String.Empty },
                    { "StatusHVACModeAddress", String.Empty },
                    { "TargetComfortSetpointAddress", String.Empty },
                    { "StatusSetpointAddress", String.Empty },
                    { "TemperatureIndicationAddress", String.Empty },
                    { "HeatingCoolingModeAddress", String.Empty },
                    { "HeatingCoolingModeIndicationAddress", String.Empty },
                    { "StatusCoolingComfortSetpointAddress", String.Empty },
                    { "ComfortModeAddress", String.Empty },
                    { "StandByModeAddress", String.Empty },
                    { "EconomyModeAddress", String.Empty },
                    { "BuildingProtectionModeAddress", String.Empty },
                    { "HeatingIndicationAddress", String.Empty },
                    { "CoolingIndicationAddress", String.Empty },
                    { "CurrentSetpointShiftingAddress", String.Empty },
                    { "PresetSetpointShiftingAddress", String.Empty }
				};
            // Of the two thermostat converters, only this one has SetPointMode (default "Normal").
            // All defaults are plain strings, so a Map-X value such as "Comfort" replaces them
            // without any check here.
            m_Properties = new Dictionary<string, string> 
				{
                    { @"ThermostatType", @"Heating" },
                    { @"EncodingHVACMode", @"OneByte" },
                    { @"StateIndication", @"NormalBraroren" },
                    { @"SetPointMode", @"Normal" },
                    { @"Indication", @"False" },
                    { @"SetpointTemperature", @"21" },
                    { @"ShiftingRange", @"Range3" },
                    { @"TemperatureUnit", @"Celsius" },
                    { @"GroupAggregationExclusion", @"False" },
                    { @"DeviceReadingIndication", @"BusConnection" },
					{ @"DelayAfterSend", @"80" } 
				};
		}
	}
}
