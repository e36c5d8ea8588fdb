/*
 * Declares a cache addressed by StoreId values. Initialize takes a urn, and IsInitialized and
 * CheckPermission expose the service's state. Objects are stored from a stream or a string and
 * read back as a stream, a string or a BitmapImage. They are removed one at a time or by family.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using Braroren.Domovea.Business.Caching.Enums;
using Braroren.Domovea.Business.Caching.Models;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface ICachingService
    {
        string ServerCacheFolder { get; }
        bool IsInitialized { get; }
        void Initialize(string urn);
        CachingPermission CheckPermission();
        void ClearCache();
        void CleanServerCacheFiles(string searchPattern);
        void Store(StoreId storeId, Stream stream);
        void Store(StoreId storeId, string data);
        bool UnStoreObject(StoreId storeId);
        bool UnStoreFamily(StoreId storeId);        
        bool IsStored(StoreId storeId);
        Stream GetAsStream(StoreId storeId);
        string GetAsString(StoreId storeId);
        BitmapImage GetAsBitmap(StoreId storeId);
        BitmapImage GetAsBitmap(StoreId storeId, Size size);
        /// <summary>
        /// Lists the StoreIds in a family. The recursive walk is opt-in and defaults to false.
        /// </summary>
        IEnumerable<StoreId> GetObjectsByFamily(StoreId storeId, bool isRecursive = false);
    }
}
