/*
 * Declares the converter for scenes, passing the default icon, the device type string and
 * BasicType.Scene to the base class and setting its address and property tables.
 */
using log4net;
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
    internal class SceneKnxConverter : ADeviceConverter
    {
        private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxScene";
        private const string DEFAULT_ICON = "L0_B_E_000_1";

        public SceneKnxConverter()
            : base(DEFAULT_ICON, DEVICE_TYPE, Common.Enumerations.BasicType.Scene)
        {
            // SceneID sits in the address table, and unlike the address keys it starts at the
            // string 1 rather than empty.
            m_KnxAddresses = new Dictionary<string, string>
            {
                { "SceneAddress", "" },
                { "SceneID", "1" }
            };
            m_Properties = new Dictionary<string, string>
            {
                { "AllowLearning", "False" },
                { "DelayAfterSend", "80" }
            };
        }

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
    }
}
