/*
 * Caches files for the client under LocalApplicationData\company\product, with one sub-folder per
 * server once Initialize has named the server. Every StoreId maps to ServerCacheFolder, then its
 * FamilyName folder, then its ObjectName, through GetFamilyFolder and GetPath. The store, read,
 * delete and list methods all share this mapping. Calls made before Initialize work directly in
 * the root folder, because ServerCacheFolder starts out equal to it. ClearCache deletes the whole
 * root, which removes every server's cache, while the other deletions are limited to the current
 * server's folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using Braroren.Domovea.Business.Caching.Enums;
using Braroren.Domovea.Business.Caching.Models;
using Braroren.Domovea.Infrastructure.Interfaces;

namespace Braroren.Domovea.Communication.Caching
{
    /// <summary>
    /// The client's file cache: one folder per family under the user's local application data
    /// (company\product), narrowed to the server's folder once Initialize has named the server.
    /// A family name is a relative folder ending with a backslash, e.g. "HouseConfiguration\".
    /// </summary>
    public class CachingService : ICachingService
    {
        #region Fields

        /// <summary>
        /// Fixed at construction. It is the parent of every server folder and the target of
        /// ClearCache.
        /// </summary>
        private readonly string m_RootFolder;

        /// <summary>
        /// Starts as the root and is replaced by Initialize. It is the base of every path built by
        /// GetFamilyFolder.
        /// </summary>
        private string m_ServerCacheFolder;

        #endregion

        #region Constructor

        public CachingService(string companyName, string productName)
        {
            // For example, company "Acme" and product "App" give <LocalAppData>\Acme\App.
            m_RootFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), companyName, productName);
            m_ServerCacheFolder = m_RootFolder;
        }

        #endregion

        #region ICachingService Members

        public string ServerCacheFolder
        {
            get { return m_ServerCacheFolder; }
        }

        public bool IsInitialized { get; private set; }

        public void Initialize(string urn)
        {
            // The urn names the server's folder: characters a path cannot hold become '_'.
            string folder = new string(urn.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
            // For example, the urn "urn:srv/1" becomes the folder "urn_srv_1", because ':' and '/'
            // are invalid in Windows file names.
            m_ServerCacheFolder = Path.Combine(m_RootFolder, folder);
            // CreateDirectory does nothing when the folder already exists, so calling Initialize
            // again for the same server keeps its files.
            Directory.CreateDirectory(m_ServerCacheFolder);
            IsInitialized = true;
        }

        /// <summary>
        /// None when the folder cannot even be created, ReadOnly when a file cannot be written or
        /// deleted in it, and Full otherwise.
        /// </summary>
        public CachingPermission CheckPermission()
        {
            try
            {
                Directory.CreateDirectory(m_ServerCacheFolder);
            }
            catch (Exception)
            {
                return CachingPermission.None;
            }

            try
            {
                // A random GUID name keeps the probe from overwriting any cached file.
                string probe = Path.Combine(m_ServerCacheFolder, Guid.NewGuid().ToString("N"));
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return CachingPermission.Full;
            }
            catch (Exception)
            {
                // This branch is also reached when the probe was written but could not be deleted.
                return CachingPermission.ReadOnly;
            }
        }

        public void ClearCache()
        {
            // Recursive delete of the root, which removes every server's cache and not only the
            // current one.
            if (Directory.Exists(m_RootFolder))
            {
                Directory.Delete(m_RootFolder, true);
            }
        }

        public void CleanServerCacheFiles(string searchPattern)
        {
            if (Directory.Exists(m_ServerCacheFolder))
            {
                // Sub-folders are searched too, so the pattern removes matching files in every
                // family of the current server.
                foreach (string file in Directory.GetFiles(m_ServerCacheFolder, searchPattern, SearchOption.AllDirectories))
                {
                    File.Delete(file);
                }
            }
        }

        public void Store(StoreId storeId, Stream stream)
        {
            string path = GetPath(storeId);
            // The family folder is created when needed. File.Create then replaces any existing
            // object of the same name.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream file = File.Create(path))
            {
                // The copy starts at the stream's current position. The caller still owns the
                // source stream and must dispose it.
                stream.CopyTo(file);
            }
        }

        public void Store(StoreId storeId, string data)
        {
            string path = GetPath(storeId);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // WriteAllText replaces any existing object with the same name.
            File.WriteAllText(path, data);
        }

        public bool UnStoreObject(StoreId storeId)
        {
            string path = GetPath(storeId);
            if (!File.Exists(path))
            {
                // False means nothing was stored under that id. It does not mean the delete
                // failed.
                return false;
            }

            File.Delete(path);
            return true;
        }

        public bool UnStoreFamily(StoreId storeId)
        {
            string folder = GetFamilyFolder(storeId);
            if (!Directory.Exists(folder))
            {
                return false;
            }

            // Removes the family's folder together with all its sub-folders.
            Directory.Delete(folder, true);
            return true;
        }

        public bool IsStored(StoreId storeId)
        {
            return File.Exists(GetPath(storeId));
        }

        public Stream GetAsStream(StoreId storeId)
        {
            // The caller must dispose the returned stream. A missing object throws instead of
            // returning null.
            return File.OpenRead(GetPath(storeId));
        }

        public string GetAsString(StoreId storeId)
        {
            return File.ReadAllText(GetPath(storeId));
        }

        public BitmapImage GetAsBitmap(StoreId storeId)
        {
            return LoadBitmap(storeId, null);
        }

        public BitmapImage GetAsBitmap(StoreId storeId, Size size)
        {
            return LoadBitmap(storeId, size);
        }

        public IEnumerable<StoreId> GetObjectsByFamily(StoreId storeId, bool isRecursive = false)
        {
            string folder = GetFamilyFolder(storeId);
            if (!Directory.Exists(folder))
            {
                return Enumerable.Empty<StoreId>();
            }

            // Files of sub-folders keep their sub-folder in the family name, e.g. "History\2020\".
            string root = folder.TrimEnd(Path.DirectorySeparatorChar);
            return Directory.GetFiles(folder, "*", isRecursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                .Select(file =>
                {
                    string directory = Path.GetDirectoryName(file);
                    // Files directly in the family folder get an empty sub-folder. For example,
                    // family "History\" searched recursively with a file at ...\History\2020\a.xml
                    // gives FamilyName "History\2020\" and ObjectName "a.xml".
                    string subFolder = directory.Length > root.Length ? directory.Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '\\') + "\\" : string.Empty;
                    return new StoreId { FamilyName = storeId.FamilyName + subFolder, ObjectName = Path.GetFileName(file) };
                }).ToList();
        }

        #endregion

        #region Private Methods

        private string GetFamilyFolder(StoreId storeId)
        {
            // Backslashes in the family name become the platform separator before the name is
            // combined with the server folder.
            return Path.Combine(m_ServerCacheFolder, storeId.FamilyName.Replace('\\', Path.DirectorySeparatorChar));
        }

        private string GetPath(StoreId storeId)
        {
            return Path.Combine(GetFamilyFolder(storeId), storeId.ObjectName);
        }

        private BitmapImage LoadBitmap(StoreId storeId, Size? size)
        {
            var image = new BitmapImage();
            image.BeginInit();
            // Loaded at once, so the cached file is not held open by the image.
            image.CacheOption = BitmapCacheOption.OnLoad;
            // The path is absolute because the root comes from GetFolderPath, which a file Uri
            // needs.
            image.UriSource = new Uri(GetPath(storeId));
            if (size.HasValue)
            {
                // The casts truncate, so for example a width of 120.7 decodes at 120 pixels.
                image.DecodePixelWidth = (int)size.Value.Width;
                image.DecodePixelHeight = (int)size.Value.Height;
            }

            image.EndInit();
            // Freezing makes the image read-only, so it can be used on a thread other than the one
            // that loaded it.
            image.Freeze();
            return image;
        }

        #endregion
    }
}
