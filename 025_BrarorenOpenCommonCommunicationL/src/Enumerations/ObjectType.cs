namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Enumerates the item type.
    /// </summary>
    public enum ObjectType
    {
        /// <summary>
        /// The group.
        /// </summary>
        Group,

        /// <summary>
        /// The profile.
        /// </summary>
        Profile,

        /// <summary>
        /// The resource.
        /// </summary>
        Resource,

        /// <summary>
        /// The device.
        /// </summary>
        Device,

        /// <summary>
        /// The sequence.
        /// </summary>
        Sequence,

        /// <summary>
        /// The house status.
        /// </summary>
        HouseStatus,

        /// <summary>
        /// Other.
        /// </summary>
        Other,

        /// <summary>
        /// The camera.
        /// </summary>
        Camera,

        /// <summary>
        /// The camera preset.
        /// </summary>
        CameraPreset,

        /// <summary>
        /// The camera archive.
        /// </summary>
        CameraArchive,

        /// <summary>
        /// The house status instance.
        /// </summary>
        HouseStatusInstance,

        /// <summary>
        /// The profile extension.
        /// </summary>
        ProfileExtension,
        ActionCamera,
        ActionDevice,
        ActionScenario
    }
}
