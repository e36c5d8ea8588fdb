namespace Braroren.Domovea.Business.Profiles.Enums
{
    /// <summary>
    /// The enumeration for the different profiles types available.
    /// </summary>
    public enum ProfileType
    {
        /// <summary>
        /// The profile for the Pc.
        /// </summary>
        Pc,

        /// <summary>
        /// The profile for the Domotouch.
        /// </summary>
        Domotouch
    }
}
