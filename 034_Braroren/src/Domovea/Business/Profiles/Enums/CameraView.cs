namespace Braroren.Domovea.Business.Profiles.Enums
{
    /// <summary>
    /// The enumeration for the camera view.
    /// </summary>
    public enum CameraView
    {
        /// <summary>
        /// The mosaic view with grid-like disposal.
        /// </summary>
        Mosaic,

        /// <summary>
        /// The horizontal list of devices that can be scrolled.
        /// </summary>
        Ribbon,

        /// <summary>
        /// The list of states.
        /// </summary>
        List,
        Ribon
    }
}
