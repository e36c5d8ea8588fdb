/*
 * Declares camera operations. Thumbnails and archive images are fetched by URL with a user and
 * password, archive lists are read and deleted, and snapshots and pan, tilt, zoom and preset moves
 * are sent by camera URN. Async methods pass a GenericAsyncServiceResult or
 * GenericAsyncServiceResponse to a callback and take a flag, false by default, for UI-thread
 * synchronization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface ICameraWrapperService
    {
        /// <summary>
        /// Read-only dictionary from a string key to that key's list of CameraArchiveInfo.
        /// </summary>
        Dictionary<string, List<CameraArchiveInfo>> CameraArchives { get;  }
        /// <summary>
        /// A thumbnail comes back as a raw MemoryStream, while GetArchive below returns a decoded
        /// ImageSource.
        /// </summary>
        void GetThumbnailAsync(string url, string user, string password, Action<GenericAsyncServiceResult<MemoryStream>> callback, bool synchronizeToUiThread = false);
        MemoryStream GetThumbnail(string url, string user, string password);
        void GetArchiveAsync(string url, string user, string password, Action<GenericAsyncServiceResult<ImageSource>> callback, bool synchronizeToUiThread = false);
        ImageSource GetArchive(string url, string user, string password);
        /// <summary>
        /// Unlike the per-camera query below, this one has an async form only.
        /// </summary>
        void GetAllCameraArchiveAsync(Action<GenericAsyncServiceResult<List<CameraArchiveInfo>>> callback, bool synchronizeToUiThread = false);
        void GetCameraArchivesAsync(string cameraUrn, Action<GenericAsyncServiceResult<List<CameraArchiveInfo>>> callback, bool synchronizeToUiThread = false);        
        List<CameraArchiveInfo> GetCameraArchives(string cameraUrn);
        void DeleteAllCameraArchiveAsync(List<CameraArchiveInfo> archivesToDelete, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);
        void DeleteAllCameraArchive(List<CameraArchiveInfo> archivesToDelete);
        void DeleteCameraArchiveAsync(CameraArchiveInfo archiveToDelete, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);
        void DeleteCameraArchive(CameraArchiveInfo archiveToDelete);
        /// <summary>
        /// The callback is optional, and a supplied one receives the camera's MethodResult.
        /// </summary>
        void TakeSnapshotAsync(string cameraUrn, Action<GenericAsyncServiceResult<MethodResult>> callback = null, bool synchronizeToUiThread = false);
        /// <summary>
        /// The move, zoom and preset commands return void and take no callback, so the interface
        /// offers callers no result for them.
        /// </summary>
        void GoUp(string urn);
        void GoDown(string urn);
        void GoLeft(string urn);
        void GoRight(string urn);
        void ZoomMore(string urn);
        void ZoomLess(string urn);
        void GoToPreset(string urn, int presetId);
    }
}
