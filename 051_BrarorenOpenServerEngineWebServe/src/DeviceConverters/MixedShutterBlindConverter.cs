/*
 * Declares the converter for shutters with inclination. Its constructor passes the default icon,
 * the device type string and BasicType.MixedShutterBlind to the base class, then installs this
 * type's address and property tables, which DeviceBOFactory's single shared instance uses.
 */
using log4net;
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
    internal class MixedShutterBlindConverter : ADeviceConverter
    {
        private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxMixedShutterBlind";
        private const string DEFAULT_ICON = "L0_B_C_000_2";

        public MixedShutterBlindConverter()
            : base(DEFAULT_ICON, DEVICE_TYPE, Common.Enumerations.BasicType.MixedShutterBlind)
        {
            // Holds the same keys as the mixed shutter converter plus the inclination status and
            // target pair, eleven keys in all.
            m_KnxAddresses = new Dictionary<string, string>
            {
                { "UpDownAddress", "" },
                { "StateAddress", "" },
                { "OpenStateAddress", "" },
                { "CloseStateAddress", "" },
                { "StopAddress", "" },
                { "PositionStatusAddress", "" },
                { "PositionTargetAddress", "" },
                { "InclinationStatusAddress", "" },
                { "InclinationTargetAddress", "" },
                { "AutomationActivationAddress", "" },
                { "AutomationActivationIndicationAddress", "" }
            };
            // Where the mixed shutter has a PositionEnabled flag, this type has a
            // PositionInclinationMode entry. Its other keys and their values, including the alarm
            // and comfort flags stored as strings, match the mixed shutter's.
            m_Properties = new Dictionary<string, string>
            {
                { "ShutterStateMode", "OneByte" },
                { "PositionInclinationMode", "PositionInclinationPerCent" },
                { "DeltaStep", "20" },
                { "GroupAggregationExclusion", "False" },
                { "UseSunTracking", "None" },
                { "UseWeatherComfort", "False" },
                { "UseWindAlarm", "False" },
                { "UseFrostAlarm", "False" },
                { "DeviceReadingIndication", "BusConnection" },
                { "DelayAfterSend", "80" }
            };
        }

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
    }
}
