/*
 * Stores custom background and icon files on the server disk, in folders under the service's
 * directory, and keeps their records in the data layer reached through DALAccessor. A transfer
 * starts with CreateResource (upload) or GetResources (download). Each opens a file stream, wraps
 * it in a Resource with a fresh GUID and adds it to the shared _openResources list. CloseResource
 * later finds that entry by GUID, closes the stream and, for uploads, either registers the file in
 * the database or deletes it. DeleteResources refuses any resource still listed as open, and every
 * access to _openResources here is made under a lock on its SyncRoot; changes reported by the data
 * layer are relayed to the base class's added, updated and deleted notifications.
 */
#region Imports

using System;
using System.Collections.Generic;

using System.IO;
using System.Reflection;
using log4net;

using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

#endregion Imports

namespace Braroren.Open.Server.Engine.ResourceTransferEngine
{
    /// <summary>
    /// A class representing a custom resource manager
    /// </summary>
    public class CustomResourceManager : AResourceManager
    {
        #region Private Constant Fields

        /// <summary>
        /// Server backgrounds path.
        /// </summary>
        private const string BACKGROUNDS_PATH = @"Data\Resources\Backgrounds\";

        /// <summary>
        /// Server icons path.
        /// </summary>
        private const string ICONS_PATH = @"Data\Resources\Icons\";

        /// <summary>
        /// Maximum sizes in bytes of resources.
        /// </summary>
        private const int BACKGROUND_SIZE_MAX = 1 * 1024 * 1024;
        /// <summary>
        /// CreateResource checks these limits against the size the client declares: 1,048,576 bytes
        /// for a background and 153,600 bytes for an icon. A declared size equal to the limit
        /// passes, because the checks use a strict greater-than.
        /// </summary>
        private const int ICON_SIZE_MAX = 150 * 1024;

        /// <summary>
        /// Maximum capacity in bytes that can be used to store custom resources.
        /// </summary>
        private const int RESOURCE_CAPACITY = 20 * 1024 * 1024;

        /// <summary>
        /// Maximum number of resources on the server we can handle.
        /// </summary>
        private const int RESOURCE_MAX_COUNT = Int32.MaxValue;

        /// <summary>
        /// Read, write and delete rights combined as flags; they reach clients only through
        /// m_Capabilities.
        /// </summary>
        private const AccessRight ACCESS_RIGHTS = AccessRight.Read | AccessRight.Write | AccessRight.Delete;

        #endregion

        #region Fields

        /// <summary>
        /// Trace manager
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.ResourceTransferEngine");

        /// <summary>
        /// Directory containing the Home Automation Service
        /// </summary>
        private static string m_HomeAutomationServerDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

        /// <summary>
        /// Path to the unprotected area where the resources files are stored
        /// </summary>
        private static string m_BackgroundsPath = Path.Combine(m_HomeAutomationServerDirectory, BACKGROUNDS_PATH);
        /// <summary>
        /// Both folders are resolved once, when the type is initialized, by combining the service
        /// directory with the relative constants, so every instance shares them.
        /// GetCompleteFilePath picks one of them by resource type.
        /// </summary>
        private static string m_IconsPath = Path.Combine(m_HomeAutomationServerDirectory, ICONS_PATH);

        /// <summary>
        /// Server capabilities
        /// </summary>
        private ResourceCapabilities m_Capabilities = new ResourceCapabilities()
        {
            AccessRights = CustomResourceManager.ACCESS_RIGHTS,
            Capacity = RESOURCE_CAPACITY,
            CompressionAllowed = true,
            FreeSpace = 0,
            MaxNumberOfResources = RESOURCE_MAX_COUNT,
            MultipleGetAllowed = true,
            NumberOfResources = 0,
            UsedSpace = 0,
            Type = ResourceCapabilitiesType.Custom
        };

        /// <summary>
        /// Represents the resource types supported by the custom resource manager
        /// </summary>
        private static List<Type> SUPPORTED_TYPES = new List<Type>()
            {
                typeof (CustomResourceInfo),
                typeof (CustomResourceMetadata)
            };

        #endregion Fields

