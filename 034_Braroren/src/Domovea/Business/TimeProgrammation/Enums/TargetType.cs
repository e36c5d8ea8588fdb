namespace Braroren.Domovea.Business.TimeProgrammation.Enums
{
    /// <summary>
    /// Target type
    /// </summary>
    public enum TargetType
    {
        /// <summary>
        /// Undefined type
        /// </summary>
        Unknown = 0, 
        /// <summary>
        /// The target index is a week model index
        /// </summary>
        WeekModel,
        /// <summary>
        /// The target index is a step index
        /// </summary>
        Step,
        /// <summary>
        /// The target index is a step action index
        /// </summary>
        StepAction,
        System,
        Calendar = WeekModel
    }
}
