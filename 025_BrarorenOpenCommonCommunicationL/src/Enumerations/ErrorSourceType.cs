namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes the source of an error.
    /// </summary>
    public enum ErrorSourceType
    {
        /// <summary>
        /// The source of the error is a device.
        /// </summary>
        Device = 0,

        /// <summary>
        /// The source of the error is a camera.
        /// </summary>
        Camera,

        /// <summary>
        /// The source of the error is a sequence.
        /// </summary>
        Sequence,

        /// <summary>
        /// The source of the error is a house status.
        /// </summary>
        HouseStatus,

        /// <summary>
        /// The source of the error is a group.
        /// </summary>
        Group,

        /// <summary>
        /// The source of the error is a camera archive.
        /// </summary>
        CameraArchive,

        /// <summary>
        /// The source of the error is a custom resource.
        /// </summary>
        CustomResource,

        /// <summary>
        /// The source of the error is another entity.
        /// </summary>
        Other = 50
    }
}
