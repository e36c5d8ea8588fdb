/*
 * Types 0 to 11 with None first; the six members after MultiApplication are aliases, e.g.
 * AnyTimeType equals None and Calendar equals ProgramCalendar (8).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum TimeProgramType
    {
        None,
        TimeProgram,
        Step,
        StepAction,
        WeekModel,
        WeekHistory,
        HouseStatus,
        ProgramException,
        ProgramCalendar,
        Channel,
        Group,
        MultiApplication,
        AnyTimeType = None,
        Program = TimeProgram,
        Action = StepAction,
        Week = WeekModel,
        Exception = ProgramException,
        Calendar = ProgramCalendar
    }
}
