/*
 * Declares the converter for mixed shutters. Its constructor passes the default icon, the device
 * type string and BasicType.MixedShutter to the base class, then installs this type's address and
 * property tables, which DeviceBOFactory's shared instance uses.
 */
using log4net;
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
    internal class MixedShutterConverter : ADeviceConverter
    {
        private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxMixedShutter";
        private const string DEFAULT_ICON = "L0_B_C_000_1";

        public MixedShutterConverter()
            : base(DEFAULT_ICON, DEVICE_TYPE, Common.Enumerations.BasicType.MixedShutter)
        {
            // Nine address keys: up/down, state and open/close state, stop, position status and
            // target, and the automation activation pair. The blind variant adds inclination keys
            // on top of these.
            m_KnxAddresses = new Dictionary<string, string>
            {
                { "UpDownAddress", "" },
                { "StateAddress", "" },
                { "OpenStateAddress", "" },
                { "CloseStateAddress", "" },
                { "StopAddress", "" },
                { "PositionStatusAddress", "" },
                { "PositionTargetAddress", "" },
                { "AutomationActivationAddress", "" },
                { "AutomationActivationIndicationAddress", "" }
            };
            // PositionEnabled defaults to True, and every value, flags included, is kept as a
            // string.
            m_Properties = new Dictionary<string, string>
            {
                { "ShutterStateMode", "OneByte" },
                { "PositionEnabled", "True" },
                { "DeltaStep", "20" },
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
