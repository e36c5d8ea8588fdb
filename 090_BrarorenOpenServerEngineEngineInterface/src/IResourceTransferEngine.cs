/*
 * Declares the resource transfer contract. Three events each carry a list of AResourceInfo, for
 * added, updated and deleted resources. The client-facing calls return their outcome as a
 * ResourceResult, ResourceInfoResult or Result object. The GetAllResources overloads and the
 * Remove methods instead work with ResourceBO lists and int ids.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;

namespace Braroren.Open.Server.Engine.EngineInterface
{
    /// <summary>
    /// The resource transfer engine: camera archives and presets, custom resources and the default
    /// icons and backgrounds.
    /// </summary>
    public interface IResourceTransferEngine
    {
        event Action<List<AResourceInfo>> ResourceAdded;

        event Action<List<AResourceInfo>> ResourceUpdated;

        event Action<List<AResourceInfo>> ResourceDeleted;

        /// <summary>
        /// CloseResource takes the ResourceState object and returns nothing, so it gives the caller
        /// no outcome.
        /// </summary>
        void CloseResource(ResourceState resourceState);

        ResourceResult CreateResource(AResourceInfo resourceInfo);

        Result DeleteResources(List<AResourceInfo> resourcesInfo);

        ServerCapabilities GetCapabilities();

        ResourceResult GetResources(AResourceInfo resourceInfo);

        ResourceInfoResult GetResourcesInfo(List<ResourceCriteria> resourcesCriteria);

        Result SetResourcesMetadata(List<AResourceMetadata> resourcesMetadata);

        List<ResourceBO> GetAllResources();

        List<ResourceBO> GetAllResources(ResourceType type);

        List<ResourceBO> GetAllResources(ResourceKind kind);

        List<ResourceBO> GetAllResources(ResourceType type, ResourceKind kind);

        void RemoveAllResources();

        void RemoveResourcesByIds(List<int> ids);
    }
}
