namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    using System;

    /// <summary>
    /// Describes a stored camera archive. Adds the camera URN and the notification id to the common
    /// resource fields.
    /// </summary>
    public class CameraArchiveInfo : AResourceInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CameraArchiveInfo" /> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="creationDate">The creation date.</param>
        /// <param name="resourceName">Name of the resource.</param>
        /// <param name="size">The size.</param>
        /// <param name="cameraUrn">The camera URN.</param>
        /// <param name="notificationId">The notification id.</param>
        /// <param name="url">The url.</param>
        public CameraArchiveInfo(string id, DateTime creationDate, string resourceName, int size, string cameraUrn, Guid notificationId, string url)
            : base(creationDate, id, resourceName, size, url)
        {
            // The base constructor has already set the common fields before these two are
            // assigned.
            this.CameraUrn = cameraUrn;
            // Guid is a value type, so with the parameterless constructor this stays Guid.Empty
            // rather than null.
            this.NotificationId = notificationId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraArchiveInfo" /> class.
        /// </summary>
        public CameraArchiveInfo()
        {
        }

        /// <summary>
        /// Gets or sets the notification id.
        /// </summary>
        /// <value>The notification id.</value>
        public Guid NotificationId { get; set; }

        /// <summary>
        /// Gets or sets the camera URN.
        /// </summary>
        /// <value>The camera URN.</value>
        public string CameraUrn { get; set; }
    }
}