        /// <summary>
        /// The folders are created before anything else so that the FileStream opened in
        /// CreateResource has a parent directory to write into. The subscription makes each
        /// instance relay data layer changes through OnResourceChanged.
        /// </summary>
        public CustomResourceManager()
        {
            // Check directory existence. If not, create it
            if (!Directory.Exists(CustomResourceManager.m_BackgroundsPath))
            {
                Directory.CreateDirectory(CustomResourceManager.m_BackgroundsPath);
            }

            if (!Directory.Exists(CustomResourceManager.m_IconsPath))
            {
                Directory.CreateDirectory(CustomResourceManager.m_IconsPath);
            }

            // Binding to DAL change notification
            DALAccessor.Instance.DataLayer.ResourceChanged += OnResourceChanged;
        }

        #region AResourceTransferEngine implementation

        /// <summary>
        /// Creates a resource in the server file system.
        /// </summary>
        /// <param name="resourceInfo">Resource information from client</param>
        /// <returns>A ResourceResult object</returns>
        public override ResourceResult CreateResource(AResourceInfo resourceInfo)
        {

            // A null argument is rejected before any file is touched, with an empty result set and
            // no Resource.
            if (resourceInfo == null)
            {
                logger.Error("CreateResource: the resourceInfo parameter cannot be null.");
                Result result = new Result((int)ErrorCode.ResourceInfoNull, new List<ResultData>());
                return new ResourceResult(result, null);
            }

            // The "as" cast yields null for any other AResourceInfo subtype, which is reported
            // with the same error code as a null argument.
            CustomResourceInfo customResourceInfo = resourceInfo as CustomResourceInfo;

            if (customResourceInfo == null)
            {
                logger.Error("CreateResource: the resourceInfo parameter is not a CustomResourceInfo.");
                Result result = new Result((int)ErrorCode.ResourceInfoNull, new List<ResultData>());
                return new ResourceResult(result, null);
            }

            /* Size check */
            if (customResourceInfo.ResourceType == ResourceType.Background && customResourceInfo.Size > BACKGROUND_SIZE_MAX)
            {
                logger.Error("CreateResource error: The custom background cannot be uploaded, it is too large.");
                return new ResourceResult(new Result((int)ErrorCode.CustomBackgroundTooLargeToBeUploaded, null), null);
            }

            // A resource whose type is neither Background nor Icon skips both size checks.
            if (customResourceInfo.ResourceType == ResourceType.Icon && customResourceInfo.Size > ICON_SIZE_MAX)
            {
                logger.Error("CreateResource error: The custom icon cannot be uploaded, it is too large.");
                return new ResourceResult(new Result((int)ErrorCode.CustomIconTooLargeToBeUploaded, null), null);
            }

            // We associate a unique resource name to each created resource 
            customResourceInfo.ResourceName = customResourceInfo.Guid + Path.GetExtension(customResourceInfo.FriendlyName);

            // Resource information
            ResourceResult resResult = new ResourceResult(new Result((int)ErrorCode.NoError, new List<ResultData>()), null);

            // The file name is the client's Guid string plus the extension of FriendlyName. For
            // example, Guid "abc" with FriendlyName "sunset.png" gives ResourceName "abc.png", so
            // two uploads with the same friendly name land in different files.
            string fullPathFile = GetCompleteFilePath(customResourceInfo);

            // The Resource is filled in only after the file opens successfully; on failure it is
            // discarded and never added to _openResources.
            Resource resource = new Resource();

            // FileMode.CreateNew throws if the file already exists, so an upload never overwrites
            // an existing file. That and any other I/O error are caught below and reported as
            // ErrorOnResourceServer with an empty result set.
            try
            {
                // Opening the resource with write access
                resource.Data = new FileStream(fullPathFile, FileMode.CreateNew);

                // Marking this file as a system file
                FileInfo fi = new FileInfo(fullPathFile);
                // The System flag is OR-ed into the existing attributes, so the attributes already
                // on the file are kept.
                fi.Attributes = fi.Attributes | FileAttributes.System;
            }
            catch (Exception ex)
            {
                logger.Error(String.Format("CreateResource: error when trying to open resource file '{0}' with write access", fullPathFile), ex);
                resResult.Result.ErrorCode = (int)ErrorCode.ErrorOnResourceServer;
                return resResult;
            }

            // Set time and GUID
            resource.CreationTimestamp = DateTime.Now;
            // This GUID is the handle the caller must pass back in the ResourceState to
            // CloseResource. It is separate from customResourceInfo.Guid, which names the file.
            resource.GUID = Guid.NewGuid();
            resource.ResourceInfo = customResourceInfo;
            // TransferType.Request marks an upload; CloseResource registers or deletes the file
            // only for requests.
            resource.TransferType = TransferType.Request;

            // Once added, the entry is visible to DeleteResources, which matches open entries by
            // ResourceInfo.Id and refuses to delete them until CloseResource removes this entry.
            lock (((System.Collections.ICollection)_openResources).SyncRoot)
            {
                _openResources.Add(resource);
            }

            // The stream stays open after return. The caller writes the data and then calls
            // CloseResource, which closes the stream, registers the resource and releases the
            // entry.
            resResult.Resource = resource;

            // The IsInfoEnabled guard skips building the message when info logging is off.
            if (logger.IsInfoEnabled)
            {
                logger.InfoFormat(@"[CreateResource] Guid: {0}, FriendlyName: {1}, ResourceName: {2}", resource.GUID, customResourceInfo.FriendlyName, customResourceInfo.ResourceName);
            }

            return resResult;
        }

