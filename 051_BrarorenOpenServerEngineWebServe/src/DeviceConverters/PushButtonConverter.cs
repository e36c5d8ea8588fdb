/*
 * Declares the converter for push buttons, passing the default icon, the device type string and
 * BasicType.PushButton to the base class and setting a small address and property table.
 */
using log4net;
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
    internal class PushButtonConverter : ADeviceConverter
    {
        private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxPushButton";
        private const string DEFAULT_ICON = "L0_B_J_000_1";

        public PushButtonConverter()
            : base(DEFAULT_ICON, DEVICE_TYPE, Common.Enumerations.BasicType.PushButton)
        {
            // Only a target address; unlike the light and output converters, there is no status
            // address key.
            m_KnxAddresses = new Dictionary<string, string>
            {
                { "TargetAddress", "" }
            };
            m_Properties = new Dictionary<string, string>
            {
                { "CustomLabelON", "BOCustomLabelON" },
                { "CustomLabelOFF", "BOCustomLabelOFF" },
                { "DelayAfterSend", "80" }
            };
        }

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
    }
}
