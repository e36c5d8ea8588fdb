/*
 * Declares the converter for generic outputs. Its constructor passes the default icon, the device
 * type string and BasicType.OtherOutput to the base class, then sets the address and property
 * tables this type starts from.
 */
using log4net;
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
    internal class OtherOutputConverter : ADeviceConverter
    {
        private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxOtherOutput";
        private const string DEFAULT_ICON = "L0_B_B_000_2";

        public OtherOutputConverter()
            : base(DEFAULT_ICON, DEVICE_TYPE, Common.Enumerations.BasicType.OtherOutput)
        {
            m_KnxAddresses = new Dictionary<string, string>
            {
                { "TargetAddress", "" },
                { "StatusAddress", "" }
            };
            // Besides the timer and start-label defaults it shares with the light converters, this
            // table adds ON and OFF label keys, whose values use the same BO prefix as its start
            // label.
            m_Properties = new Dictionary<string, string>
            {
                { "TimerActivation", "Disabled" },
                { "TimerDuration", "00:00:03" },
                { "CustomLabelStart", "BOCustomLabelStart" },
                { "CustomLabelON", "BOCustomLabelON" },
                { "CustomLabelOFF", "BOCustomLabelOFF" },
                { "DeviceReadingIndication", "BusConnection" },
                { "DelayAfterSend", "80" }
            };
        }

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
    }
}
