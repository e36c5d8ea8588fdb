namespace Braroren.Domovea.Business.Profiles.Enums
{
    /// <summary>
    /// The enumeration for the different screen types available.
    /// </summary>
    public enum ScreenTypes
    {
        /// <summary>
        /// The simple screen.
        /// </summary>
        Simple,

        /// <summary>
        /// The touchscreen.
        /// </summary>
        TouchScreen
    }
}
