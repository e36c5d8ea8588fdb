/*
 * Measure kinds 0 to 17, two aliases, then new values 18 to 22.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum MeasureDataType
    {
        None,
        ElectricalConsomation,
        ElectricalProduction,
        Temperature,
        Humidity,
        Luminosity,
        CO2,
        WindSpeed,
        Water,
        Gas,
        Production,
        Power,
        EnergyElec,
        Volume,
        PVProduction,
        KWO,
        ActiveEnergyTariff01,
        ActiveEnergyTariff02,
        Electricity = ElectricalConsomation,
        ElectricityProduction = ElectricalProduction,
        /// <summary>
        /// Counter restarts the count at 18; ENERGY_GAS (21) and ENERGY_WATER (22) differ from Gas
        /// (9) and Water (8).
        /// </summary>
        Counter = 18,
        ElectricalTariff,
        ENERGY_ELECTRICAL,
        ENERGY_GAS,
        ENERGY_WATER
    }
}
