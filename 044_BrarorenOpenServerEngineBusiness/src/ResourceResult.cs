namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;

    /// <summary>
    /// Pairs an operation result with the single resource it returned.
    /// </summary>
    public class ResourceResult
    {
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>The result.</value>
        public Result Result { get; set; }

        /// <summary>
        /// Gets or sets the resource.
        /// </summary>
        /// <value>The resource.</value>
        public Resource Resource { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceResult" /> class.
        /// </summary>
        public ResourceResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceResult" /> class.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="resource">The resource.</param>
        public ResourceResult(Result result, Resource resource)
        {
            // Either value may be null; nothing ties the resource to a successful result here.
            this.Result = result;
            this.Resource = resource;
        }
    }
}
