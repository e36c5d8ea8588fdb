namespace Braroren.Open.Server.DAL.DALInterfaces.CRUD
{
    #region using

    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;

    #endregion

    /// <summary>
    /// Represents a CRUD for the program calendar. The program calendar always has one and only one integrated data, which has always the same id.
    /// </summary>
    public interface IProgramCalendarCRUD : IDalEntityCRUD<ProgramCalendarDO>
    {
        /// <summary>
        /// Updates the calendar.
        /// </summary>
        /// <param name="currentWeek">The current week.</param>
        /// <param name="defaultWeek">The default week.</param>
        /// <param name="state">The state.</param>
        void UpdateCalendar(int currentWeek, int defaultWeek, CalendarState state);
    }
}
