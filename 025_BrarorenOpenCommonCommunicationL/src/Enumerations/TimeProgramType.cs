/*
 * Nine time program element kinds numbered 0 to 8, from None at 0 to ProgramCalendar at 8.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum TimeProgramType
    {
        None,
        AutomationProgram,
        Step,
        StepAction,
        WeekModel,
        WeekHistory,
        HouseStatus,
        ProgramException,
        ProgramCalendar
    }
}
