#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;

using log4net;
#endregion

namespace Braroren.Open.Server.Engine.ResourceTransferEngine
{
    /// <summary>
    /// Implements a Camera archives resource manager.
    /// </summary>
    public class CameraArchiveResourceManager : AResourceManager
    {
        #region Private Attributes

        // Camera archives relative path.
        private const string CAMERA_ARCHIVES_PATH = @"Data\CameraArchives\";

        // Resource transfer engine logger.
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.ResourceTransferEngine");

        // Resource capacity - internally used.
        private const int RESOURCE_CAPACITY = 10485760;

        // Resource Maximum count - internally used.
        private const int RESOURCE_MAX_COUNT = int.MaxValue;

        // Resource access rights - internally used.
        private const AccessRight ACCESS_RIGHTS = AccessRight.Read | AccessRight.Delete;

        // Resource capabilites.
        private ResourceCapabilities m_Capabilities = new ResourceCapabilities()
        {
            AccessRights = ACCESS_RIGHTS,
            Capacity = RESOURCE_CAPACITY,
            CompressionAllowed = true,
            FreeSpace = 0,
            MaxNumberOfResources = RESOURCE_MAX_COUNT,
            MultipleGetAllowed = true,
            NumberOfResources = 0,
            UsedSpace = 0,
            Type = ResourceCapabilitiesType.Normal,
        };

        // Allow to keep track of the resources that are currently being transferred.
        private List<Resource> m_Resources = new List<Resource>();
        #endregion