        /// <summary>
        /// Deletes a list of resources from the server file system.
        /// </summary>
        /// <param name="resourcesInfo">Resources identifiers</param>
        /// <returns>Corresponding results</returns>
        public override Result DeleteResources(List<AResourceInfo> resourcesInfo)
        {
            // Delete resource files
            Result result = new Result((int)ErrorCode.NoError, new List<ResultData>());

            // Items are handled one by one. A failing item sets the overall code to GenericError,
            // adds a ResultData for itself and moves on, so one bad entry does not stop the rest.
            // The list itself must not be null.
            foreach (AResourceInfo resInfo in resourcesInfo)
            {
                // Parse item ID
                int id = 0;
                ResultData resultData = null;
                // TryParseId turns the string Id into the integer key that RemoveResource needs;
                // on failure its ResultData is recorded as is. A null or empty Id appears as
                // "NullOrEmpty" in the log.
                if (!TryParseId(resInfo.Id, string.Format("Error while parsing ID ('{0}').", string.IsNullOrEmpty(resInfo.Id) ? "NullOrEmpty" : resInfo.Id), out id, out resultData))
                {
                    result.ErrorCode = (int)ErrorCode.GenericError;
                    result.ResultSet.Add(resultData);
                    continue;
                }

                // Items must be CustomResourceInfo. The direct cast throws for any other subtype,
                // and it is outside the try below, so that exception leaves the method.
                string fullPathFile = GetCompleteFilePath((CustomResourceInfo)resInfo);

                lock (((System.Collections.ICollection)_openResources).SyncRoot)
                {
                    // An open entry with the same Id means a transfer on this resource is still in
                    // progress. The item is reported as CustomResourceInUse and is not deleted.
                    if (_openResources.Find(r => r.ResourceInfo.Id == resInfo.Id) != null)
                    {
                        logger.ErrorFormat(@"DeleteResources with ID '{0}': Unable to delete this resource, it is currently in use.", string.IsNullOrEmpty(resInfo.Id) ? "NullOrEmpty" : resInfo.Id);
                        result.ErrorCode = (int)ErrorCode.GenericError;
                        result.ResultSet.Add(new ResultData(resInfo.Id ?? string.Empty, ElementType.Resource, string.Empty, (int)ErrorCode.CustomResourceInUse));
                        continue;
                    }
                }

                // The database row is removed before the file. If RemoveResource returns null, the
                // file is left in place and no entry is recorded for the item. If either call
                // throws, the item is reported as ResourceDeletionError.
                if (File.Exists(fullPathFile))
                {
                    try
                    {
                        // Deleting in database
                        ResourceBO resBO = DALAccessor.Instance.DataLayer.RemoveResource(id);

                        if (resBO == null)
                        {
                            continue;
                        }

                        // Deleting the related file
                        File.Delete(fullPathFile);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(string.Format("DeleteResources: error while trying to delete '{0}'.", fullPathFile), ex);
                        result.ErrorCode = (int)ErrorCode.GenericError;
                        result.ResultSet.Add(new ResultData(resInfo.Id, ElementType.Resource, string.Empty, (int)ErrorCode.ResourceDeletionError));
                    }
                }
                else
                {
                    // A missing file is reported as ResourceDeletionError, and the database row is
                    // not touched.
                    logger.ErrorFormat("DeleteResources: error while trying to delete '{0}'.", fullPathFile);
                    result.ErrorCode = (int)ErrorCode.GenericError;
                    result.ResultSet.Add(new ResultData(resInfo.Id, ElementType.Resource, string.Empty, (int)ErrorCode.ResourceDeletionError));
                }
            }
            // The code stays NoError with an empty set only if no item recorded an error.
            return result;
        }

