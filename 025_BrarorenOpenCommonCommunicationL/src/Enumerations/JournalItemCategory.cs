/*
 * Nine journal categories numbered 0 to 8, with None at 0.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum JournalItemCategory
    {
        None, Automation, Security, Sensor, EnergyManagement, HVAC, Camera, Hbox, HouseStatus
    }
}
