namespace Braroren.Open.Server.DAL.DALInterfaces.TimeProgram
{
    using System;
    using Common.Enumerations;

    /// <summary>
    /// Represents Program Exception data.
    /// </summary>
    public class ProgramExceptionDO : ITimeProgramDO
    {
        /// <summary>
        /// Gets or sets the time program entity identifier.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the begin date.
        /// </summary>
        public DateTime BeginDate { get; set; }

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Gets or sets the type of the program.
        /// </summary>
        public TimeProgramType Type { get; set; }

        /// <summary>
        /// Gets or sets the target. It could represent a time program, WerkHistory or WeekModel identifier.
        /// </summary>
        public string Target { get; set; }
    }
}
