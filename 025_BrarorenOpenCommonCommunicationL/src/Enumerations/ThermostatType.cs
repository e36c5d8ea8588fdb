/*
 * Four thermostat types: Heating 0, HeatingCooling 1, Cooling 2, DoubleSetpoint 3.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum ThermostatType
    {
        Heating, HeatingCooling, Cooling,
        DoubleSetpoint
    }
}
