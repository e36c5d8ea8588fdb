/*
 * Two modes: Cooling is 0 and Heating is 1.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum HeatingCoolingMode
    {
        Cooling, Heating
    }
}
