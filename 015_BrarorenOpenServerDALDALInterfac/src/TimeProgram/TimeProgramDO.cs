namespace Braroren.Open.Server.DAL.DALInterfaces.TimeProgram
{
    using Common.Enumerations;

    /// <summary>
    /// Represents Time program data.
    /// </summary>
    public class TimeProgramDO : ITimeProgramDO
    {
        /// <summary>
        /// Gets or sets the time program entity identifier.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        public string Icon { get; set; }

        /// <summary>
        /// Gets or sets the state of the program.
        /// </summary>
        public ProgramState State { get; set; }

        /// <summary>
        /// Gets or sets the recording mode.
        /// </summary>
        public RecordingMode RecordingMode { get; set; }
    }
}
