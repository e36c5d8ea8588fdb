/*
 * Picks the converter that turns a configuration device data object into a device business object,
 * using the device's BasicType as the key. The table is built once, when the class is first used,
 * and holds one converter instance per type, so every conversion for a type goes through the same
 * shared object. Create looks up the device's type and returns null for a type that has no entry.
 * Otherwise it returns whatever the chosen converter's Convert gives back. DevicesCreator treats a
 * null result as a failed conversion and logs an error.
 */
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using log4net;
using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
    internal static class DeviceBOFactory
    {
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");

        /// <summary>
        /// The collection initializer calls Add for each entry, so listing the same BasicType twice
        /// throws while the static fields initialize, and the class then fails with a
        /// TypeInitializationException on first use. Each key should be the BasicType that its
        /// converter passes to its base constructor, as the converters shown here do.
        /// </summary>
        private static readonly Dictionary<BasicType, ADeviceConverter> CONVERTERS = new Dictionary<BasicType, ADeviceConverter>
        {
            //Lights and Actuators
            { BasicType.BinaryLight, new BinaryLightConverter() },
            { BasicType.DimmableLight, new DimmableLightConverter() },
            { BasicType.BinaryOutput, new BinaryOutputConverter() },
            { BasicType.OtherOutput, new OtherOutputConverter() },
            { BasicType.PushButton, new PushButtonConverter() },
            { BasicType.Scene, new SceneKnxConverter() },
            { BasicType.MixedShutter, new MixedShutterConverter() },
            { BasicType.MixedShutterBlind, new MixedShutterBlindConverter() },
            { BasicType.OtherShutter, new OtherShutterConverter() },
            //Sensors and Thermostats
            //Thermostats
            { BasicType.TemperatureSensor, new TemperatureSensorConverter() },
            { BasicType.Thermostat, new ThermostatConverter() },
            { BasicType.HeatingCoolingThermostat, new HeatingCoolingThermostatConverter() },
            //Sensors
            { BasicType.BinarySensor, new BinarySensorConverter() },
            { BasicType.CO2Sensor, new CO2SensorConverter() },
            { BasicType.HumiditySensor, new HumiditySensorConverter() },
            { BasicType.LuminositySensor, new LuminositySensorConverter() },
            { BasicType.RainSensor, new RainSensorConverter() },
            { BasicType.WindSpeedSensor, new WindSpeedSensorConverter() },
            { BasicType.WeatherStation, new WeatherStationConverter() },
            //Specific
            { BasicType.GlobalAlarmControl, new GlobalAlarmControlConverter() },
            { BasicType.AlarmSensor, new AlarmSensorConverter() },
            { BasicType.DeadManButton, new DeadManButtonConverter() },
            { BasicType.ECSModeSelector, new EcsModeSelectorConverter() },
            { BasicType.MixedElectricMeter, new MixedElectricMeterConverter() },
            { BasicType.MixedThermostat, new MixedThermostatConverter() },
            { BasicType.Priority, new PriorityConverter() },
            { BasicType.RelativeDimmableLight, new RelativeDimmableLightConverter() },
            { BasicType.WeatherComfort, new WeatherComfortConverter() },
            { BasicType.WeatherComfort531, new WeatherComfort531Converter() },
            { BasicType.MixedAtcThermostat, new MixedAtcThermostatConverter() },
            { BasicType.GlobalModeSelector, new GlobalModeSelectorConverter() },
            { BasicType.GasMeter, new GasMeterConverter()},
            { BasicType.WaterMeter, new WaterMeterConverter() },

        };

        /// <summary>
        /// Creates a device bo from a mapx device do
        /// </summary>
        /// <param name="mapXDevice">The mapX device to convert</param>
        /// <returns>The converted BO created</returns>
        public static DeviceBO Create(DeviceDO mapXDevice)
        {
            if (LOGGER.IsDebugEnabled)
            {
                LOGGER.DebugFormat("Device BO Factory device type:{0}", mapXDevice.DeviceType); 
            }
            
            ADeviceConverter converter;
            
            // TryGetValue leaves converter null when the type has no entry. mapXDevice is
            // dereferenced without a check, so a null argument throws NullReferenceException.
            CONVERTERS.TryGetValue(mapXDevice.DeviceType, out converter);

            if (LOGGER.IsDebugEnabled && converter == null)
            {
                LOGGER.DebugFormat("No converter has been found for the following type: {0}", mapXDevice.DeviceType);
            }
            
            // Example: a device whose DeviceType has no entry gets null here, and the caller skips
            // it; a BinaryLight device goes to the shared BinaryLightConverter.
            if (converter == null)
                return null;
            else
                return converter.Convert(mapXDevice);
        }
    }
}