        /// <summary>
        /// Gets the complete path on the server file system of a resource
        /// </summary>
        /// <param name="resInfo">Info on the resource</param>
        /// <returns>Path</returns>
        private string GetCompleteFilePath(CustomResourceInfo resInfo)
        {
            // Only Background and Icon have folders. Other types combine with an empty folder,
            // which gives a path relative to the process's current directory.
            string ResPath = string.Empty;

            switch (resInfo.ResourceType)
            {
                case ResourceType.Background:
                    ResPath = CustomResourceManager.m_BackgroundsPath;
                    break;
                case ResourceType.Icon:
                    ResPath = CustomResourceManager.m_IconsPath;
                    break;
                case ResourceType.None:
                default:
                    ResPath = string.Empty;
                    break;
            }

            // Path.GetFileName keeps only the last segment of ResourceName, so a name like
            // "..\x.png" still resolves to "x.png" inside the chosen folder.
            return Path.Combine(ResPath, Path.GetFileName(resInfo.ResourceName));
        }

        /// <summary>
        /// Gets ResourceManager capabilities.
        /// </summary>
        /// <returns>Server capabilities</returns>
        public override ResourceCapabilities GetCapabilities()
        {
            // Each call refreshes the shared m_Capabilities from the data layer. Free space is the
            // 20,971,520-byte capacity minus the used space; for example, 5,000,000 bytes used
            // gives 15,971,520 free.
            m_Capabilities.UsedSpace = DALAccessor.Instance.DataLayer.GetResourcesSize();
            m_Capabilities.FreeSpace = CustomResourceManager.RESOURCE_CAPACITY - m_Capabilities.UsedSpace;
            m_Capabilities.NumberOfResources = DALAccessor.Instance.DataLayer.GetResourcesCount();
            m_Capabilities.Type = ResourceCapabilitiesType.Custom;

            // The same instance is returned on every call, so an earlier caller's reference shows
            // the values of the latest refresh.
            return m_Capabilities;
        }

        /// <summary>
        /// Gets a resource from the server file system.
        /// </summary>
        /// <param name="resourceInfo">Resource information from client</param>
        /// <returns>A ResourceResult object</returns>
        public override ResourceResult GetResources(AResourceInfo resourceInfo)
        {
            // The result starts as NoError, and only its code changes on failure; Resource then
            // stays null.
            ResourceResult resResult = new ResourceResult(new Result((int)ErrorCode.NoError, new List<ResultData>()), null);

            Resource res = new Resource();

            // The path comes from the ResourceType and ResourceName of the client-supplied info.
            // The direct cast throws for other subtypes before the try is reached.
            string fullPathFile = GetCompleteFilePath((CustomResourceInfo)resourceInfo);

            try
            {
                // Any failure to open the file, not only a missing file, is reported as
                // CustomResourceNotFound.
                res.Data = File.OpenRead(fullPathFile);

                res.CreationTimestamp = DateTime.Now;
                res.GUID = Guid.NewGuid();
                res.ResourceInfo = resourceInfo;
                // Response marks a download; CloseResource only closes its stream and removes its
                // entry.
                res.TransferType = TransferType.Response;

                resResult.Resource = res;

                lock (((System.Collections.ICollection)_openResources).SyncRoot)
                {
                    // The read stream stays open until CloseResource is called with this GUID.
                    _openResources.Add(res);
                }
            }
            catch (Exception ex)
            {
                logger.Error(String.Format("GetResources: error when trying to open resource file '{0}'", fullPathFile), ex);
                resResult.Result.ErrorCode = (int)ErrorCode.CustomResourceNotFound;
            }

            return resResult;
        }

