/*
 * Declares the converter for the shutter type with the smallest address set here. Its constructor
 * passes the default icon, the device type string and BasicType.OtherShutter to the base class,
 * then sets its address and property tables.
 */
using log4net;
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
    internal class OtherShutterConverter : ADeviceConverter
    {
        private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxOtherShutter";
        private const string DEFAULT_ICON = "L0_B_C_000_3";

        public OtherShutterConverter()
            : base(DEFAULT_ICON, DEVICE_TYPE, Common.Enumerations.BasicType.OtherShutter)
        {
            // Keeps the up/down, state, stop and automation keys of the mixed shutter but none of
            // its open, close or position addresses.
            m_KnxAddresses = new Dictionary<string, string>
            {
                { "UpDownAddress", "" },
                { "StateAddress", "" },
                { "StopAddress", "" },
                { "AutomationActivationAddress", "" },
                { "AutomationActivationIndicationAddress", "" }
            };
            // Unlike the mixed shutters, this table has no ShutterStateMode, position or DeltaStep
            // entries.
            m_Properties = new Dictionary<string, string>
            {
                { "UseSunTracking", "None" },
                { "UseWeatherComfort", "False" },
                { "UseWindAlarm", "False" },
                { "UseFrostAlarm", "False" },
                { "GroupAggregationExclusion", "False" },
                { "DeviceReadingIndication", "BusConnection" },
                { "DelayAfterSend", "80" }
            };
        }

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
    }
}