        #region Constructor
        /// <summary>
        /// Class constructor 
        /// </summary>
        public CameraArchiveResourceManager()
        {
            // The handler is added to the data layer's event and never removed, so the data layer
            // keeps this manager alive and calls it for every archive change.
            DALAccessor.Instance.DataLayer.CameraArchiveChanged += OnCameraArchiveChanged;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// This function is called when the data access layer notifies us that a camera archives resource has changed.
        /// </summary>
        /// <param name="sourceEvent">Event that changed the camera archives resource</param>
        /// <param name="source">Camera archives resource that has changed</param>
        private void OnCameraArchiveChanged(ChangeActionEvent sourceEvent, CameraArchiveBOV4 source)
        {
            // Only additions and deletions are passed to subscribers; any other change action is
            // ignored.
            switch (sourceEvent)
            {
                // If a camera archive has been added then notify subscribers.
                case ChangeActionEvent.DataAdded:
                    {
                        // Each notification carries exactly one archive.
                        List<AResourceInfo> notified = new List<AResourceInfo>();
                        notified.Add(CameraArchiveBOV4ToAResourceInfo(source));
                        OnResourceAdded(notified);
                    }
                    break;

                // If a camera archive has been removed then notify subscribers.
                case ChangeActionEvent.DataDeleted:
                    {
                        List<AResourceInfo> notified = new List<AResourceInfo>();
                        notified.Add(CameraArchiveBOV4ToAResourceInfo(source));
                        OnResourceDeleted(notified);
                    }
                    break;
            }
        }
        #endregion

        #region AResourceManager

        /// <summary>
        /// Create a new camera archives resource.
        /// </summary>
        /// <param name="resourceInfo">Information about the camera archives to create.</param>
        /// <returns>The result of the request.</returns>
        public override ResourceResult CreateResource(AResourceInfo resourceInfo)
        {
            LOGGER.ErrorFormat("CreateResource is not allowed on CameraArchiveResourceManager.");
            // Archives are created only through the data layer, never through this manager, so
            // creation always fails with RES_E_NOT_ALLOWED.
            return new ResourceResult(new Result(Result.RES_E_NOT_ALLOWED, null), null);
        }

        /// <summary>
        /// Close the specified resource.
        /// The resource is removed from the list of active resources.
        /// </summary>
        /// <param name="state">Resource state.</param>
        public override void CloseResource(ResourceState state)
        {
            Resource resourceFound;
            // The search and the later removal take the lock separately, so the stream is closed
            // without holding the lock. Only the entry with this GUID is removed; a second close
            // logs an error and does nothing.
            lock (((ICollection)m_Resources).SyncRoot)
            {
                resourceFound = m_Resources.Find(r => r.GUID == state.Resource.GUID);
            }
            if (resourceFound == null)
            {
                LOGGER.Error("Error CloseResource: cannot find the specified resource GUID.");
                return;
            }

            // Close the Resource Data, the file for example
            if (resourceFound.Data != null)
            {
                resourceFound.Data.Close();
            }

            lock (((ICollection)m_Resources).SyncRoot)
            {
                m_Resources.Remove(resourceFound);
            }
        }

        /// <summary>
        /// Delete the specified camera archives resources.
        /// </summary>
        /// <param name="resourcesInfo">List of resourceInfo to delete.</param>
        /// <returns>The result of the request.</returns>
        public override Result DeleteResources(List<AResourceInfo> resourcesInfo)
        {
            Result result = new Result(Result.RES_OK, new List<ResultData>());
            List<int> ids = new List<int>();

            foreach (AResourceInfo resInfo in resourcesInfo)
            {
                int id = 0;
                ResultData data = null;
                if (!TryParseId(resInfo.Id, string.Format("DeleteResources with ID '{0}': error while parsing ID.",
                    string.IsNullOrEmpty(resInfo.Id) ? "NullOrEmpty" : resInfo.Id), out id, out data))
                {
                    // The overall code becomes an error as soon as any one entry fails, but the
                    // other entries are still processed.
                    result.ErrorCode = Result.RES_E_INTERNAL_ERROR;
                    result.ResultSet.Add(data);
                    continue;
                }
                lock (((ICollection)m_Resources).SyncRoot)
                {
                    // Matching is by the raw Id string, as stored when GetResources opened the
                    // file. An archive stays in use until CloseResource removes its entry, and
                    // until then it is refused here.
                    if (m_Resources.Find(r => r.ResourceInfo.Id == resInfo.Id) != null)
                    {
                        LOGGER.ErrorFormat("DeleteResources with ID '{0}': Unable to delete this resource, it is currently in use.",
                            string.IsNullOrEmpty(resInfo.Id) ? "NullOrEmpty" : resInfo.Id);
                        result.ErrorCode = Result.RES_E_INTERNAL_ERROR;
                        result.ResultSet.Add(new ResultData(resInfo.Id ?? string.Empty, ElementType.Resource, string.Empty, Result.RES_E_NOT_ALLOWED));
                        continue;
                    }
                }
                ids.Add(id);
            }

            // Delete Resources.
            DALAccessor.Instance.DataLayer.RemoveCameraArchive(ids);

            return result;
        }

        /// <summary>
        /// Get Capabilities of the camera archives resource manager.
        /// </summary>
        /// <returns>The resource capabilities.</returns>
        public override ResourceCapabilities GetCapabilities()
        {
            // The values are refreshed on every call into the one shared instance, which is then
            // returned. Callers all hold the same object and see it change on later calls.
            m_Capabilities.UsedSpace = DALAccessor.Instance.DataLayer.GetCamerasArchivesSize();
            // FreeSpace is the fixed capacity minus the stored size. It goes negative once the
            // archives exceed RESOURCE_CAPACITY; for example, a stored size of 11000000 gives
            // -514240.
            m_Capabilities.FreeSpace = RESOURCE_CAPACITY - m_Capabilities.UsedSpace;
            m_Capabilities.NumberOfResources = DALAccessor.Instance.DataLayer.GetCameraArchives().Count();
            m_Capabilities.Type = ResourceCapabilitiesType.Normal;

            return m_Capabilities;
        }

        /// <summary>
        /// Get resources from the resource manager.
        /// </summary>
        /// <param name="resourceInfo">the resource to get.</param>
        /// <returns>The result of the request.</returns>
        public override ResourceResult GetResources(AResourceInfo resourceInfo)
        {
            ResourceResult resourceResult = new ResourceResult(new Result(Result.RES_OK, new List<ResultData>()), null);
            int id = 0;
            ResultData data = null;
            if (!TryParseId(resourceInfo.Id, string.Format("GetResources with ID '{0}': error while parsing ID.",
                string.IsNullOrEmpty(resourceInfo.Id) ? "NullOrEmpty" : resourceInfo.Id), out id, out data))
            {
                resourceResult.Result.ErrorCode = Result.RES_E_INTERNAL_ERROR;
                resourceResult.Result.ResultSet.Add(data);
                return resourceResult;
            }
            // The archive id is looked up to get its file path. If the path is null or missing,
            // File.OpenRead throws, and the catch below returns RES_E_FILENOTOPEN.
            string resourcePath = DALAccessor.Instance.DataLayer.GetCameraImage(id);
            try
            {
                Resource resource = new Resource();

                resourceResult.Result = new Result(Result.RES_OK, new List<ResultData>());
                
                // The stream stays open after this method returns. It is closed only in
                // CloseResource, so every successful get must be followed by a close.
                resource.Data = File.OpenRead(resourcePath);
                resource.CreationTimestamp = DateTime.Now;
                resource.GUID = Guid.NewGuid();
                resource.ResourceInfo = resourceInfo;
                resource.TransferType = TransferType.GetResource;

                resourceResult.Resource = resource;

                // The resource is registered only after the file opened, so a failed get leaves
                // nothing in use that would block DeleteResources.
                lock (((ICollection)m_Resources).SyncRoot)
                {
                    m_Resources.Add(resource);
                }
            }
            catch (Exception)
            {
                LOGGER.ErrorFormat("GetResources with ID '{0}': error while reading file '{1}'",
                    resourceInfo.Id,
                    string.IsNullOrEmpty(resourcePath) ? "NullOrEmpty" : resourcePath);
                resourceResult.Result = new Result(Result.RES_E_FILENOTOPEN, new List<ResultData>());
            }
            return resourceResult;
        }

        /// <summary>
        /// Get information about the camera archives resources.
        /// </summary>
        /// <param name="resourceCriteria">criteria to apply.</param>
        /// <returns>The result of the request.</returns>
        public override ResourceInfoResult GetResourceInfo(ResourceCriteria resourceCriteria)
        {
            ResourceInfoResult resourceInfoResult = new ResourceInfoResult(null, new Result(Result.RES_OK, null));
            List<CameraArchiveBOV4> resultList = new List<CameraArchiveBOV4>(DALAccessor.Instance.DataLayer.GetCameraArchives());

            // With no criteria, every stored archive is returned and the result stays RES_OK.
            if (resourceCriteria.Criterias == null)
            {
                resourceInfoResult.ResourcesInfo = resultList.ConvertAll(
                    cameraArchivesBO => CameraArchiveBOV4ToAResourceInfo(cameraArchivesBO));
                return resourceInfoResult;
            }

            // Criteria are applied in list order and each one narrows the same list, so filters
            // combine as AND. A bad criterion does not stop the loop; the remaining ones are still
            // applied and every error is added to the result set.
            resourceCriteria.Criterias.ForEach(crit =>
            {
                // search with CameraArchiveBO ID
                if (crit.Name == "ArchiveId")
                {
                    // Ids compare as text, so an "ArchiveId" value with leading zeros or spaces
                    // matches nothing and empties the list. Repeating the criterion keeps only
                    // archives matching every value.
                    resultList.RemoveAll(c => c.ID.ToString() != crit.Value);
                    return; // continue
                }

                // filter with CameraArchiveBO CameraUrn
                if (crit.Name == "CameraUrn")
                {
                    resultList.RemoveAll(c => c.CameraUrn != crit.Value);
                    return; // continue
                }

                // filter with CameraArchiveBO.Date
                if (crit.Name == "Ticks")
                {
                    try
                    {
                        long filterTicks = long.Parse(crit.Value);
                        // Keeps archives dated at or after the given tick count. For example, a
                        // value of 100 keeps an archive with 100 ticks and drops one with 99.
                        resultList.RemoveAll(c => c.Date.Ticks < filterTicks);
                    }
                    catch (Exception)
                    {
                        LOGGER.ErrorFormat("GetResourceInfo: error while parsing criterion {1} with value {0}.",
                            string.IsNullOrEmpty(crit.Value) ? "NullOrEmpty" : crit.Value,
                            "Ticks");
                        if (resourceInfoResult.Result.ResultSet == null)
                        {
                            resourceInfoResult.Result.ResultSet = new List<ResultData>();
                        }
                        resourceInfoResult.Result.ResultSet.Add(new ResultData(string.IsNullOrEmpty(crit.Value) ? "NullOrEmpty" : crit.Value,
                            ElementType.Parameter, "Ticks", Result.WRN_INVALID_VALUE));
                        resourceInfoResult.Result.ErrorCode = Result.RES_E_INTERNAL_ERROR;
                    }
                    return; // continue
                }

                // filter with CameraArchiveBO.CameraName
                if (crit.Name == "CameraName")
                {
                    resultList.RemoveAll(c => c.CameraName != crit.Value);
                    return; // continue
                }

                // validate the last count criterion
                if (crit.Name == "LastCount")
                {
                    int lastCount = 0;
                    ResultData data = null;
                    // A valid LastCount keeps only the most recent archives, up to that count,
                    // in their current order.
                    if (!TryParseId(crit.Value, 
                        string.Format("GetResourceInfo: error while parsing criterion {1} with value {0}.",
                            string.IsNullOrEmpty(crit.Value) ? "NullOrEmpty" : crit.Value, "LastCount"),
                        out lastCount, out data))
                    {
                        resourceInfoResult.Result.ErrorCode = Result.RES_E_INTERNAL_ERROR;
                        if (resourceInfoResult.Result.ResultSet == null)
                        {
                            resourceInfoResult.Result.ResultSet = new List<ResultData>();
                        }
                        resourceInfoResult.Result.ResultSet.Add(data);
                        // On a bad LastCount the error is recorded and the loop moves on to the
                        // next criterion, as it does after any other criterion.
                        return;
                    }
                    List<CameraArchiveBOV4> lastArchives = resultList.OrderByDescending(c => c.Date).Take(lastCount).ToList();
                    resultList.RemoveAll(c => !lastArchives.Contains(c));
                    return; // continue
                }

                // A criterion was undefined, set the value to "" and return error
                LOGGER.ErrorFormat("GetResourceInfo with criterion '{0}': Criterion not exist.", string.IsNullOrEmpty(crit.Name) ? "NullOrEmpty" : crit.Name);
                if (resourceInfoResult.Result.ResultSet == null)
                {
                    resourceInfoResult.Result.ResultSet = new List<ResultData>();
                }
                resourceInfoResult.Result.ResultSet.Add(new ResultData(string.IsNullOrEmpty(crit.Value) ? "NullOrEmpty" : crit.Value,
                    ElementType.Parameter, "", Result.WRN_NOT_EXIST));
                resourceInfoResult.Result.ErrorCode = Result.RES_E_INTERNAL_ERROR;
            });

            // Create a new ResourceInfo for each selected archived cameras.
            if (resourceInfoResult.Result.ErrorCode == Result.RES_OK)
            {
                resourceInfoResult.ResourcesInfo = resultList.ConvertAll(
                 cameraArchivesBO => CameraArchiveBOV4ToAResourceInfo(cameraArchivesBO));
            }

            return resourceInfoResult;
        }

        /// <summary>
        /// This method is not allowed for this resource manager.
        /// </summary>
        /// <param name="resourcesMetadata">List of resourcesMetadata to set.</param>
        /// <returns>The result of the request.</returns>
        public override Result SetResourcesMetadata(List<AResourceMetadata> resourcesMetadata)
        {
            LOGGER.ErrorFormat("SetResourcesMetadata is not allowed on CameraArchiveResourceManager.");
            return new Result(Result.RES_E_NOT_ALLOWED, new List<ResultData>());
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Get the resources types supported by the resource manager.
        /// </summary>
        /// <value>
        /// Resources types supported by the resource manager.
        /// </value>
        public override List<Type> SupportedTypes
        {
            get 
            {
                // A new list is built on each read, so callers may change it without affecting
                // this manager.
                List<Type> supportedTypes = new List<Type>();
                supportedTypes.Add(typeof(CameraArchiveInfo));
                return supportedTypes;
            }
        }

        /// <summary>
        /// Get the resources server types supported by the resource manager.
        /// </summary>
        /// <value>
        /// Resources server types supported by the resource manager.
        /// </value>
        public override List<ServerResourceType> SupportedServerResourceTypes
        {
            get 
            {
                List<ServerResourceType> supportedServerResourceTypes = new List<ServerResourceType>();
                supportedServerResourceTypes.Add(ServerResourceType.CameraArchives);
                return supportedServerResourceTypes;
            }
        }


        #endregion

        /// <summary>
        /// Convert CameraArchiveBOV4 to CameraArchiveInfo.
        /// </summary>
        /// <param name="cameraArchivesBO">CameraArchiveBO to convert.</param>
        /// <returns>A CameraArchiveInfo with values of the CameraArchiveBOV4.</returns>
        private AResourceInfo CameraArchiveBOV4ToAResourceInfo(CameraArchiveBOV4 cameraArchivesBO)
        {
            FileInfo archivePath = new FileInfo(cameraArchivesBO.ArchivePath);
            return new CameraArchiveInfo(
                    cameraArchivesBO.ID.ToString(),
                    cameraArchivesBO.Date,
                    cameraArchivesBO.CameraName,
                    cameraArchivesBO.Size,
                    cameraArchivesBO.CameraUrn,
                    cameraArchivesBO.NotificationId,
                    CAMERA_ARCHIVES_PATH + cameraArchivesBO.CameraUrnInUrl + "\\" + archivePath.Name);
        }
    }
}
