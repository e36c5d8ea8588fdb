namespace Braroren.Domovea.Business.TimeProgrammation.Enums
{
    /// <summary>
    /// States of a Derogation
    /// </summary>
    public enum DerogationState
    {
        /// <summary>
        /// No derogation
        /// </summary>
        Active,
        /// <summary>
        /// There is a derogation, but it has been recomputed partially
        /// </summary>
        Partial,

        /// <summary>
        /// There is a derogation which has been recomputed totally
        /// </summary>
        Derogate,
        Activate,
        Mixte
    }
}