        /// <summary>
        /// Gets infos on a list of resources.
        /// </summary>
        /// <param name="resourceCriteria">Resource criteria for selecting the resources we want info on</param>
        /// <returns>A ResourceInfoResult object</returns>
        public override ResourceInfoResult GetResourceInfo(ResourceCriteria resourceCriteria)
        {
            ResourceInfoResult result = new ResourceInfoResult(null, new Result((int)ErrorCode.NoError, null));
            List<ResourceBO> resourcesBO;

            // All resources are loaded, and each criterion then removes the ones that do not
            // match, so criteria combine with AND. For example, ResourceType "1" followed by
            // ResourceId "7" keeps only a resource with ID 7 whose type value is 1.
            resourcesBO = DALAccessor.Instance.DataLayer.GetResources();

            // With no criteria, the whole list is converted and returned.
            if (resourceCriteria == null || resourceCriteria.Criterias == null)
            {
                result.ResourcesInfo = resourcesBO.ConvertAll(ResourceBOToAResourceInfo);
                return result;
            }

            resourceCriteria.Criterias.ForEach(crit =>
            {
                // Criterion names are compared case-sensitively. IDs and GUIDs are compared as
                // strings, so a GUID value must match Guid.ToString()'s lowercase hyphenated form
                // exactly.
                if (crit.Name == "ResourceId")
                {
                    resourcesBO.RemoveAll(r => r.ID.ToString() != crit.Value);
                }
                else if (crit.Name == "ResourceGuid")
                {
                    resourcesBO.RemoveAll(r => r.GUID.ToString() != crit.Value);
                }
                else if (crit.Name == "ResourceType")
                {
                    // Parse numeric value
                    int critVal = 0;
                    ResultData resultData = null;
                    // TryParseId is reused to read the type as an integer. A return here exits
                    // only the lambda for this criterion, so the remaining criteria still run.
                    if (!TryParseId(crit.Value, string.Format("GetResourceInfo: error when parsing the value of the '{0}' criterion: {1}.", "ResourceType", string.IsNullOrEmpty(crit.Value) ? "NullOrEmpty" : crit.Value), out critVal, out resultData))
                    {
                        result.Result.ErrorCode = (int)ErrorCode.GenericError;
                        result.Result.ResultSet.Add(resultData);
                        return;
                    }

                    // The stored type is compared through its enum's integer value.
                    resourcesBO.RemoveAll(r => (int)r.Type != critVal);
                }
                else
                {
                    // An unknown criterion name is recorded but, like a parse failure, does not
                    // stop the other criteria.
                    logger.ErrorFormat("GetResourceInfo with filter criterion '{0}': invalid criterion.", crit.Name);
                    result.Result.ResultSet.Add(new ResultData(crit.Name, ElementType.Request, string.Empty, (int)ErrorCode.MissingCustomResourceCriterion));
                    result.Result.ErrorCode = (int)ErrorCode.GenericError;
                }
            });

            // Do conversion
            if (result.Result.ErrorCode == (int)ErrorCode.NoError)
            {
                // The filtered list is returned only if no criterion recorded an error; otherwise
                // ResourcesInfo stays null.
                result.ResourcesInfo = resourcesBO.ConvertAll(ResourceBOToAResourceInfo);
            }

            return result;
        }

