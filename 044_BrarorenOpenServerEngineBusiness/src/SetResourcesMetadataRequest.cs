/*
 * Carries a list of AResourceMetadata entries for a batch metadata request.
 */
namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    using System.Collections.Generic;

    public class SetResourcesMetadataRequest
    {
        /// <summary>
        /// Gets or sets the info.
        /// </summary>
        /// <value>The info.</value>
        public List<AResourceMetadata> AResourcesMetadata { get; set; }

        public SetResourcesMetadataRequest()
        {
            // Starting with an empty list lets callers add entries without a null check.
            this.AResourcesMetadata = new List<AResourceMetadata>();
        }
    }
}
