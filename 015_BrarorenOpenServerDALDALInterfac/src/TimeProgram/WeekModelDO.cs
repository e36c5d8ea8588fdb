namespace Braroren.Open.Server.DAL.DALInterfaces.TimeProgram
{
    /// <summary>
    /// Represents Week Model data.
    /// </summary>
    public class WeekModelDO : ITimeProgramDO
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
        /// Gets or sets the color.
        /// </summary>
        public int Color { get; set; }
    }
}
