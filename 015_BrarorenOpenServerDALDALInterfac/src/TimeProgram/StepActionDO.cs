namespace Braroren.Open.Server.DAL.DALInterfaces.TimeProgram
{
    using Common.Enumerations;

    /// <summary>
    /// Represents Step Action data.
    /// </summary>
    public class StepActionDO : ITimeProgramDO
    {
        /// <summary>
        /// Gets or sets the time program entity identifier.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// Gets or sets the method.
        /// </summary>
        public string Method { get; set; }

        /// <summary>
        /// Gets or sets the param.
        /// </summary>
        public string Param { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public ItemType Type { get; set; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        public StepActionState State { get; set; }

        /// <summary>
        /// Gets or sets the step identifier.
        /// </summary>
        public int StepId { get; set; }
    }
}
