namespace Braroren.Domovea.Business.Profiles.Names
{
    /// <summary>
    /// A class to centralize the names of the properties contained inside the profile.
    /// </summary>
    public static class ProfileExtensionNames
    {
        /// <summary>
        /// The property's name for the view of a group.
        /// Property's type: <see cref="Braroren.Domovea.Business.Profiles.Enums.GroupView"/>.
        /// </summary>
        public const string DefaultViewGroupProperty = "defaultviewgroup";

        /// <summary>
        /// The property's name for the view of a sequence.
        /// Property's type: <see cref="Braroren.Domovea.Business.Profiles.Enums.SequenceView"/>.
        /// </summary>
        public const string DefaultViewSequenceProperty = "defaultviewsequence";

        /// <summary>
        /// The property's name for the view of a camera.
        /// Property's type: <see cref="Braroren.Domovea.Business.Profiles.Enums.CameraView"/>.
        /// </summary>
        public const string DefaultViewCameraProperty = "defaultviewcamera";

        /// <summary>
        /// The property indicating that the doorphone notifications need to be displayed or not.
        /// </summary>
        public const string DisplayDoorphoneNotifications = "displaydoorphonenotifications";

        /// <summary>
        /// The property indicating that the security notifications need to be displayed or not.
        /// </summary>
        public const string DisplaySecurityNotifications = "displaysecuritynotifications";

        /// <summary>
        /// The property indicating that the sequences notifications need to be displayed or not.
        /// </summary>
        public const string DisplaySequenceNotifications = "displaysequencenotifications";

        /// <summary>
        /// The property indicating that the multiple energy summarize need to be displayed or not on dashboard.
        /// </summary>
        public const string DisplayEnergySynthesisOnDashboard = "displaymultienergyondashboard";

        /// <summary>
        /// The property indicating that time need to be displayed for widget item on dashboard.
        /// </summary>
        public const string TimeDisplayForWidgetItem = "timedisplayforwidgetitem";
    }
}
