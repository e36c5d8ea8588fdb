namespace Braroren.Domovea.Business.TimeProgrammation.Enums
{
    /// <summary>
    /// Type of action which can be set for a given step
    /// </summary>
    public enum StepActionType
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The step control a group
        /// </summary>
        Group,
        /// <summary>
        /// The step control a device
        /// </summary>
        Device,
        /// <summary>
        /// The step control a sequence
        /// </summary>
        Sequence,
        Scene,
        None,
        House,
        Camera
    }
}
