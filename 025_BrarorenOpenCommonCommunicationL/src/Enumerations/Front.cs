/*
 * Six front values: None 0, Front1 to Front4 as 1 to 4, No 5.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum Front
    {
        None, Front1, Front2, Front3, Front4,
        No
    }
}