        /// <summary>
        /// Closes a resource.
        /// </summary>
        /// <param name="state">A ResourceState object with all the needed information</param>
        public override void CloseResource(ResourceState state)
        {
            // Find resource by its GUID
            Resource res;

            lock (((System.Collections.ICollection)_openResources).SyncRoot)
            {
                // The lookup uses the transfer GUID assigned in CreateResource or GetResources,
                // not the resource Id. Only the lookup runs under the lock; the file work below
                // runs outside it.
                res = _openResources.Find(r => r.GUID == state.Resource.GUID);
            }

            // An unknown GUID, such as one already closed or never opened, is logged and ignored.
            if (res == null)
            {
                logger.Error("Error CloseResource: cannot find the specified resource GUID.");
                return;
            }

            if (res.Data != null)
            {
                if (logger.IsInfoEnabled)
                {
                    logger.InfoFormat(@"[CloseResource] Trying to close resource. Resource ID: {0}, friendlyName: {1}, resourceName: {2}, success state: {3}", res.GUID, ((CustomResourceInfo)res.ResourceInfo).FriendlyName, res.ResourceInfo.ResourceName, state.IsSuccessful);
                }

                // The stream is closed first, which flushes an upload's data and releases the file
                // handle before the file may be deleted below.
                res.Data.Close();
            }

            // The branch uses state.Transfer as given by the caller, not res.TransferType.
            if (state.Transfer == TransferType.Request)
            {
                CustomResourceInfo customResourceInfo = (CustomResourceInfo)res.ResourceInfo;

                // Gets path to resource
                string fullPathFile = GetCompleteFilePath(customResourceInfo);

                // A failed upload removes the file, so no file is left without a database row.
                if (!state.IsSuccessful)
                {
                    // Remove resource file
                    if (File.Exists(fullPathFile))
                    {
                        File.Delete(fullPathFile);
                    }
                }
                else
                {
                    // Add resource in DB
                    try
                    {
                        // A successful upload is registered with its declared size, type, friendly
                        // name and the Guid that named the file. new Guid throws FormatException
                        // for an invalid string, and the catch below then deletes the file.
                        DALAccessor.Instance.DataLayer.AddResource(customResourceInfo.Size, customResourceInfo.ResourceType, customResourceInfo.FriendlyName, new Guid(customResourceInfo.Guid));
                    }
                    catch (Exception ex)
                    {
                        logger.Error(String.Format("CloseResource: Error while adding custom resource '{0}' to the database.", fullPathFile), ex);

                        // Remove the custom resource file
                        if (File.Exists(fullPathFile))
                        {
                            File.Delete(fullPathFile);
                        }
                    }
                }
            }

            lock (((System.Collections.ICollection)_openResources).SyncRoot)
            {
                // The entry is removed on every path after a successful lookup. From then on,
                // DeleteResources accepts this resource.
                _openResources.Remove(res);
            }
        }

        /// <summary>
        /// Sets the complete path on the server file system of the resource
        /// </summary>
        /// <param name="resourcesMetadata">Metadata on the resources</param>
        /// <returns>The result of the action</returns>
        public override Result SetResourcesMetadata(List<AResourceMetadata> resourcesMetadata)
        {
            // A null list gets a GenericError result whose single entry names this method and
            // carries ResourceInfoNull.
            if (resourcesMetadata == null)
            {
                logger.Error("SetResourcesMetadata: the resourceInfo parameter cannot be null.");
                Result r = new Result((int)ErrorCode.GenericError, new List<ResultData>());
                r.ResultSet.Add(new ResultData("SetResourcesMetadata", ElementType.Resource, string.Empty, (int)ErrorCode.ResourceInfoNull));
                return r;
            }

            Result result = new Result((int)ErrorCode.NoError, new List<ResultData>());

            // Each item runs in its own lambda call, so a return skips only to the next item.
            resourcesMetadata.ForEach(metadata =>
            {
                try
                {
                    // Parse item ID
                    CustomResourceMetadata customResMetadata = metadata as CustomResourceMetadata;

                    if (customResMetadata == null)
                    {
                        logger.Error("SetResourcesMetadata: the resourceInfo parameter is not a CustomResourceMetadata.");
                        // A non-custom item replaces the whole result with a new GenericError
                        // result that holds only this entry.
                        result = new Result((int)ErrorCode.GenericError, new List<ResultData>());
                        result.ResultSet.Add(new ResultData("SetResourcesMetadata", ElementType.Resource, string.Empty, (int)ErrorCode.ResourceInfoNull));
                        return;
                    }

                    int id = 0;
                    ResultData resultData = null;
                    // The Id is parsed into the integer key used by SetResourceNameByID.
                    if (!TryParseId(customResMetadata.Id, string.Format("SetResourcesMetadata: error when parsing the value of the '{0}' criterion: {1}.", "ResourceType", string.IsNullOrEmpty(customResMetadata.Id) ? "NullOrEmpty" : customResMetadata.Id), out id, out resultData))
                    {
                        result.ErrorCode = (int)ErrorCode.GenericError;
                        result.ResultSet.Add(resultData);
                        return;
                    }

                    // Update database
                    DALAccessor.Instance.DataLayer.SetResourceNameByID(id, customResMetadata.FriendlyName);
                }
                catch (Exception)
                {
                    // Any exception from an item is caught for that item and logged without its
                    // details. It is recorded as ResourceTransferEngineUnknownError under the
                    // item's Id.
                    logger.Error("SetResourcesMetadata: error while updating database.");
                    result.ErrorCode = (int)ErrorCode.GenericError;
                    result.ResultSet.Add(new ResultData(metadata.Id, ElementType.Resource, string.Empty, (int)ErrorCode.ResourceTransferEngineUnknownError));
                }
            });

            return result;
        }

