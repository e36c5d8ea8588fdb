/*
 * Journal item types start at 1: Status 1, System 2, Update 3, and 0 is unnamed.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum JournalItemType
    {
        Status = 1, System, Update
    }
}
