namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    using System;

    /// <summary>
    /// Describes a stored camera preset, tied to one camera by its URN.
    /// </summary>
    public class CameraPresetInfo : AResourceInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CameraPresetInfo" /> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="creationDate">The creation date.</param>
        /// <param name="resourceName">Name of the resource.</param>
        /// <param name="size">The size.</param>
        /// <param name="cameraUrn">The camera URN.</param>
        /// <param name="url">The url.</param>
        public CameraPresetInfo(string id, DateTime creationDate, string resourceName, int size, string cameraUrn, string url)
            : base(creationDate, id, resourceName, size, url)
        {
            // The raw URN is kept; the URL-safe form is derived on each read by CameraUrnInUrl.
            this.CameraUrn = cameraUrn;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraPresetInfo" /> class.
        /// </summary>
        public CameraPresetInfo() { }

        /// <summary>
        /// Gets or sets the camera URN.
        /// </summary>
        /// <value>The camera URN.</value>
        public string CameraUrn { get; set; }

        /// <summary>
        /// Gets the camera URN in URL.
        /// </summary>
        /// <value>The camera URN in URL.</value>
        public string CameraUrnInUrl
        {
            // Recomputed on every read, so it always follows the current CameraUrn.
            get
            {
                // Stays null when CameraUrn is null or empty, so callers get null rather than an
                // empty string.
                string camUrn = null;

                if (!string.IsNullOrEmpty(this.CameraUrn))
                {
                    // Every colon becomes an underscore, e.g. "a:b:c" gives "a_b_c". The mapping
                    // is not reversible when the URN already holds underscores.
                    camUrn = this.CameraUrn.Replace(':', '_');
                }

                return camUrn;
            }
        }
    }
}
