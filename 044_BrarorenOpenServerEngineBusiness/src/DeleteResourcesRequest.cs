namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    using System.Collections.Generic;

    /// <summary>
    /// Asks for several resources to be deleted at once.
    /// </summary>
    public class DeleteResourcesRequest
    {
        /// <summary>
        ///   Gets or sets the resources info.
        /// </summary>
        /// <value>The resources info.</value>
        public List<AResourceInfo> ResourcesInfo { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteResourcesRequest" /> class.
        /// </summary>
        public DeleteResourcesRequest()
        {
            // Starts with an empty list so callers can add items without a null check; the setter
            // can still replace it with null.
            this.ResourcesInfo = new List<AResourceInfo>();
        }
    }
}
