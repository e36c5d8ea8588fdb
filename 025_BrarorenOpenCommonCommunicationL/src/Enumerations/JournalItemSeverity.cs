/*
 * Journal severities start at 1, from Informational 1 to Ring 4, so 0 has no name.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum JournalItemSeverity
    {
        Informational = 1, Warning, Alert, Ring
    }
}