        /// <summary>
        /// Accessor to SUPPORTED_TYPES
        /// </summary>
        public override List<Type> SupportedTypes
        {
            get
            {
                // The same static list instance is returned on every call.
                return CustomResourceManager.SUPPORTED_TYPES;
            }
        }

        /// <summary>
        /// Accessor to SUPPORTED_RESOURCE_TYPES
        /// </summary>
        public override List<ServerResourceType> SupportedServerResourceTypes
        {
            get
            {
                // A new list is built on each call, holding only CustomResource.
                List<ServerResourceType> supportedResourceTypes = new List<ServerResourceType>();
                supportedResourceTypes.Add(ServerResourceType.CustomResource);

                return supportedResourceTypes;
            }
        }

        /// <summary>
        /// Handles changes on resources done by an external module
        /// </summary>
        /// <param name="sourceEvent">Event language</param>
        /// <param name="source">Source business object</param>
        private void OnResourceChanged(ChangeActionEvent sourceEvent, ResourceBO source)
        {
            // Construct a resource info
            AResourceInfo resInfo = CustomResourceManager.ResourceBOToAResourceInfo(source);

            // According to the event, dispatch it
            switch (sourceEvent)
            {
                // The record is converted before the switch, whatever the event. Each change is
                // then wrapped in a one-item list for the base class notification.
                case ChangeActionEvent.ElementAdded:
                    base.OnResourceAdded(new List<AResourceInfo>(new AResourceInfo[] { resInfo }));
                    break;
                case ChangeActionEvent.ElementUpdated:
                    base.OnResourceUpdated(new List<AResourceInfo>(new AResourceInfo[] { resInfo }));
                    break;
                case ChangeActionEvent.ElementDeleted:
                    base.OnResourceDeleted(new List<AResourceInfo>(new AResourceInfo[] { resInfo }));
                    break;
                // Any other event value is ignored.
                default:
                    // Warning: Unknown event type
                    break;
            }
        }

        /// <summary>
        /// Convert a ResourceBO to a CustomResourceInfo
        /// </summary>
        /// <param name="resBO">Source business object</param>
        /// <returns>Resource</returns>
        private static AResourceInfo ResourceBOToAResourceInfo(ResourceBO resBO)
        {
            // ID and GUID become strings, and the timestamp is the current time rather than a
            // stored value. The path joins the relative folder constant with Name, so any type
            // other than Background gets the icons folder, and, unlike m_BackgroundsPath, the path
            // is not rooted at the service directory.
            CustomResourceInfo resInfo = new CustomResourceInfo(resBO.ID.ToString(), DateTime.Now, resBO.Hash, resBO.FriendlyName, resBO.GUID.ToString(), resBO.Name, resBO.Type, Path.Combine(resBO.Type == ResourceType.Background ? BACKGROUNDS_PATH : ICONS_PATH, resBO.Name));

            return resInfo;
        }

        #endregion AResourceTransferEngine implementation
    }
}
