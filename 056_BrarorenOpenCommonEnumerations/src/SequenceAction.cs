/*
 * Actions 0 to 5; the later members alias them, except REACTIVATE, a new value 6.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum SequenceAction
    {
        Play,
        Pause,
        Stop,
        Record,
        Skipnext,
        UndefinedAction,
        BEGIN = Play,
        Execute = Play,
        ON = Play,
        START = Play,
        REACTIVATE = 6,
        SKIP = Skipnext,
        STOP = Stop
    }
}
