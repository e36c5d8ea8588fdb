/*
 * Types 0 to 12, four aliases, then MoveForward and Remove as 13 and 14.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum TriggerExceptionType
    {
        None,
        Skipped,
        Changed,
        SkippedAndChanged,
        All,
        Cancel,
        Move,
        Postpone,
        Advanced,
        Planned,
        Moved,
        MovedDelta,
        SkippedOnHouseStatusChange,
        MOVE = Move,
        MOVEDONE = Moved,
        NONE = None,
        SKIP = Skipped,
        /// <summary>
        /// Defined as SkippedOnHouseStatusChange plus 1, so it and Remove shift if members are
        /// added before it.
        /// </summary>
        MoveForward = SkippedOnHouseStatusChange + 1,
        Remove
    }
}
