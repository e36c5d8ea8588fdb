/*
 * Wraps one AResourceMetadata, or a subclass such as CustomResourceMetadata, as a request; the
 * parameterless constructor leaves it null.
 */
namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    public class SetResourceMetadataRequest
    {
        public SetResourceMetadataRequest()
        {
        }

        /// <summary>
        /// Keeps the reference as given, so later changes to that object show through.
        /// </summary>
        public SetResourceMetadataRequest(AResourceMetadata data)
        {
            AResourceMetadata = data;
        }

        /// <summary>
        /// Gets or sets the info.
        /// </summary>
        /// <value>The info.</value>
        public AResourceMetadata AResourceMetadata { get; set; }
    }
}
