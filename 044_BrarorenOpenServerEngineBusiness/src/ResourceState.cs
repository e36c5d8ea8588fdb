namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    /// <summary>
    /// Outcome of one transfer: its direction, whether it succeeded, and the resource involved.
    /// </summary>
    public class ResourceState
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceState" /> class.
        /// </summary>
        public ResourceState()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceState" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="success">if set to <c>true</c> [success].</param>
        /// <param name="res">The res.</param>
        public ResourceState(TransferType type, bool success, Resource res)
        {
            // Transfer defaults to Download under the parameterless constructor, as the enum's
            // zero value.
            this.Transfer = type;
            this.IsSuccessful = success;
            // The resource may be null, and the stream inside it is not managed here.
            this.Resource = res;
        }

        #region Properties
        /// <summary>
        /// Gets or sets the transfer.
        /// </summary>
        /// <value>The transfer.</value>
        public TransferType Transfer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is successful.
        /// </summary>
        /// <value><c>true</c> if this instance is successful; otherwise, <c>false</c>.</value>
        public bool IsSuccessful { get; set; }

        /// <summary>
        /// Gets or sets the resource.
        /// </summary>
        /// <value>The resource.</value>
        public Resource Resource { get; set; }
        #endregion
    }
}
