/*
 * Wraps a remote resource transfer servant proxy for client code, sending each operation's request
 * through the shared client session and turning nonzero error codes into exceptions via
 * ExceptionManager. The query helpers for backgrounds, icons, camera archives and camera presets
 * all build one GetResourceInfoRequest with serialized criteria, pass it through
 * GetResourceInfoList, and downcast the returned base resource infos to the concrete type the
 * caller asked for. Server events handed to ProcessServerEvents are sorted by runtime type and
 * re-raised as the ResourcesAdded, ResourcesUpdated or ResourcesDeleted .NET events. Clean drops
 * the remote proxy reference, so the operations are only usable before it is called.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Exceptions;
using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Servants
{
    /// <summary>
    /// <see cref="IServantProxy"/> implementation for the resource transfer servant.
    /// </summary>
    public class ResourceTransferServantProxy : IServantProxy
    {
        /// <summary>
        /// Kind codes passed as the second argument of every GetResourceInfoRequest built here:
        /// image queries send 1, archive queries 0 and preset queries 3.
        /// </summary>
        private const int RESOURCE_TYPE_IMAGE = 1;
        private const int RESOURCE_TYPE_ARCHIVE = 0;
        private const int RESOURCE_TYPE_PRESET = 3;
        private readonly ClientSession m_Session;
        /// <summary>
        /// One serializer instance is shared by every proxy object, because it is static; it turns
        /// enum and integer criteria values into the strings that Criteria carries.
        /// </summary>
        private static readonly GenericSerializer SERIALIZER = new GenericSerializer();
        /// <summary>
        /// Not readonly because Clean sets it to null; every remote operation below dereferences it
        /// inside the session action.
        /// </summary>
        private ResourceTransferServantPrx m_ResourceTransferServantPrx;

        public ResourceTransferServantProxy(ClientSession session, ResourceTransferServantPrx resourceTransferServant)
        {
            m_Session = session;
            m_ResourceTransferServantPrx = resourceTransferServant;
        }

        /// <summary>
        /// Ice checkedCast asks the remote object whether it supports the ResourceTransferServant
        /// interface and yields null when it does not, so the chained constructor may store a null
        /// proxy.
        /// </summary>
        public ResourceTransferServantProxy(ClientSession session, Ice.ObjectPrx resourceTransferServant)
            : this(session, ResourceTransferServantPrxHelper.checkedCast(resourceTransferServant))
        {
        }

        #region Resource transfer operations

        public void DeleteResource(AResourceInfo resourceToDelete)
        {
            // The remote call runs inside the session's ExecuteAction rather than directly, so the
            // session wraps every servant call the same way.
            m_Session.ExecuteAction(() =>
                {
                    var request = new DeleteResourceRequest {ResourceInfo = resourceToDelete};
                    ResultContainer resultContainer = m_ResourceTransferServantPrx.DeleteResource(request);

                    // A zero error code means success; any other value is handed to
                    // ExceptionManager together with the full result container.
                    if (resultContainer.ErrorCode != 0)
                    {
                        ExceptionManager.ThrowMethodException(resultContainer);
                    }
                });
        }

        public void DeleteResources(List<AResourceInfo> resourcesToDelete)
        {
            m_Session.ExecuteAction(() =>
                {
                    // The whole list travels in one request, so the servant receives every
                    // deletion in a single remote call.
                    var request = new DeleteResourcesRequest {ResourcesInfo = resourcesToDelete};
                    ResultContainer resultContainer = m_ResourceTransferServantPrx.DeleteResources(request);

                    if (resultContainer.ErrorCode != 0)
                    {
                        ExceptionManager.ThrowMethodException(resultContainer);
                    }
                });
        }

        public List<CustomResourceInfo> GetAllBackgrounds()
        {
            // One request with a single criterion: ResourceType equal to the serialized Background
            // value, with the image kind code.
            var request = new List<GetResourceInfoRequest>
                {
                    new GetResourceInfoRequest(
                        new List<Criteria>
                                {
                                    new Criteria("ResourceType",
                                        SERIALIZER.Serialize(Enumerations.ResourceType
                                            .Background))
                                },
                        RESOURCE_TYPE_IMAGE)
                };
            List<AResourceInfo> result = GetResourceInfoList(request);
            // Infos that are not CustomResourceInfo come back as null entries rather than being
            // dropped, so the result has the same count as the server's list.
            return ConvertToCustomResources(result);
        }

        public List<CustomResourceInfo> GetAllIcons()
        {
            // Same shape as the background query, differing only in the serialized ResourceType
            // value, which is Icon here.
            var request = new List<GetResourceInfoRequest>
                {
                    new GetResourceInfoRequest(
                        new List<Criteria>
                                {
                                    new Criteria("ResourceType",
                                        SERIALIZER.Serialize(Enumerations.ResourceType.Icon))
                                },
                        RESOURCE_TYPE_IMAGE)
                };
            List<AResourceInfo> result = GetResourceInfoList(request);
            return ConvertToCustomResources(result);
        }

        private static List<CustomResourceInfo> ConvertToCustomResources(List<AResourceInfo> resourceInfos)
        {
            // ConvertAll keeps order and length, applying the downcast below to each element.
            return resourceInfos.ConvertAll(ConvertToCustomResource);
        }

        private static CustomResourceInfo ConvertToCustomResource(AResourceInfo resourceInfo)
        {
            // The as operator returns null instead of throwing when the element has another
            // runtime type.
            return resourceInfo as CustomResourceInfo;
        }

        public List<CameraArchiveInfo> GetCameraArchivesFromCamera(string cameraId, int count)
        {
            // Two criteria go in the same request: the camera URN as given, and LastCount holding
            // the serialized count.
            var request = new List<GetResourceInfoRequest>
                {
                    new GetResourceInfoRequest(
                        new List<Criteria>
                                {
                                    new Criteria("CameraUrn", cameraId),
                                    new Criteria("LastCount", SERIALIZER.Serialize(count))
                                },
                        RESOURCE_TYPE_ARCHIVE)
                };
            List<AResourceInfo> result = GetResourceInfoList(request);
            return ConvertToCameraArchives(result);
        }

        public List<CameraArchiveInfo> GetCameraArchivesSince(string cameraId, DateTime date)
        {
            var request = new List<GetResourceInfoRequest>
                {
                    new GetResourceInfoRequest(
                        new List<Criteria>
                                {
                                    new Criteria("CameraUrn", cameraId),
                                    new Criteria("Ticks", date.Ticks.ToString())
                                },
                        RESOURCE_TYPE_ARCHIVE)
                };
            List<AResourceInfo> result = GetResourceInfoList(request);
            return ConvertToCameraArchives(result);
        }

        private static List<CameraArchiveInfo> ConvertToCameraArchives(List<AResourceInfo> resourceInfos)
        {
            // Same order-preserving downcast pattern as the custom resource conversion, with
            // non-archive entries becoming null.
            return resourceInfos.ConvertAll(ConvertToCameraArchive);
        }

        private static CameraArchiveInfo ConvertToCameraArchive(AResourceInfo resourceInfo)
        {
            return resourceInfo as CameraArchiveInfo;
        }

        public List<CameraPresetInfo> GetAllCameraPresets()
        {
            var request = new List<GetResourceInfoRequest>
                {
                    new GetResourceInfoRequest(null, RESOURCE_TYPE_PRESET)
                };
            List<AResourceInfo> result = GetResourceInfoList(request);
            return ConvertToCameraPresets(result);
        }

        public CameraPresetInfo GetCameraPresetById(int presetId)
        {
            var request = new List<GetResourceInfoRequest>
                {
                    new GetResourceInfoRequest(
                        new List<Criteria>
                                {
                                    new Criteria("PresetId", SERIALIZER.Serialize(presetId))
                                },
                        RESOURCE_TYPE_PRESET)
                };
            List<AResourceInfo> result = GetResourceInfoList(request);
            // An empty or null reply yields null instead of an exception; when several presets
            // match, only the first is used.
            if (result == null || result.Count <= 0)
            {
                return null;
            }
            // The first entry is downcast, so a non-preset info here also yields null.
            return ConvertToCameraPreset(result[0]);
        }

        public List<CameraPresetInfo> GetCameraPresetsFromCamera(string cameraUrn)
        {
            var request = new List<GetResourceInfoRequest>
                {
                    new GetResourceInfoRequest(
                        new List<Criteria>
                                {
                                    new Criteria("CameraUrn", cameraUrn)
                                },
                        RESOURCE_TYPE_PRESET)
                };
            List<AResourceInfo> result = GetResourceInfoList(request);
            return ConvertToCameraPresets(result);
        }

        private static List<CameraPresetInfo> ConvertToCameraPresets(List<AResourceInfo> resourceInfos)
        {
            // Each info is downcast to CameraPresetInfo; entries of any other type become null in
            // the same position.
            return resourceInfos.ConvertAll(ConvertToCameraPreset);
        }

        private static CameraPresetInfo ConvertToCameraPreset(AResourceInfo resourceInfo)
        {
            return resourceInfo as CameraPresetInfo;
        }

        public ResourceData GetResource(AResourceInfo resourceInfo)
        {
            // The lambda's return value becomes this method's return value through ExecuteAction.
            return m_Session.ExecuteAction(() =>
                {
                    var request = new GetResourceRequest {ResourceInfo = resourceInfo};
                    ResourceResult result = m_ResourceTransferServantPrx.GetResource(request);

                    // Here the error code sits inside the nested RequestResult, not on the
                    // returned object itself.
                    if (result.RequestResult.ErrorCode != 0)
                    {
                        ExceptionManager.ThrowMethodException(result.RequestResult);
                        // The null is what the lambda yields only if ThrowMethodException returns
                        // instead of throwing.
                        return null;
                    }

                    return result.Resource;
                });
        }

        /// <summary>
        /// Gets a list of <see cref="AResourceInfo"/> from servant for given resource requests.
        /// </summary>
        /// <param name="resourceInfoRequests">List of <see cref="GetResourceInfoRequest"/>.</param>
        /// <returns>A list of <see cref="AResourceInfo"/>.</returns>
        public List<AResourceInfo> GetResourceInfoList(List<GetResourceInfoRequest> resourceInfoRequests)
        {
            return m_Session.ExecuteAction(() =>
                {
                    // All query helpers above funnel through this method, each passing a list
                    // holding one request; callers may pass several to batch them in one call.
                    var request = new ResourceInfoListRequest {GetResourceInfoRequests = resourceInfoRequests};
                    ResourceInfoListResult result = m_ResourceTransferServantPrx.GetResourceInfoList(request);

                    if (result.RequestResult.ErrorCode != 0)
                    {
                        // The whole list result, not just its RequestResult, goes to a dedicated
                        // exception helper for this call.
                        ExceptionManager.ThrowGetResourceInfoListException(result);
                        // Reached only if the exception helper returns; the caller then receives
                        // null.
                        return null;
                    }

                    return result.ResourceInfos;
                });
        }

        public List<ResourceCapabilities> GetServerCapabilities()
        {
            return m_Session.ExecuteAction(() =>
                {
                    // No request object is built; the servant call takes no arguments.
                    ServerCapabilitiesResult result = m_ResourceTransferServantPrx.GetServerCapabilities();

                    // This result type names its status field ResultRequest, unlike the
                    // RequestResult used by the other result types.
                    if (result.ResultRequest.ErrorCode != 0)
                    {
                        ExceptionManager.ThrowMethodException(result.ResultRequest);
                        return null;
                    }

                    // The capabilities list is nested one level deeper, inside the Capabilities
                    // object of the result.
                    return result.Capabilities.Capabilities;
                });
        }

        public void SetResourceMetadata(AResourceMetadata resourceMetadata)
        {
            m_Session.ExecuteAction(() =>
                {
                    // A single metadata object is wrapped alone; the plural method below sends a
                    // whole list in one request.
                    var request = new SetResourceMetadataRequest
                        {
                            ResourceMetadata = resourceMetadata
                        };
                    ResultContainer result = m_ResourceTransferServantPrx.SetResourceMetadata(request);

                    if (result.ErrorCode != 0)
                    {
                        ExceptionManager.ThrowMethodException(result);
                    }
                });
        }

        public void SetResourcesMetadata(List<AResourceMetadata> resourcesMetadata)
        {
            m_Session.ExecuteAction(() =>
                {
                    var request = new SetResourcesMetadataRequest
                        {
                            ResourcesMetadata = resourcesMetadata
                        };
                    // The whole list goes in one remote call, so one error code covers every
                    // metadata entry.
                    ResultContainer result = m_ResourceTransferServantPrx.SetResourcesMetadata(request);

                    if (result.ErrorCode != 0)
                    {
                        ExceptionManager.ThrowMethodException(result);
                    }
                });
        }

        public event EventHandler<ResourceInfosEventArgs> ResourcesAdded;

        /// <summary>
        /// Raises ResourcesAdded with this proxy as sender; with no subscribers nothing happens.
        /// </summary>
        private void FireResourceAddedEvent(List<AResourceInfo> resourceInfos)
        {
            if (ResourcesAdded != null)
            {
                ResourcesAdded(this, new ResourceInfosEventArgs(resourceInfos));
            }
        }

        public event EventHandler<ResourceInfosEventArgs> ResourcesUpdated;

        /// <summary>
        /// Raises ResourcesUpdated with the given list; with no subscribers nothing happens.
        /// </summary>
        private void FireResourcesUpdatedEvent(List<AResourceInfo> resourceInfos)
        {
            if (ResourcesUpdated != null)
            {
                ResourcesUpdated(this, new ResourceInfosEventArgs(resourceInfos));
            }
        }

        public event EventHandler<ResourceInfosEventArgs> ResourcesDeleted;

        /// <summary>
        /// Raises ResourcesDeleted with the given list; with no subscribers nothing happens.
        /// </summary>
        private void FireResourcesDeletedEvent(List<AResourceInfo> resourceInfos)
        {
            if (ResourcesDeleted != null)
            {
                ResourcesDeleted(this, new ResourceInfosEventArgs(resourceInfos));
            }
        }

        #endregion

        #region Implementation of IServantProxy

        public string ServantIdentity
        {
            // Constant name that this proxy reports through IServantProxy for the servant it
            // wraps.
            get { return "ResourceTransferServant"; }
        }

        public void ProcessServerEvents(IEnumerable<ServerEvent> serverEvents)
        {
            // A null sequence is treated as having no events.
            if (serverEvents == null)
            {
                return;
            }

            // Events are handled in sequence order and each handler runs on the calling thread
            // before the next event is examined.
            foreach (ServerEvent serverEvent in serverEvents)
            {
                // Type tests run in a fixed order: added, then updated, then deleted; the first
                // match wins.
                var resourcesAdded = serverEvent as ResourcesAddedServerEvent;
                if (resourcesAdded != null)
                {
                    FireResourceAddedEvent(resourcesAdded.ResourcesInfo);
                }
                else
                {
                    var resourceStatusChanged = serverEvent as ResourcesUpdatedServerEvent;
                    if (resourceStatusChanged != null)
                    {
                        FireResourcesUpdatedEvent(resourceStatusChanged.ResourcesInfo);
                    }
                    else
                    {
                        // An event of any other type, or a null element, matches none of the casts
                        // and is skipped.
                        var resourcesRemoved = serverEvent as ResourcesDeletedServerEvent;
                        if (resourcesRemoved != null)
                        {
                            FireResourcesDeletedEvent(resourcesRemoved.ResourcesInfo);
                        }
                    }
                }
            }
        }

        #endregion

        #region Cleanup

        public void Clean()
        {
            // After this the servant operations above have no proxy to call, so Clean must come
            // after the last operation.
            m_ResourceTransferServantPrx = null;
        }

        #endregion
    }
}
