/*
 * Declares how image resources are fetched as WPF ImageSource values: backgrounds and icons by id,
 * camera archive images by camera URN and archive file name, and camera preset images by URN and
 * preset number. Each getter comes as a blocking call and as an async call that hands a
 * GenericAsyncServiceResult<ImageSource> to a callback. Every async call takes a flag, false by
 * default, that chooses whether the callback is synchronized to the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Braroren.Domovea.Infrastructure.Common.Services;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface ICachedResourceService
    {
        void GetBackgroundImageResourceAsync(string backgroundId, Action<GenericAsyncServiceResult<ImageSource>> callback, bool synchronizeToUiThread = false);
        void GetIconImageResourceAsync(string iconId, Action<GenericAsyncServiceResult<ImageSource>> callback, bool synchronizeToUiThread = false);
        /// <summary>
        /// The two archive overloads differ only by the nullable thumbnail Size. The async preset
        /// getter takes no size, while its blocking form does.
        /// </summary>
        void GetCameraArchiveResourceAsync(string cameraUrn, string archiveFileName, Action<GenericAsyncServiceResult<ImageSource>> callback, bool synchronizeToUiThread = false);
        void GetCameraPresetResourceAsync(string cameraUrn, int presetId, Action<GenericAsyncServiceResult<ImageSource>> callback, bool synchronizeToUiThread = false);
        void GetCameraArchiveResourceAsync(string cameraUrn, string archiveFileName, Size? thumbnailSize, Action<GenericAsyncServiceResult<ImageSource>> callback, bool synchronizeToUiThread = false);
        ImageSource GetBackgroundImageResource(string backgroundId);
        ImageSource GetCameraArchiveResource(string cameraUrn, string archiveFileName, Size? thumbnailSize);
        ImageSource GetCameraPresetResource(string cameraUrn, int presetId, Size? thumbnailSize);
        ImageSource GetIconImageResource(string iconId);
        /// <summary>
        /// The callback defaults to null here, unlike the getters. It receives a non-generic
        /// GenericAsyncServiceResponse rather than a typed result.
        /// </summary>
        void DeleteCameraArchiveAsync(string cameraUrn, string archiveFileName, Action<GenericAsyncServiceResponse> callback = null, bool synchronizeToUiThread = false);
        void DeleteCameraArchive(string cameraUrn, string archiveFileName);        
    }
}
