namespace Braroren.Open.Server.DAL.DALInterfaces.TimeProgram
{
    using Common.Enumerations;

    /// <summary>
    /// Represents Program Calendar data.
    /// </summary>
    public class ProgramCalendarDO : ITimeProgramDO
    {
        /// <summary>
        /// Gets or sets the time program entity identifier.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the current week.
        /// </summary>
        public int CurrentWeek { get; set; }

        /// <summary>
        /// Gets or sets the default week.
        /// </summary>
        public int DefaultWeek { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public CalendarState State { get; set; }
    }
}
