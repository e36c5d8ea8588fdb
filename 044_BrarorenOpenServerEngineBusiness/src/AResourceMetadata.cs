namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    /// <summary>
    /// Base for metadata updates; only Id identifies which stored resource the update applies to.
    /// </summary>
    public abstract class AResourceMetadata
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AResourceMetadata" /> class.
        /// </summary>
        public AResourceMetadata()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AResourceMetadata" /> class.
        /// </summary>
        /// <param name="id">The id.</param>
        public AResourceMetadata(string id)
        {
            // The id is stored unchecked; a null id leaves the update without a target.
            this.Id = id;
        }
    }
}
