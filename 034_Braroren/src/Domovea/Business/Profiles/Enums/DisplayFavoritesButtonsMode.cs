namespace Braroren.Domovea.Business.Profiles.Enums
{
    /// <summary>
    /// Display favorite buttons on a panel or not ?
    /// </summary>
    public enum DisplayFavoritesButtonsMode
    {
        /// <summary>
        /// Nothing is displayed
        /// </summary>
        Nothing,
        /// <summary>
        /// The favorites menu is visible
        /// </summary>
        OnlyFavoritesMenu,
        /// <summary>
        /// Display all favorites even the ones in the context menu
        /// </summary>
        ShowAll,
        HomeScreenMenu,
        Both,
        Disable,
        Enable,
        Favorites,
        Forced,
        None
    }
}
