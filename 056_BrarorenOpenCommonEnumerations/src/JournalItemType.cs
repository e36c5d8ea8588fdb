/*
 * Counting restarts after Event (1): Action equals System (2), Camera equals Update (3), and
 * jitNotRelatedDevice reaches 7.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum JournalItemType
    {
        Status = 1,
        System,
        Update,
        Event = Status,
        Action,
        Camera,
        DataBaseLog,
        Global,
        OperationInformation,
        jitNotRelatedDevice,
        Info = Status,
        MachineJournalItem = System
    }
}
