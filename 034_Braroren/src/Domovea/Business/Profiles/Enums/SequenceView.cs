namespace Braroren.Domovea.Business.Profiles.Enums
{
    /// <summary>
    /// The enumeration for the sequences view.
    /// </summary>
    public enum SequenceView
    {
        /// <summary>
        /// The mosaic representation.
        /// </summary>
        Mosaic,

        /// <summary>
        /// The ribbon representation.
        /// </summary>
        Ribbon,

        /// <summary>
        /// The calendar representation.
        /// </summary>
        Calendar,
        List,
        Ribon
    }
}
