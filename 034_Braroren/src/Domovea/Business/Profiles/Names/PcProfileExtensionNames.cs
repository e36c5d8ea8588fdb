namespace Braroren.Domovea.Business.Profiles.Names
{
    /// <summary>
    /// A class to centralize the names of the metadata properties regarding the Pc profiles.
    /// </summary>
    public static class PcProfileExtensionNames
    {
        /// <summary>
        /// The property that is stated in house configuration and containing the type of the screen.
        /// Property's type: <see cref="Braroren.Domovea.Business.Profiles.Enums.ScreenTypes"/>.
        /// </summary>
        public const string ScreenTypeProperty = "ScreenType";

        /// <summary>
        /// The property that is stated in house configuration and indicating that we are in fullscreen or not.
        /// </summary>
        public const string FullscreenProperty = "FullScreen";

        /// <summary>
        /// The property that is stated in house configuration and containing the value of sensibility of the screen.
        /// Property's type: <see cref="System.Int32"/>.
        /// </summary>
        public const string ScreenSensibilityProperty = "ScreenSensibility";

        /// <summary>
        /// The property that is stated in house configuration and indicating that the footerbar is visible or not.
        /// </summary>
        public const string FooterBarVisibilityProperty = "FooterbarVisibility";

        /// <summary>
        /// The property that is stated in house configuration and containing the item size.
        /// Property's type: <see cref="System.Double"/>.
        /// </summary>
        public const string ItemSizeProperty = "ItemSize";
    }
}
