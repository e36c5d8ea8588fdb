/*
 * Declares the converter for temperature sensors, passing the default icon, the device type string
 * and BasicType.TemperatureSensor to the base class and setting its tables.
 */
using log4net;
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
    internal class TemperatureSensorConverter : ADeviceConverter
    {
        private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxTemperatureSensor";
        private const string DEFAULT_ICON = "L0_B_D_000_2";

        public TemperatureSensorConverter()
            : base(DEFAULT_ICON, DEVICE_TYPE, Common.Enumerations.BasicType.TemperatureSensor)
        {
            m_KnxAddresses = new Dictionary<string, string>
            {
                { "TemperatureIndicationAddress", "" }
            };
            // Has no DelayAfterSend entry, which every other converter here declares, and uses
            // Celsius as the default unit.
            m_Properties = new Dictionary<string, string>
            {
                { "TemperatureUnit", "Celsius" },
                { "DeviceReadingIndication", "BusConnection" }
            };
        }

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
    }
}
