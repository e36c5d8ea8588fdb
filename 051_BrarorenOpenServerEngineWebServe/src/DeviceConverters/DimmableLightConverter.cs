/*
 * Declares the converter for dimmable lights, built like the binary light one: the constructor
 * passes the default icon, the device type string and BasicType.DimmableLight to the base class,
 * then sets this type's address and property tables.
 */
using log4net;
using System.Collections.Generic;
namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
    internal class DimmableLightConverter : ADeviceConverter
    {
        private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxDimmableLight";
        private const string DEFAULT_ICON = "L0_B_A_000_1";

        public DimmableLightConverter()
            : base(DEFAULT_ICON, DEVICE_TYPE, Common.Enumerations.BasicType.DimmableLight)
        {
            // Adds the two load-level address keys to the target and status keys that the binary
            // light also declares.
            m_KnxAddresses = new Dictionary<string, string>
            {
                { "TargetAddress", "" },
                { "StatusAddress", "" },
                { "LoadLevelTargetAddress", "" },
                { "LoadLevelStatusAddress", "" }
            };
            // Differs from the binary light defaults in its label value and in an extra DeltaStep
            // entry.
            m_Properties = new Dictionary<string, string>
            {
                { "TimerActivation", "Disabled" },
                { "TimerDuration", "00:00:03" },
                { "CustomLabelStart", "DLCustomLabelStart" },
                { "DeltaStep", "20" },
                { "GroupAggregationExclusion", "False" },
                { "DeviceReadingIndication", "BusConnection" },
                { "DelayAfterSend", "80" }
            };
        }

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
    }
}
