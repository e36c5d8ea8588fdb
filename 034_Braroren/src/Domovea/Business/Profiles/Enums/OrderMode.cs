namespace Braroren.Domovea.Business.Profiles.Enums
{
    /// <summary>
    /// Available modes for ordering items.
    /// </summary>
    [System.Flags]
    public enum OrderMode
    {
        /// <summary>
        /// No order at all
        /// </summary>
        None = 0,

        /// <summary>
        /// Ordering with category
        /// </summary>
        Category = 1,

        /// <summary>
        /// Alphabetical order
        /// </summary>
        Alpha = 2,

        /// <summary>
        /// Manual order set with drag, or edit sort file
        /// </summary>
        Custom = 4,
        CustomSort,
        DevicesCategorySort,
        OrderByReadableState
    }
}
