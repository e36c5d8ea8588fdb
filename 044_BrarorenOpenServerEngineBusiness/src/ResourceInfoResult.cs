namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    using System.Collections.Generic;
    using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;

    /// <summary>
    /// Pairs an operation result with the resources it found.
    /// </summary>
    public class ResourceInfoResult
    {
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>The result.</value>
        public Result Result { get; set; }

        /// <summary>
        /// Gets or sets the resources.
        /// </summary>
        /// <value>The resources.</value>
        public List<AResourceInfo> ResourcesInfo { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceInfoResult" /> class.
        /// </summary>
        public ResourceInfoResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceInfoResult" /> class.
        /// </summary>
        /// <param name="resourcesInfo">The resources info.</param>
        /// <param name="result">The result.</param>
        public ResourceInfoResult(List<AResourceInfo> resourcesInfo, Result result)
        {
            // The list reference is stored as given, so a null list is kept as null.
            this.Result = result;
            this.ResourcesInfo = resourcesInfo;
        }
    }
}
