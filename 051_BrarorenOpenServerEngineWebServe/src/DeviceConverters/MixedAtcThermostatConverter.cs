/*
 * Template for mixed ATC thermostats. For each device, ADeviceConverter.Convert copies the 39
 * address keys and 12 property defaults below and replaces those whose keys appear in the Map-X
 * Addresses and Metadata. It writes both sets into a Configuration XML with a FieldBusAddresses
 * section and a DeviceParameters section.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using System;
using System.Collections.Generic;


namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	internal class MixedAtcThermostatConverter : ADeviceConverter
	{
		/// <summary>
		/// Convert passes this into each DeviceBO as its device type name, alongside
		/// FieldBusType.Knx.
		/// </summary>
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxMixedAtcThermostat";
		/// <summary>
		/// DEFAULT_ICON becomes the icon of every DeviceBO this converter builds.
		/// </summary>
		private const string DEFAULT_ICON = "L0_B_D_000_7";

        /// <summary>
        /// Unlike MixedThermostatConverter, this property set has ThermostatFeature and
        /// SetPointTemperatureType but no SetPointMode.
        /// </summary>
        public MixedAtcThermostatConverter()
			: base(DEFAULT_ICON, DEVICE_TYPE, BasicType.MixedAtcThermostat)
		{
			// Map-X addresses are accepted only under these exact keys, case included; any other
			// key is dropped. A key that Map-X omits stays String.Empty but still produces a
			// Parameter element. For example, a TemperatureIndicationAddress of "1/1/0" is stored
			// as "0900", since (1<<11)|(1<<8) = 2304 = 0x900.
			m_KnxAddresses = new Dictionary<string, string> 
				{
                    { "HeatingCoolingModeAddress", String.Empty },
                    { "HeatingCoolingModeIndicationAddress", String.Empty },
                    { "TargetHVACModeAddress", String.Empty },
                    { "StatusHVACModeAddress", String.Empty },
                    { "ComfortModeAddress", String.Empty },
                    { "StandByModeAddress", String.Empty },
                    { "EconomyModeAddress", String.Empty },
                    { "BuildingProtectionModeAddress", String.Empty },
                    { "TargetComfortSetpointAddress", String.Empty },
                    { "StatusHeatingComfortSetpointAddress", String.Empty },
                    { "StatusCoolingComfortSetpointAddress", String.Empty },
                    { "StatusCurrentSetpointAddress", String.Empty },
                    { "ComfortSetpointHeatAddress", String.Empty },
                    { "StandBySetpointHeatAddress", String.Empty },
                    { "EcoSetpointHeatAddress", String.Empty },
                    { "BuildingProtectionSetpointHeatAddress", String.Empty },
                    { "ComfortSetpointCoolAddress", String.Empty },
                    { "StandBySetpointCoolAddress", String.Empty },
                    { "EcoSetpointCoolAddress", String.Empty },
                    { "BuildingProtectionSetpointCoolAddress", String.Empty },
                    { "ComfortSetpointHeatIndicationAddress", String.Empty },
                    { "StandBySetpointHeatIndicationAddress", String.Empty },
                    { "EcoSetpointHeatIndicationAddress", String.Empty },
                    { "BuildingProtectionSetpointHeatIndicationAddress", String.Empty },
                    { "ComfortSetpointCoolIndicationAddress", String.Empty },
                    { "StandBySetpointCoolIndicationAddress", String.Empty },
                    { "EcoSetpointCoolIndicationAddress", String.Empty },
                    { "BuildingProtectionSetpointCoolIndicationAddress", String.Empty },
                    { "CombinedSetpointHeatAddress", String.Empty },
                    { "CombinedSetpointHeatIndicationAddress", String.Empty },
                    { "CombinedSetpointCoolAddress", String.Empty },
                    { "CombinedSetpointCoolIndicationAddress", String.Empty },
                    { "CurrentSetpointShiftingATCAddress", String.Empty },
                    { "CurrentSetpointShiftingATCIndicationAddress", String.Empty },
                    { "CurrentSetpointShiftingAddress", String.Empty },
                    { "CurrentSetpointShiftingIndicationAddress", String.Empty },
                    { "TemperatureIndicationAddress", String.Empty },
                    { "HeatingIndicationAddress", String.Empty },
					{ "CoolingIndicationAddress", String.Empty }
				};
            // These defaults are written as text into DeviceParameters. Same-keyed Metadata values
            // replace them verbatim, without the address rewrite. For example, metadata
            // SetpointTemperature "19" replaces "21", while a key like "setpointTemperature" is
            // ignored.
            m_Properties = new Dictionary<string, string> 
				{
                    { @"ThermostatFeature", @"ATC" },
                    { @"ThermostatType", @"Heating" },
                    { @"EncodingHVACMode", @"OneByte" },
                    { @"StateIndication", @"NormalBraroren" },
                    { @"Indication", @"False" },
                    { @"SetPointTemperatureType", @"ATC8Bytes" },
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
