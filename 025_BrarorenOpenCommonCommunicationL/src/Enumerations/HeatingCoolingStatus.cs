/*
 * Four heating and cooling statuses: None 0, Cooling 1, Heating 2, Off 3.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum HeatingCoolingStatus
    {
        None,
        Cooling, 
        Heating,
        Off
    }
}
