namespace Braroren.Domovea.Business.Profiles.Enums
{
    /// <summary>
    /// The enumeration for the graphical themes available.
    /// </summary>
    public enum GraphicalTheme
    {
        /// <summary>
        /// the black theme.
        /// </summary>
        Black,

        /// <summary>
        /// the white theme.
        /// </summary>
        White,
        Dark,
        Clear,
        Blue,
        Light,
        NoTheme,
        Red
    }
}
