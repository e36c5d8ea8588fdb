namespace Braroren.Domovea.Modules.Programs.Converters
{
    /// <summary>
    /// Filter mode
    /// </summary>
    public enum SequencePeriodFilterMode
    {
        /// <summary>
        /// No filter
        /// </summary>
        None,

        /// <summary>
        /// Day filter
        /// </summary>
        Day,

        /// <summary>
        /// Week filter
        /// </summary>
        Week,

        /// <summary>
        /// Month filter
        /// </summary>
        Month, 
        
        /// <summary>
        /// No trigger filter
        /// </summary>
        NoTrigger
    }
}
