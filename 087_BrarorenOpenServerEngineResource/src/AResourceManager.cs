using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using log4net;
using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.ResourceTransferEngine
{
    /// <summary>
    /// Abstract class that has to be extended by implementations of IResourceManager
    /// </summary>
    public abstract class AResourceManager : IResourceManager
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.ResourceTransferEngine");

        public AResourceManager()
        {
        }

        public abstract ResourceResult CreateResource(AResourceInfo resourceInfo);

        public abstract void CloseResource(ResourceState state);

        public abstract Result DeleteResources(List<AResourceInfo> resourcesInfo);

        public abstract ResourceCapabilities GetCapabilities();

        public abstract ResourceResult GetResources(AResourceInfo resourceInfo);

        public abstract ResourceInfoResult GetResourceInfo(ResourceCriteria resourceCriteria);

        public abstract Result SetResourcesMetadata(List<AResourceMetadata> resourcesMetadata);

        public event Action<List<AResourceInfo>> ResourceAdded;

        public event Action<List<AResourceInfo>> ResourceUpdated;

        public event Action<List<AResourceInfo>> ResourceDeleted;

        /// <summary>
        /// Holds the transfers in progress; CheckConstraints reads it to count pending uploads and
        /// their sizes.
        /// </summary>
        protected List<Resource> _openResources = new List<Resource>();

        public abstract List<Type> SupportedTypes { get; }

        public abstract List<ServerResourceType> SupportedServerResourceTypes { get; }

        /// <summary>
        /// Checks that upload is allowed for the resource depending on the available capabilities
        /// </summary>
        /// <param name="resourceInfo">The information about the resource the client wants to upload</param>
        /// <param name="result">the result for the client containing the information for the error</param>
        /// <returns>True if the resource can be uploaded</returns>
        protected virtual bool CheckConstraints(AResourceInfo resourceInfo, out ResourceResult result)
        {
            var capabilities = GetCapabilities();
            int uploadSize = 0;
            int uploadnumber = 0;
            // Only uploads in progress are summed; open downloads take no new space and are
            // skipped.
            _openResources.ForEach(res =>
            {
                if (res.TransferType == TransferType.Upload)
                {
                    // The running total is an int, so very large sizes can overflow it and the
                    // comparisons below.
                    uploadSize += res.ResourceInfo.Size;
                    uploadnumber++;
                }
            });

            // Open uploads count against capacity too, since their bytes are not yet in UsedSpace.
            // Example: UsedSpace 800, Capacity 1000, one open upload of 150, new resource 100: 800
            // + 100 + 150 = 1050 > 1000, so the upload is refused with -45.
            if (capabilities.UsedSpace + resourceInfo.Size + uploadSize > capabilities.Capacity)
            {
                logger.Error($"CreateResource error: The resource cannot be uploaded, not enough space left.");
                result = new ResourceResult(new Result(-45, null), null);
                return false;
            }
            // Exact equality, not >=: only the exact count at the limit is refused, so a total
            // already above MaxNumberOfResources passes this check.
            if (capabilities.NumberOfResources + uploadnumber == capabilities.MaxNumberOfResources)
            {
                logger.Error($"CreateResource error: The resource cannot be uploaded, maximum number of resources reached.");
                result = new ResourceResult(new Result(-46, null), null);
                return false;
            }

            // On success the out result is null; callers must check the return value before
            // reading it.
            result = null;
            return true;
        }

        /// <summary>
        /// Checks the format of the received identifier and logs any errors
        /// </summary>
        /// <param name="id">Identifier of the resource</param>
        /// <param name="errorMessage">The message to display in case of error</param>
        /// <param name="parsed">The parsed identifier, 0 if the id was not a valid integer</param>
        /// <param name="resultError">Returns error result, null if no error</param>
        /// <returns>True if the id was a valid integer</returns>
        protected bool TryParseId(string id, string errorMessage, out int parsed, out ResultData resultError)
        {
            var parsing = 0;
            try
            {
                // Int32.Parse throws for null, non-numeric or out-of-range text; every such case
                // lands in the catch below.
                parsing = Int32.Parse(id);
            }
            catch (Exception ex)
            {
                logger.Error(errorMessage, ex);
                parsed = 0;
                // A null id is recorded as an empty string so the error result never carries null.
                resultError = new ResultData(id ?? string.Empty, ElementType.Resource, string.Empty, -2);
                return false;
            }
            parsed = parsing;
            resultError = null;
            return true;
        }

        /// <summary>
        /// Gets the list of open resources
        /// </summary>
        /// <returns>the list of open resources</returns>
        public virtual List<Resource> GetOpenResources()
        {
            // The live list is returned, not a copy, so callers that change it change the state
            // used by CheckConstraints.
            return _openResources;
        }

        /// <summary>
        /// Triggers the ResourceAdded event
        /// </summary>
        /// <param name="resInfo">The resources info to pass as parameter</param>
        public virtual void OnResourceAdded(List<AResourceInfo> resInfo)
        {
            // The null check skips raising the event when no listener is subscribed, since
            // invoking a null delegate would throw.
            if (ResourceAdded != null)
                ResourceAdded(resInfo);
        }

        /// <summary>
        /// Triggers the ResourceUpdated event
        /// </summary>
        /// <param name="resInfo">The resources info to pass as parameter</param>
        public virtual void OnResourceUpdated(List<AResourceInfo> resInfo)
        {
            if (ResourceUpdated != null)
                ResourceUpdated(resInfo);
        }

        /// <summary>
        /// Triggers the ResourceDeleted event
        /// </summary>
        /// <param name="resInfo">The resources info to pass as parameter</param>
        public virtual void OnResourceDeleted(List<AResourceInfo> resInfo)
        {
            if (ResourceDeleted != null)
                ResourceDeleted(resInfo);
        }
    }
}
