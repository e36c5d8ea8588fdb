namespace Braroren.Domovea.Business.TimeProgrammation.Enums
{
    /// <summary>
    /// Type of time programmation object according to an observable collection
    /// </summary>
    public enum TimeProgrammationType
    {
        /// <summary>
        /// undefined
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// A program calendar
        /// </summary>
        ProgramCalendar,
        /// <summary>
        /// A week model
        /// </summary>
        WeekModel,
        /// <summary>
        /// A time program
        /// </summary>
        TimeProgram,
        /// <summary>
        /// A house status
        /// </summary>
        HouseStatus,
        TimePrograms,
        WeekModels,
        HouseStatusPrograms,
        Period
    }
}
