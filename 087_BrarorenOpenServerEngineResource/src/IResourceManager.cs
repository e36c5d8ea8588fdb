/*
 * Declares the contract for a resource manager in the transfer engine: creating, closing,
 * deleting, querying and tagging resources with metadata, reporting capabilities and supported
 * types, and announcing changes through events.
 */
using System.Collections.Generic;
using Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.ResourceTransferEngine
{
    public interface IResourceManager
    {
        ResourceResult CreateResource(AResourceInfo resourceInfo);

        /// <summary>
        /// Unlike the other operations, closing returns nothing, so callers get no result value
        /// back from it.
        /// </summary>
        void CloseResource(ResourceState state);

        Result DeleteResources(List<AResourceInfo> resourcesInfo);

        ResourceCapabilities GetCapabilities();

        ResourceResult GetResources(AResourceInfo resourceInfo);

        ResourceInfoResult GetResourceInfo(ResourceCriteria resourceCriteria);

        Result SetResourcesMetadata(List<AResourceMetadata> resourcesMetadata);

        List<System.Type> SupportedTypes { get; }

        List<ServerResourceType> SupportedServerResourceTypes { get; }

        /// <summary>
        /// Each of the three change events carries a list, so one notification can cover several
        /// resources.
        /// </summary>
        event Action<List<AResourceInfo>> ResourceAdded;

        event Action<List<AResourceInfo>> ResourceUpdated;

        event Action<List<AResourceInfo>> ResourceDeleted;

        List<Resource> GetOpenResources();
    }
}
