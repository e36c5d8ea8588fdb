namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    /// <summary>
    /// Metadata for custom content resource
    /// </summary>
    public class CustomResourceMetadata : AResourceMetadata
    {
        /// <summary>
        /// Name of the resource
        /// </summary>
        /// <value>The name of the friendly.</value>
        public string FriendlyName { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomResourceMetadata" /> class.
        /// </summary>
        public CustomResourceMetadata()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomResourceMetadata" /> class.
        /// </summary>
        /// <param name="id">Resource ID</param>
        /// <param name="friendlyName">Resource friendly name</param>
        public CustomResourceMetadata(string id, string friendlyName)
            : base(id)
        {
            // Only the friendly name can be changed through this metadata type; the id comes from
            // the base.
            this.FriendlyName = friendlyName;
        }
    }
}
