namespace Braroren.Open.Server.DAL.DALInterfaces.TimeProgram
{
    using System;
    using Common.Enumerations;

    /// <summary>
    /// Represents Step data.
    /// </summary>
    public class StepDO : ITimeProgramDO
    {
        /// <summary>
        /// Gets or sets the time program entity identifier.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the step mode.
        /// </summary>
        public StepMode Mode { get; set; }

        /// <summary>
        /// Gets or sets the hour.
        /// </summary>
        public TimeSpan Hour { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public StepActionState State { get; set; }

        /// <summary>
        /// Gets or sets the time program identifier.
        /// </summary>
        public int TimeProgramId { get; set; }
    }
}
