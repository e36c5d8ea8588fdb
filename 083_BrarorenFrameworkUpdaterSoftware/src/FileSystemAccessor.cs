using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    /// <summary>
    /// Defines methods to get files from the file system.
    /// </summary>
    public class FileSystemAccessor : AFileAccessor
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public FileSystemAccessor()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="basePath">Root path for which all other sub paths will be appended.</param>
        public FileSystemAccessor(string basePath)
            : base(basePath)
        {
            m_BasePath.TrimEnd('/', '\\');
        }

        /// <summary>
        /// Determines whether the specified file exists.
        /// </summary>
        /// <param name="parameters">Key is "Path", Value is the relative path used to obtain the complete file path.</param>
        /// <returns>true if the file exists, false otherwise.</returns>
        public override bool Exists(Dictionary<string, string> parameters)
        {
            string path = null;

            if (!parameters.TryGetValue("Path", out path))
            {
                throw new ArgumentException("parameters must contain a path to a valid file");
            }

            GetFullPath(path);
            return File.Exists(GetFullPath(path));
        }

        /// <summary>
        /// Gets the file content.
        /// </summary>
        /// <param name="parameters">Key is "Path", Value is the relative path used to obtain the file from the file system.</param>
       /// <returns>The file content.</returns>
        /// <remarks>Caller must close/dispose the stream.</remarks>
        public override Stream Get(Dictionary<string, string> parameters)
        {
              string path = null;
              string localPath = null;

            if (!parameters.TryGetValue("Path", out path))
            {
                throw new ArgumentException("parameters must contain a path to a valid file");
            }

            localPath = GetFullPath(path);
            Stream stream = null;
            // A missing file throws ArgumentException rather than returning null, which
            // DownloadManager reports as Canceled.
            if (File.Exists(localPath))
            {
                // FileShare.Read lets other readers open the same file while this stream is open.
                // The caller owns the stream.
                stream = new FileStream(localPath, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            else
            {
                throw new ArgumentException("path must contain a path to a valid file");
            }

            return stream;
        }

        /// <summary>
        /// Gets the complete file path from a relative path using the <see cref="m_BasePath">m_BasePath</see> field.
        /// </summary>
        /// <param name="relativePath">The relative file.</param>
        /// <returns>The complete file path.</returns>
        public override string GetFullPath(string relativePath)
        {
            // Leading slashes are removed so that the Uri join below keeps the base path. A rooted
            // relative path would otherwise replace it.
            string finalPath = relativePath.TrimStart('/', '\\');
            if (!String.IsNullOrEmpty(m_BasePath))
            {
                return new Uri((new Uri(m_BasePath)),finalPath).LocalPath;
            }

            // Without a base path the original string is returned, leading slashes included.
            return relativePath;
        }
    }
}
