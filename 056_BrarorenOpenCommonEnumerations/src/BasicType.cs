namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Implicit numbering from 0 in declaration order. New kinds must go at the end, or every
    /// stored value after the insertion point changes.
    /// </summary>
    public enum BasicType
    {
        BinaryLight,
        BinaryOutput,
        DimmableLight,
        Shutter,
        Scene,
        TemperatureSensor,
        IPCamera,
        PTZCamera,
        HomeServer,
        ShutterBlind,
        BinarySensor,
        Thermostat,
        LuminositySensor,
        RainSensor,
        WindSpeedSensor,
        ExtendedShutter,
        ExtendedShutterBlind,
        AudioZone,
        RelativeDimmableLight,
        HeatingCoolingThermostat,
        WeatherStation,
        HumiditySensor,
        CO2Sensor,
        AlarmSensor,
        AlarmControl,
        ElectricalEnergy,
        ElectricalPower,
        ElectricalTariff,
        Priority,
        PushButton,
        DeadManButton,
        PulseButton,
        ElectricMeter,
        SubElectricMeter,
        ProductionElectricMeter,
        ECSModeSelector,
        Group,
        GlobalModeSelector,
        PulseElectricMeter,
        MixedCommandThermostat,
        OtherOutput,
        MixedShutter,
        MixedShutterBlind,
        OtherShutter,
        AlarmZone,
        GlobalAlarmControl,
        Battery,
        GenericDevice,
        RGBLight,
        MixedThermostat,
        Ventilation,
        MixedElectricMeter,
        WaterMeter,
        GasMeter,
        WeatherComfort,
        /// <summary>
        /// The final members keep their values only while nothing is inserted above them.
        /// </summary>
        MixedAtcThermostat,
        WeatherComfort531
    }
}
