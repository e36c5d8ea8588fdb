namespace Braroren.Domovea.Business.Navigation
{
    /// <summary>
    /// The various types for the application menu buttons.
    /// </summary>
    public enum MainMenuItemType
    {
        /// <summary>
        /// The main page containing tiles regarding security and energy, and a configurable list of groups.
        /// </summary>
        Dashboard,

        /// <summary>
        /// The page that contains all the groups that have been configured.
        /// </summary>
        Equipments,

        /// <summary>
        /// The page that contains all the cameras that have been configured.
        /// </summary>
        Camera,

        /// <summary>
        /// The page that contains all the sequences that have been configured.
        /// </summary>
        Sequences,

        /// <summary>
        /// The page that contains all the favorites that have been configured.
        /// </summary>
        Favorites,

        /// <summary>
        /// The page that gathers all the settings.
        /// </summary>
        Settings,

        /// <summary>
        /// the page which contains all information about security
        /// </summary>
        Security,

        /// <summary>
        /// The view which contains all information about energy.
        /// </summary>
        Energy,

        EnergySequence,

        QuickControl,
        Home,
        Cameras,
        Devices,
        FavoriteButton
    }
}
