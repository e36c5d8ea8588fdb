/*
 * Forwards profile, profile-extension, notification-contact and resource requests from the home
 * server to the data layer singleton, wraps results in data containers, and logs each failure on a
 * topic logger before throwing again. Resources live in two places: a database row and a file
 * under the background or icon folder of the server directory. GetResources and the stream getters
 * delete rows whose file is missing, the removal methods delete files after removing rows, and
 * add/import create the row first and then write the uploaded bytes to a file named after it. The
 * event region exposes sequence and trigger events through add/remove accessors that serialize
 * subscription changes on backing delegates.
 */
namespace Braroren.Open.Server.Engine.HomeServer
{
    using Braroren.Framework.Messaging;
    using Braroren.Framework.NetUtils.Ephemeride;
    using Braroren.Framework.NetUtils.IPCameraUtils;
    using Braroren.Framework.Serialization.GenericSerialization;
    using Braroren.Framework.System;
    using Braroren.Open.Common.BusinessLayer.BOSerialization;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
    using Braroren.Open.Server.Controllers.AbstractDeviceController;
    using Braroren.Open.Server.Controllers.CameraDeviceController;
    using Braroren.Open.Server.Controllers.KnxDeviceController;
    using Braroren.Open.Server.Controllers.KnxTapkoDriver;
    using Braroren.Open.Server.Controllers.SerialPortController;
    using Braroren.Open.Server.DAL.DALAccessor;
    using Braroren.Open.Server.DAL.DALExceptions;
    using Braroren.Open.Server.DAL.DALInterfaces;
    using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
    using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
    using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
    using Braroren.Open.Server.Engine.EngineInterface;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Xml;

    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice, IHomeServer, IConfigurationService, IMonitoringService, ISchedulingService, IExtendedHistoryService, IHistoryService, IBasicDevice, IMetaDataService, IDisposable, IResourceConfigurationService, IProfileConfigurationService, IDeviceService, ISecurityDeviceService, INotifyAutomationPropertyChanged, INotifyServerPropertiesChanged, IEngine, IHomeServerConfiguration, IContainerConfigurationService, IDatabaseConfigurationService, IHouseConfigurationService, IKnxDevicesConfigurationService, INotificationConfigurationService, ISequenceConfigurationService, ISettingsConfigurationServiceV2, ISettingsConfigurationService, IVideoCamerasConfigurationService, IX10DevicesConfigurationService, IEasyDataConfigurationService, ISystemConfigurationService, ISystemConfigurationServiceV3, IExtendedSystemConfigurationService, IMeasuringConfigurationService, IETSInstallationService
    {
        /// <summary>
        /// Hands the contact info straight to the data layer; any failure is logged on the
        /// notification logger with the current time prepended and then thrown again to the caller.
        /// </summary>
        public void SetContactInfo(ContactInfoBO contactInfo)
        {
            try
            {
                DALAccessor.Instance.DataLayer.SetContactInfo(contactInfo);
            }
            catch (Exception e)
            {
                loggerNotification.Error(DateTime.Now + " NotificationData Manager " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Stores the mail settings document as the notifier registered under the "MAIL" key, so
        /// other notifier kinds use the same data-layer call with a different key.
        /// </summary>
        public void SetMailConfiguration(XmlDocument mailConfig)
        {
            try
            {
                DALAccessor.Instance.DataLayer.SetNotifier("MAIL", mailConfig);
            }
            catch (Exception e)
            {
                loggerNotification.Error(DateTime.Now + " NotificationData SetMailConfiguration " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// This method reads the profiles from DataBase.
        /// </summary>
        /// <returns>Return an xml AllProfiles, containing all the profiles.</returns>
        public ProfilesData GetProfiles()
        {
            ProfilesData data = new ProfilesData();

            try
            {
                // AllProfiles mode is passed with an empty ID list; the two trailing true flags
                // sit in the same positions as the sort and cameras arguments of
                // GetProfilesWithExtensions, so every extension plus sorting and camera data is
                // requested.
                data.Profiles = DALAccessor.Instance.DataLayer.GetProfiles(ProfileSelectionMode.AllProfiles,
                                                                                          new List<int>(),
                                                                                          ProfileExtensionTypes.AllExtensions, true, true);
            }
            catch (Exception ex)
            {
                loggerProfile.Error("Profile Manager GetProfiles", ex);
                // A bare throw keeps the original stack trace while still letting the caller see
                // the data-layer failure after it has been logged.
                throw;
            }

            return data;
        }

        /// <summary>
        /// This method reads the profile having the given id from DataBase.
        /// </summary>
        public ProfileData GetProfileByID(int id)
        {
            ProfileData data = new ProfileData();

            // Zero or negative ids never reach the database; for example id 0 returns a fresh
            // ProfileData whose Profile was never assigned.
            if (id > 0)
            {
                try
                {

                    // The ID list holds exactly one id, and FirstOrDefault leaves Profile null
                    // when the data layer finds no matching profile instead of throwing.
                    data.Profile = DALAccessor.Instance.DataLayer.GetProfiles(ProfileSelectionMode.ProfilesFromIDList,
                                                                                             new List<int> { id },
                                                                                             ProfileExtensionTypes.AllExtensions, true, true).FirstOrDefault();
                }
                catch (Exception ex)
                {
                    loggerProfile.Error("Profile Manager GetProfileByID", ex);
                    throw;
                }
            }

            return data;
        }

        /// <summary>
        /// Store profile in database.
        /// </summary>
        public void SetProfile(ProfileBOV9 profile)
        {
            // A null profile is ignored silently, so the caller gets no error and nothing is
            // stored.
            if (profile != null)
            {
                try
                {
                    DALAccessor.Instance.DataLayer.SetProfile(profile);
                }
                catch (Exception ex)
                {
                    loggerProfile.Error("Profile Manager SetProfile", ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// This method removes the profile having the id passed as parameter from the database.
        /// </summary>
        public void RemoveProfile(int profileID, int favoriteID)
        {
            try
            {
                // The favorite id is passed along with the profile id; the data layer decides how
                // the two are used together.
                DALAccessor.Instance.DataLayer.RemoveProfile(profileID, favoriteID);
            }
            catch (Exception ex)
            {
                loggerProfile.Error("Profile Manager RemoveProfile", ex);
                throw;
            }
        }

        public int RemoveProfiles(List<int> profilesID, List<int> favoritesID)
        {
            int count = 0;
            try
            {
                // The returned count is whatever the data layer reports as removed, and it stays 0
                // only if the call throws, in which case the exception propagates instead.
                count = DALAccessor.Instance.DataLayer.RemoveProfiles(profilesID, favoritesID);
            }
            catch (Exception ex)
            {
                loggerProfile.Error("Profile Manager RemoveProfiles", ex);
                throw;
            }

            return count;
        }

        /// <summary>
        /// This method adds a profile with the given name to the database.
        /// </summary>
        public ProfileData AddProfile(string name)
        {
            ProfileData data = new ProfileData();

            try
            {
                // The data layer creates the profile and returns the stored object, which the
                // caller receives inside the ProfileData container.
                data.Profile = DALAccessor.Instance.DataLayer.AddProfile(name);
            }
            catch (Exception ex)
            {
                loggerProfile.Error("Profile Manager AddProfile", ex);
                throw;
            }

            return data;
        }

        /// <summary>
        /// This method saves the profile devices sorting order file in the database.
        /// </summary>
        public void SetProfileSortingOrder(int profileID, Stream sortingOrderFile)
        {
            try
            {
                // The stream is passed through unread; reading and closing it is left to the data
                // layer.
                DALAccessor.Instance.DataLayer.SetProfileSortingOrder(profileID, sortingOrderFile);
            }
            catch (Exception ex)
            {
                loggerProfile.Error("Profile Manager SetProfileSortingOrder", ex);
                throw;
            }
        }

        /// <summary>
        /// This method saves the profile cameras sorting order file in the database.
        /// </summary>
        public void SetProfileCamerasDashboard(int profileID, Stream camerasDashboardFile)
        {
            try
            {
                // Same pass-through pattern as the sorting order, but for the cameras dashboard
                // stream of the given profile.
                DALAccessor.Instance.DataLayer.SetProfileCamerasDashboard(profileID, camerasDashboardFile);
            }
            catch (Exception ex)
            {
                loggerProfile.Error("Profile Manager SetProfileSortingOrder", ex);
                throw;
            }
        }

        /// <summary>
        /// Unlike the other profile getters this one catches and logs the failure without throwing,
        /// so a data-layer error yields a container whose Profiles was never assigned.
        /// </summary>
        public ProfilesData GetProfilesWithExtensions(List<int> profilesId, ProfileExtensionTypes types, bool sort, bool cameras)
        {
            ProfilesData data = new ProfilesData();
            try
            {
                // ProfilesFromIDList mode means only the listed ids are loaded, with the caller
                // choosing which extension types and whether sort and camera data come along.
                data.Profiles = DALAccessor.Instance.DataLayer.GetProfiles(ProfileSelectionMode.ProfilesFromIDList, profilesId, types, sort, cameras);
            }
            catch (Exception ex)
            {
                loggerMonitoring.Error("GetProfilesWithExtensions error", ex);
            }
            return data;
        }

        public void SetProfileExtensions(List<ProfileExtensionBO> extensions)
        {
            // A null list is ignored with no error.
            if (extensions != null)
            {
                try
                {
                    // Each extension is stored by its own data-layer call with sendEvent set, so
                    // one change notification per extension; if one call throws, the loop stops
                    // and the extensions before it have already been passed on.
                    extensions.ForEach(ext => DALAccessor.Instance.DataLayer.SetProfileExtension(ext, sendEvent: true));
                }
                catch (Exception ex)
                {
                    logger.Error("SetProfileExtensions Error", ex);
                    throw ex;
                }
            }
        }

        public void RemoveProfileExtensions(List<int> extensionsIds)
        {
            // Null or empty id lists skip the data layer entirely.
            if (extensionsIds != null && extensionsIds.Count > 0)
            {
                try
                {
                    DALAccessor.Instance.DataLayer.RemoveProfileExtensions(extensionsIds);
                }
                catch (Exception ex)
                {
                    logger.Error("RemoveProfileExtensions Error", ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Return list of all resources
        /// </summary>
        public ResourcesData GetResources()
        {
            ResourcesData data = new ResourcesData();

            try
            {
                // Rows are loaded first, then checked against the file system so that rows whose
                // file has disappeared are purged before the list is returned.
                data.Resources = DALAccessor.Instance.DataLayer.GetResources();
                if (data.Resources != null)
                {
                    string fullPath = string.Empty;
                    List<int> ResourceIDToDelete = new List<int>();
                    foreach (ResourceBO resource in data.Resources)
                    {
                        fullPath = string.Empty;
                        // Only Background and Icon types get a folder; for any other type fullPath
                        // stays empty and the check below looks at the bare resource name.
                        if (resource.Type == ResourceType.Background)
                        {
                            fullPath = m_Core.HomeAutomationServerDirectory + m_backgroundPath;
                        }
                        else if (resource.Type == ResourceType.Icon)
                        {
                            fullPath = m_Core.HomeAutomationServerDirectory + m_iconPath;
                        }

                        // The path is built by plain string concatenation, e.g. for an Icon named
                        // "a.png" the checked path is HomeAutomationServerDirectory + m_iconPath +
                        // "a.png", so no separator is inserted between the parts.
                        if (!System.IO.File.Exists(fullPath + resource.Name))
                        {
                            ResourceIDToDelete.Add(resource.ID);
                        }
                    }

                    // Missing-file rows are removed in one bulk call; no file deletion is needed
                    // here because these files are already absent.
                    if (ResourceIDToDelete.Count > 0)
                    {
                        DALAccessor.Instance.DataLayer.RemoveResources(ResourceIDToDelete);
                        List<ResourceBO> notDeletedResources = new List<ResourceBO>();
                        // The result is filtered so the caller only sees rows that still have a
                        // file, e.g. three rows with one missing file return two.
                        notDeletedResources = data.Resources.FindAll(r => !ResourceIDToDelete.Contains(r.ID));

                        data.Resources = notDeletedResources;
                    }
                }
            }
            catch (Exception ex)
            {
                loggerResource.Error("Resource Manager GetResources", ex);
                throw ex;
            }

            return data;
        }

        /// <summary>
        /// Return description for a resource with a given id.
        /// </summary>
        public ResourceData GetResourceByID(int id)
        {
            ResourceData data = new ResourceData();

            try
            {
                // A null result from the data layer is passed on unchanged in the container.
                ResourceBO resource = DALAccessor.Instance.DataLayer.GetResourceByID(id);

                data.Resource = resource;

            }
            catch (Exception ex)
            {
                loggerResource.Error("ResourceManager GetResourceByID", ex);
                throw ex;
            }

            return data;
        }

        public ResourceData SetResourceNameByID(int id, string newname)
        {
            ResourceData data = new ResourceData();

            try
            {
                // Only the data layer is called to rename, and the container receives the resource
                // it returns; no file under the resource folders is touched here.
                data.Resource = DALAccessor.Instance.DataLayer.SetResourceNameByID(id, newname);
            }
            catch (Exception ex)
            {
                loggerResource.Error("ResourceManager GetResourceByGuid", ex);
                throw ex;
            }
            return data;
        }

        /// <summary>
        /// Return description for a resource with a given guid.
        /// </summary>
        public ResourceData GetResourceByGuid(Guid guid)
        {
            ResourceData data = new ResourceData();

            try
            {
                // Same lookup as by id but keyed on the guid; the container may hold null if
                // nothing matches.
                ResourceBO resource = DALAccessor.Instance.DataLayer.GetResourceByGuid(guid);

                data.Resource = resource;

            }
            catch (Exception ex)
            {
                loggerResource.Error("ResourceManager GetResourceByGuid", ex);
                throw ex;
            }

            return data;
        }

        /// <summary>
        /// Return description of all resrouces with a given type.
        /// </summary>
        public ResourcesData GetResourcesByType(ResourceType type)
        {
            ResourcesData data = new ResourcesData();

            try
            {
                // Filters by type in the data layer; no file-existence check is done here, unlike
                // GetResources.
                data.Resources = DALAccessor.Instance.DataLayer.GetResourcesByType(type);
            }
            catch (Exception ex)
            {
                loggerResource.Error("ResourceManager GetResourcesByType", ex);
                throw ex;
            }

            return data;
        }

        public void RemoveResource(int resourceID)
        {
            try
            {
                // The row is removed first and the data layer returns the removed resource, whose
                // type and name are then used to locate the file to delete.
                ResourceBO resource = DALAccessor.Instance.DataLayer.RemoveResource(resourceID);
                // remove file
                string fullPath = string.Empty;
                // Background and Icon files live in separate folders under the server directory,
                // so the type decides which folder prefix is used.
                if (resource.Type == ResourceType.Background)
                {
                    fullPath = m_Core.HomeAutomationServerDirectory + m_backgroundPath;
                }
                else if (resource.Type == ResourceType.Icon)
                {
                    fullPath = m_Core.HomeAutomationServerDirectory + m_iconPath;
                }

                // The file is deleted only if it is present, so a row whose file is already gone
                // still counts as removed.
                if (System.IO.File.Exists(fullPath + resource.Name))
                {
                    System.IO.File.Delete(fullPath + resource.Name);
                }
            }
            catch (Exception ex)
            {
                loggerResource.Error("Resource Manager RemoveResource", ex);
                throw ex;
            }
        }

        public int RemoveResources(List<int> resourcesID)
        {
            int count = 0;
            try
            {
                // Rows are removed synchronously, and the count returned to the caller is the
                // number of resources the data layer reports as removed, known before any file is
                // deleted.
                List<ResourceBO> resources = DALAccessor.Instance.DataLayer.RemoveResources(resourcesID);
                count = resources.Count;
                // File deletion runs on a separate thread so the method returns without waiting
                // for disk work; callers must not assume the files are gone when it returns.
                Thread delResourcesFromFileSystem = new Thread(() =>
                {
                    string basePath = string.Empty;
                    resources.ForEach(resource =>
                    {
                        // Each file deletion has its own try block so one locked or failing file
                        // is logged and the remaining files are still processed.
                        try
                        {
                            if (resource.Type == ResourceType.Background)
                            {
                                basePath = m_Core.HomeAutomationServerDirectory + m_backgroundPath;
                            }
                            else if (resource.Type == ResourceType.Icon)
                            {
                                basePath = m_Core.HomeAutomationServerDirectory + m_iconPath;
                            }
                            if (System.IO.File.Exists(basePath + resource.Name))
                            {
                                System.IO.File.Delete(basePath + resource.Name);
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error("RemoveResources - Error deleting resources on filesystem.", ex);
                        }
                    });
                });
                delResourcesFromFileSystem.Name = "Delete resources on filesystem";
                // As a background thread it does not keep the process alive, so deletions still
                // pending at shutdown may not run.
                delResourcesFromFileSystem.IsBackground = true;
                delResourcesFromFileSystem.Priority = ThreadPriority.Lowest;
                delResourcesFromFileSystem.Start();
            }
            catch (Exception ex)
            {
                loggerResource.Error("Resource Manager RemoveResource", ex);
                count = 0;
                throw ex;
            }
            return count;
        }

        /// <summary>
        /// creates a resource in database, returns the complete description.
        /// </summary>
        public ResourceData AddResource(Stream resource, ResourceType type, string filename)
        {
            ResourceData data = new ResourceData();

            try
            {
                // The database row is created before any bytes are read, using the stream length
                // converted to int; the stream must report Length, and a length above int.MaxValue
                // makes Convert.ToInt32 throw.
                data.Resource = DALAccessor.Instance.DataLayer.AddResource(Convert.ToInt32(resource.Length), type, filename);

                // If the data layer returns no resource, nothing is written to disk and the
                // container's Resource stays null.
                if (data.Resource != null)
                {
                    // Both folders are created if missing regardless of the resource type, so
                    // later writes and lookups for either type find their folder.
                    if (!Directory.Exists(m_Core.HomeAutomationServerDirectory + m_backgroundPath))
                    {
                        Directory.CreateDirectory(m_Core.HomeAutomationServerDirectory + m_backgroundPath);
                    }
                    if (!Directory.Exists(m_Core.HomeAutomationServerDirectory + m_iconPath))
                    {
                        Directory.CreateDirectory(m_Core.HomeAutomationServerDirectory + m_iconPath);
                    }
                    // reads the data from the input stream,
                    byte[] buffer = new byte[resource.Length];
                    // Read may return fewer bytes than asked, so the loop keeps reading until the
                    // buffer is full or the stream reports end of data with 0.
                    int offset = 0, read;
                    while (offset < buffer.Length && (read = resource.Read(buffer, offset, buffer.Length - offset)) > 0) offset += read;
                    // The method takes ownership of the incoming stream and closes it both here on
                    // success and in the catch block on failure.
                    resource.Close();

                    if (type == ResourceType.Background)
                    {
                        // The file name comes from the stored resource's Name, not from the
                        // filename argument; FileMode.CreateNew throws if that file already
                        // exists, and the catch then logs and throws without removing the row
                        // created above.
                        FileStream fs = new FileStream(m_Core.HomeAutomationServerDirectory + m_backgroundPath + data.Resource.Name, FileMode.CreateNew);
                        fs.Write(buffer, 0, buffer.Length);
                        fs.Flush();
                        fs.Close();
                    }
                    else if (type == ResourceType.Icon)
                    {
                        // Icons go through the same write path into the icon folder; for any other
                        // type the bytes are read but no file is written.
                        FileStream fs = new FileStream(m_Core.HomeAutomationServerDirectory + m_iconPath + data.Resource.Name, FileMode.CreateNew);
                        fs.Write(buffer, 0, buffer.Length);
                        fs.Flush();
                        fs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                loggerResource.Error("Resource Manager AddResource", ex);
                // Closing here also covers failures before the normal close above, such as a
                // failed database insert.
                resource.Close();
                throw ex;
            }

            return data;
        }

        /// <summary>
        /// creates a resource in database from an import scenario, returns the complete description.
        /// </summary>
        public ResourceData ImportResource(Stream resource, ResourceType type, string oldGuid, string filename)
        {
            ResourceData data = new ResourceData();

            try
            {
                // Same flow as AddResource, except the row is created through the import call,
                // which also receives the old guid from the imported data.
                data.Resource = DALAccessor.Instance.DataLayer.ImportResource(Convert.ToInt32(resource.Length), type, oldGuid, filename);

                if (data.Resource != null)
                {
                    if (!Directory.Exists(m_Core.HomeAutomationServerDirectory + m_backgroundPath))
                    {
                        Directory.CreateDirectory(m_Core.HomeAutomationServerDirectory + m_backgroundPath);
                    }
                    if (!Directory.Exists(m_Core.HomeAutomationServerDirectory + m_iconPath))
                    {
                        Directory.CreateDirectory(m_Core.HomeAutomationServerDirectory + m_iconPath);
                    }
                    // reads the data from the input stream,
                    byte[] buffer = new byte[resource.Length];
                    int offset = 0, read;
                    while (offset < buffer.Length && (read = resource.Read(buffer, offset, buffer.Length - offset)) > 0) offset += read;
                    resource.Close();

                    if (type == ResourceType.Background)
                    {
                        // The file is named after the row returned by the import, so CreateNew
                        // fails if that name is already on disk.
                        FileStream fs = new FileStream(m_Core.HomeAutomationServerDirectory + m_backgroundPath + data.Resource.Name, FileMode.CreateNew);
                        fs.Write(buffer, 0, buffer.Length);
                        fs.Flush();
                        fs.Close();
                    }
                    else if (type == ResourceType.Icon)
                    {
                        FileStream fs = new FileStream(m_Core.HomeAutomationServerDirectory + m_iconPath + data.Resource.Name, FileMode.CreateNew);
                        fs.Write(buffer, 0, buffer.Length);
                        fs.Flush();
                        fs.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                loggerResource.Error("Resource Manager AddResource", ex);
                resource.Close();
                throw ex;
            }

            return data;
        }

        /// <summary>
        /// Return xml containing resourceStream.
        /// </summary>
        public ResourceStreamData GetResourceStream(int resourceID)
        {
            ResourceStreamData data = new ResourceStreamData();
            try
            {
                // Returns a container with no Resource when the id is unknown, after falling
                // through to the final return.
                ResourceBO resource = DALAccessor.Instance.DataLayer.GetResourceByID(resourceID);

                if (resource != null)
                {
                    Stream stream = null;

                    string fullPath = string.Empty;
                    if (resource.Type == ResourceType.Background)
                    {
                        fullPath = m_Core.HomeAutomationServerDirectory + m_backgroundPath;
                    }
                    else if (resource.Type == ResourceType.Icon)
                    {
                        fullPath = m_Core.HomeAutomationServerDirectory + m_iconPath;
                    }
                    // A row whose file is missing is treated as stale: it is removed through
                    // RemoveResource and an empty container is returned rather than an error.
                    if (System.IO.File.Exists(fullPath + resource.Name))
                    {
                        stream = new FileStream(fullPath + resource.Name, FileMode.Open, FileAccess.Read);
                    }
                    else
                    {
                        this.RemoveResource(resourceID);
                        return data;
                    }

                    // The file is copied into memory and closed before returning, so the caller
                    // gets a MemoryStream and no file handle stays open.
                    byte[] buffer = new byte[stream.Length];
                    stream.Read(buffer, 0, Convert.ToInt32(stream.Length));
                    stream.Close();
                    data.Resource = new MemoryStream(buffer);
                    return data;
                }
            }
            catch (Exception ex)
            {
                loggerResource.Error("Resource Manager GetResourceStream", ex);
                throw ex;
            }
            // Reached only when the data layer found no resource for the id.
            return data;
        }

        /// <summary>
        /// Return xml containing resourceStream.
        /// </summary>
        public ResourceStreamData GetResourceStreamByGuid(Guid resourceGuid)
        {
            ResourceStreamData data = new ResourceStreamData();
            try
            {
                // Guid-based counterpart of GetResourceStream with the same missing-file cleanup.
                ResourceBO resource = DALAccessor.Instance.DataLayer.GetResourceByGuid(resourceGuid);

                if (resource != null)
                {
                    Stream stream = null;

                    string fullPath = string.Empty;
                    if (resource.Type == ResourceType.Background)
                    {
                        fullPath = m_Core.HomeAutomationServerDirectory + m_backgroundPath;
                    }
                    else if (resource.Type == ResourceType.Icon)
                    {
                        fullPath = m_Core.HomeAutomationServerDirectory + m_iconPath;
                    }
                    if (System.IO.File.Exists(fullPath + resource.Name))
                    {
                        stream = new FileStream(fullPath + resource.Name, FileMode.Open, FileAccess.Read);
                    }
                    else
                    {
                        // RemoveResource works on ids, so the id of the resource found by guid is
                        // used for the cleanup.
                        this.RemoveResource(resource.ID);
                        return data;   
                    }

                    byte[] buffer = new byte[stream.Length];
                    stream.Read(buffer, 0, Convert.ToInt32(stream.Length));
                    stream.Close();
                    data.Resource = new MemoryStream(buffer);

                    return data;
                }
            }
            catch (Exception ex)
            {
                loggerResource.Error("Resource Manager GetResourceStream", ex);
                throw ex;
            }
            return data;
        }

        /// <summary>
        /// Return contained space used by resources.
        /// </summary>
        public float GetSpaceUsed()
        {
            // Sums the Hash value of every resource row as a float; there is no try block, so a
            // data-layer failure propagates without being logged here.
            float size = 0;

            List<ResourceBO> listResources = DALAccessor.Instance.DataLayer.GetResources();
            if (listResources != null)
            {
                // Returns 0 when the data layer gives null or an empty list.
                listResources.ForEach(r => size += r.Hash);
            }

            return size;
        }

        #region event declaration
        /// <summary>
        /// Synchronized on these instance accessors locks on the object itself, so concurrent
        /// subscribes and unsubscribes to the backing delegate are serialized.
        /// </summary>
        public event FireSequenceStartTimeEventHandler FireSequenceStartTime
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_FireSequenceStartTime += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_FireSequenceStartTime -= value; }
        }

        /// <summary>
        /// The public event name differs from its backing delegate FireTriggerDone, so raising code
        /// uses that delegate directly.
        /// </summary>
        public event FireTriggerDoneEventHandler TriggerDoneEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { FireTriggerDone += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { FireTriggerDone -= value; }
        }

        public event SequenceStatusChangeEventHandler SequenceStatusChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_SequenceStatusChange += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_SequenceStatusChange -= value; }
        }

        public event SequenceModeChangeEventHandler SequenceModeChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_SequenceModeChange += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_SequenceModeChange -= value; }
        }

        public event TriggerExceptionChangeEventHandler TriggerExceptionChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_TriggerExceptionChange += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_TriggerExceptionChange -= value; }
        }

        /// <summary>
        /// Exposed as ScheduledTriggerChange while subscriptions are stored on the TriggerChange
        /// delegate.
        /// </summary>
        public event TriggerChangeEventHandler ScheduledTriggerChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { TriggerChange += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { TriggerChange -= value; }
        }
        #endregion
    }
}
