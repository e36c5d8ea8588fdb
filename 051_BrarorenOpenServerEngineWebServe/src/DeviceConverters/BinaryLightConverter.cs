/*
 * Declares the converter for binary lights. Its constructor passes the default icon, the device
 * type string and BasicType.BinaryLight to ADeviceConverter, then replaces the inherited address
 * and property tables with this type's own keys and defaults. DeviceBOFactory keeps one shared
 * instance of it and calls Convert on that instance for every BinaryLight device.
 */
using log4net;
using System.Collections.Generic;
namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
    internal class BinaryLightConverter : ADeviceConverter
    {
        private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxBinaryLight";
        private const string DEFAULT_ICON = "L0_B_A_000_2";

        public BinaryLightConverter()
            : base(DEFAULT_ICON, DEVICE_TYPE, Common.Enumerations.BasicType.BinaryLight)
        {
            
            m_KnxAddresses = new Dictionary<string, string>{
                { "TargetAddress", "" },
                { "StatusAddress", "" }
            };
            // Every default is stored as a string, including the False flag and the 00:00:03 timer
            // duration.
            m_Properties = new Dictionary<string, string>{
                { "TimerActivation", "Disabled" },
                { "TimerDuration", "00:00:03" },
                { "CustomLabelStart", "BLCustomLabelStart" },
                { "GroupAggregationExclusion", "False" },
                { "DeviceReadingIndication", "BusConnection" },
                { "DelayAfterSend", "80" }
            };
        }

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
    }
}
