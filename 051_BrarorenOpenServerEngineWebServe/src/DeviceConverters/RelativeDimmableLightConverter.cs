/*
 * Template for relative dimmable lights: four address keys and seven property defaults.
 * ADeviceConverter.Convert copies them for each device and overwrites them with same-keyed Map-X
 * Addresses and Metadata values.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using System;
using System.Collections.Generic;


namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
    internal class RelativeDimmableLightConverter : ADeviceConverter
	{
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxRelativeDimmableLight";
		private const string DEFAULT_ICON = "L0_B_A_000_1";

        public RelativeDimmableLightConverter()
			: base(DEFAULT_ICON, DEVICE_TYPE, BasicType.RelativeDimmableLight)
		{
			m_KnxAddresses = new Dictionary<string, string> 
				{
                    { "TargetAddress", String.Empty },
                    { "StatusAddress", String.Empty },
                    { "DimmingControlAddress", String.Empty },
					{ "LoadLevelStatusAddress", String.Empty }
                 };
            // TimerDuration is kept as the text "00:03:00" and TimerActivation as "Disabled".
            // Metadata replaces them as raw strings, because only address values of the form
            // "a/b/c" get the hex rewrite.
            m_Properties = new Dictionary<string, string> 
				{
                    { @"DimmingStep", @"DimmingStep1" },
                    { @"TimerActivation", @"Disabled" },
                    { @"TimerDuration", @"00:03:00" },
                    { @"CustomLabelStart", @"RDCustomLabelStart" },
                    { @"GroupAggregationExclusion", @"False" },
                    { @"DeviceReadingIndication", @"BusConnection" },
					{ @"DelayAfterSend", @"80" } 
				};
		}
	}
}
