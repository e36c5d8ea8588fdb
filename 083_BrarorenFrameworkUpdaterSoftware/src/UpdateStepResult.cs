namespace Braroren.Framework.Updater.SoftwareUpdater
{
    /// <summary>
    /// Contains the result of an update step
    /// </summary>
    public class UpdateStepResult
    {
        /// <summary>
        /// Gets or sets the type of the error.
        /// </summary>
        /// <value>The type of the error.</value>
        public UpdateErrorType ErrorType { get; set; }

        /// <summary>
        /// Gets or sets the additional info.
        /// </summary>
        /// <value>The additional info.</value>
        public string AdditionalInfo { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateStepResult"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="info">The info.</param>
        public UpdateStepResult(UpdateErrorType type, string info)
        {
            // The info text may be null; the shown callers pass null for successful results.
            this.ErrorType = type;
            this.AdditionalInfo = info;
        }
    }
}
