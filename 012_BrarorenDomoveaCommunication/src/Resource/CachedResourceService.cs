/*
 * Serves images from a local cache and downloads them from the server over HTTP when they are not
 * cached yet. Each public getter builds a StoreId whose FamilyName is a backslash path and hands
 * it to GetCachedResource. On a cache miss, DownloadImage turns that same FamilyName back into a
 * URL on port 2899 of the session's server address, stores the response through the caching
 * service, then reads it back as a bitmap. The Async methods wrap the synchronous ones with the
 * base class helpers, with camera requests at AboveStandard priority. Returned bitmaps are frozen
 * when possible.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Braroren.Domovea.Business.Caching.Models;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Domovea.Communication.Resource
{
    public class CachedResourceService : BrarorenServiceBase, ICachedResourceService
    {
        /// <summary>
        /// Format pattern for preset object names, for example preset 12 becomes "12.jpg".
        /// </summary>
        private const string JpegExtention = "{0}.jpg";
        private readonly ISessionWrapperService m_SessionWrapperService;
        private readonly ICachingService m_CachingService;

        public CachedResourceService(ISessionWrapperService sessionWrapperService, ICachingService cachingService)
        {
            AssertArgumentNotNull(sessionWrapperService, "sessionWrapperService", "CachedResourceService.ctor");
            AssertArgumentNotNull(cachingService, "cachingService", "CachedResourceService.ctor");

            m_SessionWrapperService = sessionWrapperService;
            m_CachingService = cachingService;
        }

        #region ICachedResourceService Members
        /// <summary>
        /// Runs GetBackgroundImageResource through the base request helper and passes the callback
        /// and UI-thread flag through unchanged.
        /// </summary>
        public void GetBackgroundImageResourceAsync(string backgroundId, Action<GenericAsyncServiceResult<ImageSource>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(() => GetBackgroundImageResource(backgroundId), callback, synchronizeToUiThread, AsyncTaskPriority.Standard);
        }
        public void GetIconImageResourceAsync(string iconId, Action<GenericAsyncServiceResult<ImageSource>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(() => GetIconImageResource(iconId), callback, synchronizeToUiThread, AsyncTaskPriority.Standard);
        }
        /// <summary>
        /// Overload without a thumbnail size, so it always requests the full-size image.
        /// </summary>
        public void GetCameraArchiveResourceAsync(string cameraUrn, string archiveFileName, Action<GenericAsyncServiceResult<ImageSource>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(() => GetCameraArchiveResource(cameraUrn, archiveFileName, null), callback, synchronizeToUiThread, AsyncTaskPriority.AboveStandard);
        }
        public void GetCameraArchiveResourceAsync(string cameraUrn, string archiveFileName, Size? thumbnailSize, Action<GenericAsyncServiceResult<ImageSource>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(() => GetCameraArchiveResource(cameraUrn, archiveFileName, thumbnailSize), callback, synchronizeToUiThread, AsyncTaskPriority.AboveStandard);
        }
        /// <summary>
        /// Passes a null thumbnail size, so presets are always loaded at full size.
        /// </summary>
        public void GetCameraPresetResourceAsync(string cameraUrn, int presetId, Action<GenericAsyncServiceResult<ImageSource>> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceRequestAction(() => GetCameraPresetResource(cameraUrn, presetId, null), callback, synchronizeToUiThread, AsyncTaskPriority.AboveStandard);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "StoreId object constructor emit a CA1727 warning")]
        public ImageSource GetBackgroundImageResource(string backgroundId)
        {
            // The FamilyName must start with one of the prefixes GetDistantResourceUrl recognises,
            // or no download URL can be built on a cache miss.
            var store = new StoreId
            {
                FamilyName = @"Resources\Backgrounds\",
                ObjectName = backgroundId
            };

            return GetCachedResource(store, null);
        }
        public ImageSource GetCameraArchiveResource(string cameraUrn, string archiveFileName, Size? thumbnailSize)
        {
            return GetCachedResource(new StoreId
                                {
                                    FamilyName = String.Format(@"Resources\CameraArchives\{0}\", cameraUrn.Replace(":", "_")),
                                    ObjectName = archiveFileName
                                }, thumbnailSize);
        }
        public ImageSource GetCameraPresetResource(string cameraUrn, int presetId, Size? thumbnailSize)
        {
            // The invariant culture keeps the number free of culture-specific formatting, so
            // preset 12 is always stored as "12.jpg".
            return GetCachedResource(new StoreId
                                        {
                                            FamilyName = String.Format(@"Resources\CameraPresets\{0}\", cameraUrn.Replace(":", "_")),
                                            ObjectName = String.Format(JpegExtention, presetId.ToString(CultureInfo.InvariantCulture))
                                        }, thumbnailSize);
        }
        public ImageSource GetIconImageResource(string iconId)
        {
            var store = new StoreId
            {
                FamilyName = String.Format(@"Resources\Icons\"),
                ObjectName = iconId
            };

            return GetCachedResource(store, null);
        }

        public void DeleteCameraArchiveAsync(string cameraUrn, string archiveFileName, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            ExecuteGenericAsyncServiceAction(() => DeleteCameraArchive(cameraUrn, archiveFileName), callback, synchronizeToUiThread, AsyncTaskPriority.AboveStandard);
        }

        /// <summary>
        /// Only removes the cached copy, using the same key that GetCameraArchiveResource builds;
        /// nothing is sent to the server.
        /// </summary>
        public void DeleteCameraArchive(string cameraUrn, string archiveFileName)
        {
            m_CachingService.UnStoreObject(new StoreId
                                     {
                                         FamilyName = String.Format(@"Resources\CameraArchives\{0}\", cameraUrn.Replace(":", "_")),
                                         ObjectName = archiveFileName
                                     });
        }
        #endregion

        private BitmapSource GetCachedResource(StoreId store, Size? thumbnailSize)
        {
            // On a miss the image is downloaded and returned at full size even when a thumbnail
            // size was asked for; the thumbnail size only applies when the object is already
            // stored.
            BitmapSource source = !m_CachingService.IsStored(store) ? DownloadImage(store) :
                                  thumbnailSize == null ? m_CachingService.GetAsBitmap(store) :
                                  m_CachingService.GetAsBitmap(store, thumbnailSize.Value);

            // A frozen WPF bitmap can be read from threads other than the one that created it,
            // which matters because the async wrappers load on worker threads.
            if (source != null && source.CanFreeze)
            {
                source.Freeze();
            }
            return source;
        }
        private string GetDistantResourceUrl(StoreId store)
        {
            var url = String.Empty;
            var rootUrl = String.Format("http://{0}:2899/", m_SessionWrapperService.ServerIpAddress);

            // The FamilyName prefix selects the server path; an unrecognised prefix leaves the URL
            // empty, and new Uri in DownloadImage then throws.
            if (store.FamilyName.StartsWith(@"Resources\Backgrounds\"))
            {
                url = String.Format("{0}Data/Resources/Backgrounds/{1}", rootUrl, store.ObjectName);
            }
            else if (store.FamilyName.StartsWith(@"Resources\CameraArchives\"))
            {
                // FamilyName ends with a backslash, so Split leaves an empty last element; the
                // filter picks the folder instead, for example "urn_cam_1" giving
                // ".../Data/CameraArchives/urn_cam_1/file.jpg".
                var lastNodeName = store.FamilyName.Split('\\').LastOrDefault(i => !String.IsNullOrEmpty(i));
                url = String.Format("{0}Data/CameraArchives/{1}/{2}", rootUrl, lastNodeName, store.ObjectName);
            }
            else if (store.FamilyName.StartsWith(@"Resources\Icons\"))
            {
                url = String.Format("{0}Data/Resources/Icons/{1}", rootUrl, store.ObjectName);
            }
            else if (store.FamilyName.StartsWith(@"Resources\CameraPresets\"))
            {
                var lastNodeName = store.FamilyName.Split('\\').LastOrDefault(i => !String.IsNullOrEmpty(i));
                url = String.Format("{0}Data/CameraPresets/{1}/{2}", rootUrl, lastNodeName, store.ObjectName);
            }

            return url;
        }

        private BitmapSource DownloadImage(StoreId store)
        {
            BitmapSource source;
            try
            {
                var url = GetDistantResourceUrl(store);
                var myReq = WebRequest.CreateDefault(new Uri(url, UriKind.Absolute));
                using (var webResponse = myReq.GetResponse())
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // The stream is handed to the cache while the response is still open,
                        // before the using blocks dispose it.
                        m_CachingService.Store(store, stream);
                    }
                }

                // The bitmap is read back from the cache rather than from the network stream,
                // which has already been consumed.
                source = m_CachingService.GetAsBitmap(store);
            }
            catch (Exception)
            {
                // The store key is logged and the exception rethrown with its stack intact, so the
                // caller or the async wrapper still sees the failure.
                Logger.Log("Error on calling DownloadImage for store id = " + store.FamilyName + store.ObjectName, Category.Exception, Priority.Low);
                throw;
            }
            return source;
        }
    }
}
