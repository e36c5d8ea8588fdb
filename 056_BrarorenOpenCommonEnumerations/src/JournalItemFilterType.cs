/*
 * Filters 0 to 7, then ItemType 8 and ItemID 9 set explicitly; the other members alias earlier
 * values.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum JournalItemFilterType
    {
        All,
        Type,
        JournalItemID,
        Date,
        Category,
        Source,
        Severity,
        Count,
        EventType = Type,
        Id = JournalItemID,
        ItemID = 9,
        ItemType = 8,
        Last = Count
    }
}
