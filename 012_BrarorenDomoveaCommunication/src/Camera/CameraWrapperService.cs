/*
 * Wraps camera operations for the client: snapshots fetched straight from camera URLs, and pan,
 * tilt, zoom, preset and snapshot commands sent as device actions through the device service. It
 * also keeps a per-camera cache of archive records taken from the session's resource transfer
 * servant. That cache is filled lazily on the first read of CameraArchives, and the load then
 * queues removal of cached archive files the server no longer lists. Servant add and delete events
 * keep the cache current and republish each change on the event aggregator. Connection-loss,
 * disconnect and server-closing hooks from the base class unhook those events, clear the cache and
 * reset the loaded flag, so the next read reloads.
 */
namespace Braroren.Domovea.Communication.Camera
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Braroren.Domovea.Business.Caching.Models;
    using Braroren.Domovea.Communication.Common;
    using Braroren.Domovea.Helpers.Threading;
    using Braroren.Domovea.Infrastructure.Common.Services;
    using Braroren.Domovea.Infrastructure.Events.Camera;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Open.Common.CommunicationLayer.Clients.Events;
    using Braroren.Open.Common.CommunicationLayer.Clients.Servants;
    using Braroren.Open.Common.CommunicationLayer.ContractsV2;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Framework.NetUtils.IPCameraUtils;

    #endregion

    public class CameraWrapperService : CommunicationServiceBase, ICameraWrapperService
    {
        private readonly IDeviceWrapperService m_DeviceService;

        /// <summary>
        /// Archive records keyed by camera URN, each list holding that camera's archives; read and
        /// changed under m_Lock.
        /// </summary>
        private readonly Dictionary<string, List<CameraArchiveInfo>> m_CameraArchive;

        private readonly ICachingService m_CachingService;

        /// <summary>
        /// Set once a server archive list has been received; reset by CleanupService so the next
        /// read of CameraArchives loads again.
        /// </summary>
        private bool m_IsCameraArchiveLoaded;

        /// <summary>
        /// Guards both the flag and the dictionary; C# lock is reentrant, so the nested
        /// acquisitions in getter, loader and flag property on one thread do not block each other.
        /// </summary>
        private readonly object m_Lock;

        private ResourceTransferServantProxy m_ResourceTransferServant;

        private readonly ISessionWrapperService m_SessionWrapperService;

        #region CTOR

        public CameraWrapperService(ISessionWrapperService sessionWrapperService, IDeviceWrapperService deviceWrapperService, ICachingService cachingService)
        {
            this.AssertArgumentNotNull(sessionWrapperService, "sessionWrapperService", "CameraWrapperService.ctor");
            this.AssertArgumentNotNull(cachingService, "deviceWrapperService", "CameraWrapperService.ctor");
            this.AssertArgumentNotNull(sessionWrapperService, "cachingService", "CameraWrapperService.ctor");
            this.m_DeviceService = deviceWrapperService;
            this.m_CachingService = cachingService;
            this.m_SessionWrapperService = sessionWrapperService;
            this.m_CameraArchive = new Dictionary<string, List<CameraArchiveInfo>>();

            this.m_Lock = new object();
            // Handlers are hooked here only when a session already exists; otherwise
            // OnCommunicationConnected hooks them once a connection is made.
            if (this.ResourceTransferServant != null)
            {
                this.ResourceTransferServant.ResourcesAdded += this.OnResourcesAdded;
                this.ResourceTransferServant.ResourcesDeleted += this.OnResourcesDeleted;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resolved from the current session on every access, so it follows session replacement and
        /// is null while there is no session.
        /// </summary>
        private ResourceTransferServantProxy ResourceTransferServant
        {
            get
            {
                if (this.m_SessionWrapperService.Session == null)
                {
                    return null;
                }

                return this.m_SessionWrapperService.Session.ResourceTransferServant;
            }
        }

        /// <summary>
        /// The first read loads from the server under the lock; with no servant the load does
        /// nothing and the flag stays false, so the next read tries again. The live dictionary is
        /// returned, so later changes from the event handlers show through it.
        /// </summary>
        public Dictionary<string, List<CameraArchiveInfo>> CameraArchives
        {
            get
            {
                lock (this.m_Lock)
                {
                    if (!this.IsCameraArchiveLoaded)
                    {
                        this.LoadAllCameraArchive();
                    }

                    return this.m_CameraArchive;
                }
            }
        }


        private bool IsCameraArchiveLoaded
        {
            get
            {
                lock (this.m_Lock)
                {
                    return this.m_IsCameraArchiveLoaded;
                }
            }

            set
            {
                lock (this.m_Lock)
                {
                    this.m_IsCameraArchiveLoaded = value;
                }
            }
        }

        #endregion

        #region PTZ

        /// <summary>
        /// Runs GetThumbnail as a background request at the lowest priority and hands the result to
        /// callback, passing the UI-thread flag through.
        /// </summary>
        public void GetThumbnailAsync(string url, string user, string password, Action<GenericAsyncServiceResult<MemoryStream>> callback, bool synchronizeToUiThread = false)
        {
            this.ExecuteGenericAsyncServiceRequestAction<MemoryStream>(() => this.GetThumbnail(url, user, password), callback, synchronizeToUiThread, AsyncTaskPriority.Lowest);
        }

        /// <summary>
        /// A null or empty URL returns null without contacting the camera.
        /// </summary>
        public MemoryStream GetThumbnail(string url, string user, string password)
        {
            if (!string.IsNullOrEmpty(url))
            {
                return CameraUtils.GetSnapShotAsMemoryStream(url, user, password);
            }

            return null;
        }

        public void GoToPreset(string urn, int presetId)
        {
            // The preset id is serialized as the single argument, at index 0 of the action's
            // argument map.
            Dictionary<int, string> arguments = new Dictionary<int, string> { { 0, Serializer.Serialize(presetId) } };
            
            this.m_DeviceService.SendDeviceActionAsync(urn, "GotoPreset", arguments);
        }

        /// <summary>
        /// Same pattern as GetThumbnailAsync but decodes an image and runs at normal priority.
        /// </summary>
        public void GetArchiveAsync(string url, string user, string password, Action<GenericAsyncServiceResult<ImageSource>> callback, bool synchronizeToUiThread = false)
        {
            this.ExecuteGenericAsyncServiceRequestAction<ImageSource>(() => this.GetArchive(url, user, password), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        public ImageSource GetArchive(string url, string user, string password)
        {
            MemoryStream rawStream = CameraUtils.GetSnapShotAsMemoryStream(url, user, password);
            // OnLoad makes the decoder read the whole stream at creation, and the first frame is
            // returned as the image; unlike GetThumbnail, the URL is not checked.
            BitmapDecoder bdc = BitmapDecoder.Create(rawStream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
            return bdc.Frames[0];
        }

        public void TakeSnapshotAsync(string cameraUrn, Action<GenericAsyncServiceResult<MethodResult>> callback = null, bool synchronizeToUiThread = false)
        {
            // The snapshot action takes no arguments, so a null argument map is sent; the callback
            // is optional.
            this.m_DeviceService.SendDeviceActionAsync(cameraUrn, "TakeCameraSnapshot", null, callback, synchronizeToUiThread);
        }

        public void GoUp(string urn)
        {
            this.MoveTo(urn, PanTiltZoomAction.Up);
        }

        public void GoDown(string urn)
        {
            this.MoveTo(urn, PanTiltZoomAction.Down);
        }

        public void GoLeft(string urn)
        {
            this.MoveTo(urn, PanTiltZoomAction.Left);
        }

        public void GoRight(string urn)
        {
            this.MoveTo(urn, PanTiltZoomAction.Right);
        }

        /// <summary>
        /// The direction is serialized as argument 0 of the "Move" action and sent with no
        /// callback, so the caller gets no result.
        /// </summary>
        private void MoveTo(string urn, PanTiltZoomAction direction)
        {
            var arguments = new Dictionary<int, string> { { 0, Serializer.Serialize(direction) } };
            
            this.m_DeviceService.SendDeviceActionAsync(urn, "Move", arguments);
        }

        public void ZoomMore(string urn)
        {
            this.Zoom(urn, ZoomAction.More);
        }

        public void ZoomLess(string urn)
        {
            this.Zoom(urn, ZoomAction.Less);
        }

        /// <summary>
        /// Same shape as MoveTo, for the "Zoom" action.
        /// </summary>
        private void Zoom(string urn, ZoomAction mode)
        {
            var arguments = new Dictionary<int, string> { { 0, Serializer.Serialize(mode) } };
            
            this.m_DeviceService.SendDeviceActionAsync(urn, "Zoom", arguments);
        }

        #endregion

        #region Archiving

        public void GetAllCameraArchiveAsync(Action<GenericAsyncServiceResult<List<CameraArchiveInfo>>> callback, bool synchronizeToUiThread = false)
        {
            // Reading CameraArchives inside the task can trigger the lazy load on the worker
            // thread; all cameras' lists are flattened into one new list.
            this.ExecuteGenericAsyncServiceRequestAction(() => this.CameraArchives.Values.SelectMany(ca => ca).ToList(), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        public void GetCameraArchivesAsync(string cameraUrn, Action<GenericAsyncServiceResult<List<CameraArchiveInfo>>> callback, bool synchronizeToUiThread = false)
        {
            this.ExecuteGenericAsyncServiceRequestAction(() => this.GetCameraArchives(cameraUrn), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        /// <summary>
        /// A known URN returns the cached list itself; a null or empty URN or an unknown camera
        /// returns a new empty list.
        /// </summary>
        public List<CameraArchiveInfo> GetCameraArchives(string cameraUrn)
        {
            if (!string.IsNullOrEmpty(cameraUrn) && this.CameraArchives.ContainsKey(cameraUrn))
            {
                return this.CameraArchives[cameraUrn];
            }

            return new List<CameraArchiveInfo>();
        }

        /// <summary>
        /// Returns early with no servant or when already loaded; otherwise asks the servant for
        /// every camera-archive resource, using an empty criteria list.
        /// </summary>
        private void LoadAllCameraArchive()
        {
            if (this.ResourceTransferServant == null || this.IsCameraArchiveLoaded)
            {
                return;
            }

            List<AResourceInfo> archives = this.ResourceTransferServant.GetResourceInfoList(new List<GetResourceInfoRequest>
                                                            {
                                                                new GetResourceInfoRequest
                                                                    {
                                                                        Criterias = new List<Criteria>(), 
                                                                        ResourceType = (int)ServerResourceType.CameraArchive
                                                                    }
                                                            });

            // A null reply leaves the flag false, so a later read retries the request.
            if (archives != null)
            {
                // The flag is set before the fill because writing through CameraArchives calls
                // back into this method; with the flag true that nested call returns at once
                // instead of requesting again.
                this.IsCameraArchiveLoaded = true;

                // Convert resources to camera archives
                List<CameraArchiveInfo> tempCameraArchive = (from resource in archives
                                                              where resource is CameraArchiveInfo
                                                              select resource as CameraArchiveInfo).ToList();

                // Retreive all camera urn 
                List<string> cameraUrns = tempCameraArchive.Select(ca => ca.CameraURN).Distinct().ToList();

                // Groups records by URN, replacing any existing entry: records for A, B, A give A
                // a list of two and B a list of one.
                foreach (var cameraUrn in cameraUrns)
                {
                    // Assign it to the camera archives 
                    this.CameraArchives[cameraUrn] = tempCameraArchive.Where(ca => ca.CameraURN == cameraUrn).ToList();
                }

                // Cache cleanup is queued on a background task with no callback, so the load does
                // not wait for it.
                this.DeleteOldArchivesAsync(null);
            }
        }

        private void DeleteOldArchivesAsync(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            this.ExecuteGenericAsyncServiceAction(this.DeleteOldArchives, callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        /// <summary>
        /// For each camera in the cache, removes from the caching service every stored archive
        /// object that no server record references.
        /// </summary>
        private void DeleteOldArchives()
        {
            // If the camera archives are load
            if (this.IsCameraArchiveLoaded)
            {
                // Copy the cache under the lock so event handlers and cleanup can change it meanwhile
                Dictionary<string, List<CameraArchiveInfo>> archivesSnapshot;
                lock (this.m_Lock)
                {
                    archivesSnapshot = this.m_CameraArchive.ToDictionary(kv => kv.Key, kv => kv.Value.ToList());
                }

                // On each url
                foreach (string url in archivesSnapshot.Keys)
                {
                    // If the url is not empty
                    if (!string.IsNullOrEmpty(url))
                    {
                        // One cache family per camera URN, with colons replaced by underscores:
                        // "cam:1" maps to Resources\CameraArchives\cam_1\.
                        var storedCameraArchiveId = new StoreId { FamilyName = string.Format(@"Resources\CameraArchives\{0}\", url.Replace(":", "_")) };

                        // Retreived every archive that is cached
                        var cachedArchiveIds = this.m_CachingService.GetObjectsByFamily(storedCameraArchiveId, false).ToList();

                        // Retreive downloaded archives
                        var archivesToKeep = archivesSnapshot[url];

                        // i advances only when an item is kept, because Remove shifts later items
                        // down: with [x, y, z] and x removed, i stays 0 and y is checked next.
                        for (int i = 0; i < cachedArchiveIds.Count; )
                        {
                            // An object is kept when any server record's ResourceUrl contains its
                            // ObjectName as a substring.
                            StoreId currentSearchedStoreId = cachedArchiveIds[i];

                            // If the stored archive isn't in the downloaded archives (it's too old)
                            if (archivesToKeep.FirstOrDefault(a => a.ResourceUrl.Contains(currentSearchedStoreId.ObjectName)) == null)
                            {
                                // Then we remove it from the cache
                                this.m_CachingService.UnStoreObject(currentSearchedStoreId);
                                cachedArchiveIds.Remove(currentSearchedStoreId);
                            }
                            else
                            {
                                ++i;
                            }
                        }

                        // If there is no more archives in this camera, delete the family
                        if (cachedArchiveIds.Count == 0)
                        {
                            // The family is also removed when it held no objects to begin with.
                            this.m_CachingService.UnStoreFamily(storedCameraArchiveId);
                        }
                    }
                }
            }
        }

        public void DeleteAllCameraArchiveAsync(List<CameraArchiveInfo> archivesToDelete, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            this.ExecuteGenericAsyncServiceAction(() => this.DeleteAllCameraArchive(archivesToDelete), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        /// <summary>
        /// Casts to the base resource type and deletes in one servant call; this method does not
        /// touch m_CameraArchive, which changes only in OnResourcesDeleted.
        /// </summary>
        public void DeleteAllCameraArchive(List<CameraArchiveInfo> archivesToDelete)
        {
            this.ResourceTransferServant.DeleteResources(archivesToDelete.Cast<AResourceInfo>().ToList());
        }

        public void DeleteCameraArchiveAsync(CameraArchiveInfo archiveToDelete, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            this.ExecuteGenericAsyncServiceAction(() => this.DeleteCameraArchive(archiveToDelete), callback, synchronizeToUiThread, AsyncTaskPriority.Normal);
        }

        public void DeleteCameraArchive(CameraArchiveInfo archiveToDelete)
        {
            // As with the bulk delete, the cache is left to the servant's delete event.
            this.ResourceTransferServant.DeleteResource(archiveToDelete);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Unhooks the handlers only if a session is still reachable; when loaded, it clears the
        /// dictionary and flag together under the lock and then publishes the cleared event with a
        /// null payload.
        /// </summary>
        private void CleanupService()
        {
            if (this.ResourceTransferServant != null)
            {
                this.ResourceTransferServant.ResourcesAdded -= this.OnResourcesAdded;
                this.ResourceTransferServant.ResourcesDeleted -= this.OnResourcesDeleted;
            }

            if (this.IsCameraArchiveLoaded)
            {
                // Release resources
                this.m_ResourceTransferServant = null;
                lock (this.m_Lock)
                {
                    this.m_CameraArchive.Clear();
                    this.IsCameraArchiveLoaded = false;
                }

                this.EventAggregator.GetEvent<CameraArchiveClearedEvent>().Publish(null);
            }
        }

        #endregion

        #region Life Cycle

        protected override void OnServerClosing(object sender)
        {
            this.CleanupService();
        }
            
        protected override void OnCommunicationLost(object sender)
        {
            this.CleanupService();
        }

        protected override void OnCommunicationDisconnected(object sender)
        {
            this.CleanupService();
        }

        protected override void OnCommunicationConnected(object sender)
        {
            // Only re-hooks the servant events; the archive cache is not reloaded here and waits
            // for the next read of CameraArchives.
            if (this.ResourceTransferServant != null)
            {
                this.ResourceTransferServant.ResourcesAdded += this.OnResourcesAdded;
                this.ResourceTransferServant.ResourcesDeleted += this.OnResourcesDeleted;
            }
        }

        #endregion

        #region Servant Event Handlers 

        /// <summary>
        /// Keeps only camera-archive records and, for each one, removes the first cached entry of
        /// that camera with the same ResourceUrl; unknown cameras or URLs are skipped.
        /// </summary>
        private void OnResourcesDeleted(object sender, ResourceInfosEventArgs e)
        {
            if (e != null && e.Data != null)
            {
                List<CameraArchiveInfo> archivesDeleted = (from resource in e.Data
                                                           where resource is CameraArchiveInfo
                                                           select resource as CameraArchiveInfo).ToList();

                lock (this.m_Lock)
                {
                    foreach (var archive in archivesDeleted)
                    {
                        // Reading CameraArchives here can trigger the lazy load if it has not yet
                        // run.
                        if (this.CameraArchives.ContainsKey(archive.CameraURN))
                        {
                            var archAll = this.CameraArchives[archive.CameraURN];

                            if (archAll != null)
                            {
                                var arch = archAll.FirstOrDefault(ca => ca.ResourceUrl == archive.ResourceUrl);

                                if (arch != null)
                                {
                                    this.CameraArchives[archive.CameraURN].Remove(arch);
                                }
                            }
                        }
                    }
                }

                // Published after the lock is released, with the filtered list even if nothing
                // matched or the list is empty.
                this.EventAggregator.GetEvent<CameraArchiveDeletedEvent>().Publish(archivesDeleted);
            }
        }

        /// <summary>
        /// Appends each camera-archive record to its camera's list, creating the list for a new
        /// URN; nothing checks whether the record is already present.
        /// </summary>
        private void OnResourcesAdded(object sender, ResourceInfosEventArgs e)
        {
            if (e != null && e.Data != null)
            {
                List<CameraArchiveInfo> listOfNewCameraArchive = (from resource in e.Data
                                                                    where resource is CameraArchiveInfo
                                                                    select resource as CameraArchiveInfo).ToList();

                lock (this.m_Lock)
                {
                    foreach (var archive in listOfNewCameraArchive)
                    {
                        if (this.CameraArchives.ContainsKey(archive.CameraURN))
                        {
                            this.CameraArchives[archive.CameraURN].Add(archive);
                        }
                        else
                        {
                            this.CameraArchives.Add(archive.CameraURN, new List<CameraArchiveInfo> { archive });
                        }
                    }
                }

                // Published outside the lock with every filtered record, whether or not it was
                // new.
                this.EventAggregator.GetEvent<CameraArchiveAddedEvent>().Publish(listOfNewCameraArchive);
            }
        }

        #endregion
    }
}
