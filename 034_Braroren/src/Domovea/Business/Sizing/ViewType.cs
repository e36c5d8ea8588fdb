namespace Braroren.Domovea.Business.Sizing
{
    /// <summary>
    /// The possible components for which the properties depends on the user's resolution 
    /// and for which the device will not always fit of the screen.
    /// </summary>
    public enum ViewType
    {
        /// <summary>
        /// The begining of a component in the ribbon.
        /// </summary>
        Ribbon,

        /// <summary>
        /// The begining of a component in a list.
        /// </summary>
        List,

        /// <summary>
        /// The preview of a camera.
        /// </summary>
        CameraPreview,

        /// <summary>
        /// The control for the details of a component.
        /// </summary>
        Detail,

        /// <summary>
        /// The preview of an archive.
        /// </summary>
        ArchivePreview
    }
}
