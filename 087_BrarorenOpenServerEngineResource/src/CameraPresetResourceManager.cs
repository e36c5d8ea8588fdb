/*
 * Serves camera preset images as read-only resources, reading JPEG files from a folder beside the
 * executing assembly and listing preset descriptions from the data layer. GetResources opens a
 * file stream, wraps it in a Resource with a new GUID and keeps it in m_Resources until
 * CloseResource closes the stream and drops the entry by that GUID. GetResourceInfo narrows the
 * stored presets by criteria and converts each one to a CameraPresetInfo. Creating, deleting or
 * setting metadata is refused with WrongEngineCall, and capabilities report only the preset count
 * from the data layer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using log4net;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;

using Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects;

namespace Braroren.Open.Server.Engine.ResourceTransferEngine
{
    /// <summary>
    /// This class provides camera preset resources manager
    /// </summary>
    public class CameraPresetResourceManager : AResourceManager
    {
        /// <summary>
        /// Relative to m_RootPath; GetResources resolves files under it and
        /// CameraPresetBOV3ToAResourceInfo prefixes the advertised file path with it.
        /// </summary>
        const string CAMERA_ARCHIVES_PATH = "Data\\CameraPresets\\";
        /// <summary>
        /// 10 * 1024 * 1024 = 10,485,760, reported as Capacity in the capabilities.
        /// </summary>
        const int RESOURCE_CAPACITY = 10 * 1024 * 1024;
        /// <summary>
        /// int.MaxValue sets no practical limit on the advertised resource count.
        /// </summary>
        const int RESOURCE_MAX_COUNT = int.MaxValue;
        const AccessRight ACCESS_RIGHTS = AccessRight.ReadOnly;

        /// <summary>
        /// One static logger shared by every instance of this manager.
        /// </summary>
        static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.Core.ResourceTransferEngine");
        
        string m_RootPath = string.Empty;
        string m_CameraPresetsPath = string.Empty;

        /// <summary>
        /// A single capabilities object; GetCapabilities refreshes some of its fields on each call
        /// and returns this same instance.
        /// </summary>
        ResourceCapabilities m_Capabilities = new ResourceCapabilities
        {
            AccessRights = ACCESS_RIGHTS,
            Capacity = RESOURCE_CAPACITY,
            CompressionAllowed = true,
            FreeSpace = 0,
            MaxNumberOfResources = RESOURCE_MAX_COUNT,
            MultipleGetAllowed = true,
            NumberOfResources = 0,
            UsedSpace = 0,
            Type = ResourceCapabilitiesType.SupportReadingAndDeliveringFromStorageLocation
        };

        /// <summary>
        /// Open resources handed out by GetResources, kept until CloseResource; every access locks
        /// the list's SyncRoot because calls may come from several threads.
        /// </summary>
        List<Resource> m_Resources = new List<Resource>();
        
        /// <summary>
        /// Constructor
        /// </summary>
        public CameraPresetResourceManager()
        {
            // Uses the directory of the assembly's first module file, so the preset folder
            // resolves next to the installed binaries whatever the current working directory is.
            m_RootPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            m_CameraPresetsPath = Path.Combine(m_RootPath, CAMERA_ARCHIVES_PATH);
        }

        /// <summary>
        /// This method creates a camera preset resource
        /// </summary>
        /// <param name="resourceInfo">Resource info object</param>
        /// <returns>Resource result</returns>
        public override ResourceResult CreateResource(AResourceInfo resourceInfo)
        {
            // The preset store is read-only, so creation is refused with WrongEngineCall and no
            // Resource.
            logger.ErrorFormat("CreateResource is not allowed on CameraPresetResourceManager.");
            return new ResourceResult(new Result((short)ResultCode.WrongEngineCall, null), null);
        }

        /// <summary>
        /// This method closes a camera preset resource
        /// </summary>
        /// <param name="state">Resource state</param>
        public override void CloseResource(ResourceState state)
        {
            Resource resourceToClose;

            lock (((ICollection)m_Resources).SyncRoot)
            {
                // The lookup is by GUID only; the lock is released before the stream is closed, so
                // file I/O does not run while the list is held.
                resourceToClose = m_Resources.Find(r => r.GUID == state.Resource.GUID);
            }

            // An unknown GUID, such as a second close of the same resource, is logged and ignored.
            if (resourceToClose == null)
            {
                logger.Error("Error CloseResource: cannot find the specified resource GUID.");
                return;
            }
                
            if (resourceToClose.Data != null)
            {
                // Disposes the file stream opened by GetResources; the Resource owns it until
                // here.
                resourceToClose.Data.Close();
            }

            lock (((ICollection)m_Resources).SyncRoot)
            {
                m_Resources.Remove(resourceToClose);
            }
        }

        /// <summary>
        /// This method deletes camera preset resources
        /// </summary>
        /// <param name="resourcesInfo">List of resources info object</param>
        /// <returns>Result</returns>
        public override Result DeleteResources(List<AResourceInfo> resourcesInfo)
        {
            // Deletion is refused for the same read-only reason as creation.
            logger.ErrorFormat("DeleteResource is not allowed on CameraPresetResourceManager.");
            return new Result((short)ResultCode.WrongEngineCall, null);
        }

        /// <summary>
        /// This method gets the camera preset resource capabilities
        /// </summary>
        /// <returns>Resource capabilities</returns>
        public override ResourceCapabilities GetCapabilities()
        {
            // Used and free space are always reported as zero; only the preset count is fetched
            // from the data layer on each call.
            m_Capabilities.UsedSpace = 0;
            m_Capabilities.FreeSpace = 0;
            m_Capabilities.NumberOfResources = DALAccessor.Instance.DataLayer.GetCameraPresetsCount();
            m_Capabilities.Type = ResourceCapabilitiesType.SupportReadingAndDeliveringFromStorageLocation;

            // The shared field is returned, so a caller holding an earlier result sees it change
            // on the next call.
            return m_Capabilities;
        }

        /// <summary>
        /// This methods gets the camera preset content
        /// </summary>
        /// <param name="resourceInfo">Resource info object</param>
        /// <returns>Resource result object</returns>
        public override ResourceResult GetResources(AResourceInfo resourceInfo)
        {
            // Starts as OK with an empty ResultSet and no Resource; each failure path below
            // replaces or amends this.
            ResourceResult result = new ResourceResult(new Result((short)ResultCode.OK, new List<ResultData>()), null);
            int id = 0;
            ResultData errorData = null;
            // The ID must pass TryParseId first; on failure its errorData is added, the code
            // becomes AresInvalidOrMissingConfiguration and no file is touched.
            if (!TryParseId(resourceInfo.Id, string.Format("GetResources with ID '{0}': error while parsing ID.", string.IsNullOrEmpty(resourceInfo.Id) ? "NullOrEmpty" : resourceInfo.Id), out id, out errorData))
            {
                result.Result.ErrorCode = (short)ResultCode.AresInvalidOrMissingConfiguration;
                result.Result.ResultSet.Add(errorData);
                return result;
            }

            // Any other AResourceInfo subtype falls through to the ATMUnknownOrMissingParameter
            // branch below.
            CameraPresetInfo cameraPresetInfo = resourceInfo as CameraPresetInfo;

            if (cameraPresetInfo != null)
            {
                string cameraUrn = cameraPresetInfo.CameraUrnInUrl;
                string cameraPath = Path.Combine(m_CameraPresetsPath, cameraUrn);
                // The file name is the preset Id plus ".jpg", inside a subfolder named by
                // CameraUrnInUrl.
                string archivePath = Path.Combine(cameraPath, cameraPresetInfo.Id + ".jpg");

                try
                {
                    Resource resource = new Resource();
                    result.Result = new Result((short)ResultCode.OK, new List<ResultData>());
                    // Appending a separator to the base path stops a sibling folder whose name
                    // merely starts with CameraPresets from passing the prefix test.
                    string basePath = Path.GetFullPath(m_CameraPresetsPath);
                    if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        basePath += Path.DirectorySeparatorChar;
                    }
                    string fullArchivePath = Path.GetFullPath(archivePath);
                    // Both paths are fully resolved first, so ".." segments in the URN or ID that
                    // climb out of the folder are rejected; the comparison ignores case.
                    if (!fullArchivePath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    {
                        // Thrown here so the catch below turns it into the same
                        // CameraPresetReadError as a missing file.
                        throw new UnauthorizedAccessException("The requested file is outside the camera presets folder.");
                    }
                    // The stream stays open after this method returns; the caller must call
                    // CloseResource with the returned GUID to release it.
                    resource.Data = File.OpenRead(fullArchivePath);
                    resource.CreationTimestamp = DateTime.Now;
                    resource.GUID = Guid.NewGuid();
                    resource.ResourceInfo = resourceInfo;
                    resource.TransferType = TransferType.Push;
                    result.Resource = resource;

                    // Registered only after the file opened, so a failed read leaves nothing in
                    // m_Resources to close.
                    lock (((ICollection)m_Resources).SyncRoot)
                    {
                        m_Resources.Add(resource);
                    }
                }
                catch (Exception)
                {
                    // The exception itself is not logged; result.Resource remains null on this
                    // path.
                    logger.ErrorFormat("GetResources with ID '{0}': error while reading file '{1}'", resourceInfo.Id, string.IsNullOrEmpty(archivePath) ? "NullOrEmpty" : archivePath);
                    result.Result = new Result((short)ResultCode.CameraPresetReadError, new List<ResultData>());
                }
            }
            else
            {
                logger.ErrorFormat("GetResources with ID '{0}': error while trying to convert to CameraPresetInfo", resourceInfo.Id);
                result.Result = new Result((short)ResultCode.ATMUnknownOrMissingParameter, new List<ResultData>());
            }

            return result;
        }

        /// <summary>
        /// This method gets the camera preset resource info.
        /// </summary>
        /// <param name="resourceCriteria">Resource criteria object</param>
        /// <returns>Resource info result</returns>
        public override ResourceInfoResult GetResourceInfo(ResourceCriteria resourceCriteria)
        {
            ResourceInfoResult resourceInfoResult = new ResourceInfoResult(null, new Result((short)ResultCode.OK, null));

            // Copied into a new list so the RemoveAll filters below act on a local copy.
            List<CameraPresetBO> cameraPresets = new List<CameraPresetBO>(DALAccessor.Instance.DataLayer.GetAllCameraPresets(false));

            if (resourceCriteria.Criterias != null)
            {
                // Criteria apply one after another as an AND: CameraUrn then PresetId leaves only
                // that preset on that camera.
                resourceCriteria.Criterias.ForEach(crit =>
                {
                    if (crit.Name == "CameraUrn")
                    {
                        int cameraId = DALAccessor.Instance.DataLayer.GetCameraIdByUrn(crit.Value);
                        // Compared as strings; an ID from an unknown URN keeps no presets unless
                        // some CameraID renders to the same text.
                        cameraPresets.RemoveAll(p => p.CameraID.ToString() != cameraId.ToString());
                    }
                    else
                        if (crit.Name == "PresetId")
                        {
                            cameraPresets.RemoveAll(p => p.ID.ToString() != crit.Value);
                        }
                        else
                        {
                            // An unknown criterion is reported but the loop continues, so every
                            // bad criterion adds its own ResultData entry.
                            logger.ErrorFormat("GetResourceInfo with criterion '{0}': Criterion not exist.", string.IsNullOrEmpty(crit.Name) ? "NullOrEmpty" : crit.Name);
                            if (resourceInfoResult.Result.ResultSet == null)
                            {
                                resourceInfoResult.Result.ResultSet = new List<ResultData>();
                            }
                            resourceInfoResult.Result.ResultSet.Add(new ResultData(string.IsNullOrEmpty(crit.Value) ? "NullOrEmpty" : crit.Value, ElementType.UrnError, "", (int)ResultCode.AresInvalidCriteria));
                            resourceInfoResult.Result.ErrorCode = (short)ResultCode.AresInvalidOrMissingConfiguration;
                        }
                });
            }

            // Any criterion error leaves ResourcesInfo null; only the error list is returned.
            if (resourceInfoResult.Result.ErrorCode == (short)ResultCode.OK)
            {
                resourceInfoResult.ResourcesInfo = new List<AResourceInfo>();

                // Caches URNs per camera ID: five presets on camera 3 cost one GetCameraUrnById
                // call, not five.
                Dictionary<int, string> cameraUrns = new Dictionary<int, string>();
                cameraPresets.ForEach(preset =>
                    {
                        string cameraUrn = null;
                        try
                        {
                            // int.Parse throws on a non-numeric CameraID; the catch below also
                            // receives any exception from the URN lookup or the conversion.
                            int cameraId = int.Parse(preset.CameraID);
                            if (!cameraUrns.TryGetValue(cameraId, out cameraUrn))
                            {
                                cameraUrn = DALAccessor.Instance.DataLayer.GetCameraUrnById(cameraId);
                                cameraUrns[cameraId] = cameraUrn;
                            }
                            resourceInfoResult.ResourcesInfo.Add(CameraPresetBOV3ToAResourceInfo(preset, cameraUrn));
                        }
                        catch (Exception)
                        {
                            // The failing preset is skipped and recorded by its ID, but the others
                            // are still added, so ResourcesInfo can be partial alongside a non-OK
                            // code.
                            logger.ErrorFormat("Failed to parse camera id = {0}", preset.CameraID);
                            if (resourceInfoResult.Result.ResultSet == null)
                            {
                                resourceInfoResult.Result.ResultSet = new List<ResultData>();
                            }
                            resourceInfoResult.Result.ResultSet.Add(new ResultData(preset.ID.ToString(), ElementType.CameraPreset, string.Empty, (int)ResultCode.AresInvalidOrMissingConfiguration));
                            resourceInfoResult.Result.ErrorCode = (short)ResultCode.AresInvalidOrMissingConfiguration;
                        }
                    });
            }

            return resourceInfoResult;
        }

        /// <summary>
        /// This method is not used by the camera presets resource manager.
        /// </summary>
        /// <param name="resourcesMetadata">List of resources metadata object</param>
        /// <returns>Result</returns>
        public override Result SetResourcesMetadata(List<AResourceMetadata> resourcesMetadata)
        {
            // Metadata cannot be set on a read-only store, so the call is refused with
            // WrongEngineCall.
            logger.ErrorFormat("SetResourcesMetadata is not allowed on CameraArchiveResourceManager.");
            return new Result((short)ResultCode.WrongEngineCall, new List<ResultData>());
        }

        /// <summary>
        /// Returns a list of resource types handled by this manager
        /// </summary>
        public override List<Type> SupportedTypes
        {
            get 
            {
                // A fresh list is built on each access, so a caller may change it without
                // affecting this manager.
                List<Type> result = new List<Type>();
                result.Add(typeof(CameraPresetInfo));
                return result;
            }
        }

        /// <summary>
        /// Returns a list of server resource types handled by this manager
        /// </summary>
        public override List<ServerResourceType> SupportedServerResourceTypes
        {
            get 
            {
                // Also rebuilt per access; CameraPreset is the only server resource type listed.
                List<ServerResourceType> result = new List<ServerResourceType>();
                result.Add(ServerResourceType.CameraPreset);
                return result; 
            }
        }
        /// <summary>
        /// Converts a CameraPresetBO in a ResourceInfo
        /// </summary>
        /// <param name="cameraPresetBO">Camera preset BO</param>
        /// <param name="cameraUrn">Camera URN</param>
        /// <returns>Resource info</returns>
        private AResourceInfo CameraPresetBOV3ToAResourceInfo(CameraPresetBO cameraPresetBO, string cameraUrn)
        {
            // The path is built from CAMERA_ARCHIVES_PATH, the URN with ':' replaced by '_', and
            // the preset ID: URN "a:b" and ID 7 give "Data\CameraPresets\a_b\7.jpg". A null
            // cameraUrn makes Replace throw, which the caller's catch handles.
            AResourceInfo ressource = 
                new CameraPresetInfo(cameraPresetBO.ID.ToString(),
                                      DateTime.MinValue,
                                      cameraPresetBO.Name,
                                      0,
                                      cameraUrn,
                                      String.Format(@"{0}{1}\{2}.jpg",
                                                    CAMERA_ARCHIVES_PATH,
                                                    cameraUrn.Replace(':', '_'),
                                                    cameraPresetBO.ID)
                                     );
            return ressource;
        }      
    }
}
