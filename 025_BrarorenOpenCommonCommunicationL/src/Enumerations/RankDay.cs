/*
 * Day ranks: None 0, First to Fourth as 1 to 4, Last 5.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum RankDay
    {
        None, First, Second, Third, Fourth, Last
    }
}
