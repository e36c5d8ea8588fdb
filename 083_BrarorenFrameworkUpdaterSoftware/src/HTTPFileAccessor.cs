using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Braroren.Framework.NetUtils.HTTPUtils;
using log4net;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    /// <summary>
    /// Defines methods to get files from HTTP
    /// </summary>
    public class HTTPFileAccessor : AFileAccessor
    {
        private static ILog LOGGER = LogManager.GetLogger("Braroren.Framework.Updater.SoftwareUpdater");

        /// <summary>
        /// Holds the downloader of the latest Get so that Cancel reaches the request in progress.
        /// Each Get replaces it.
        /// </summary>
        private FileDownloader m_Downloader;

        /// <summary>
        /// Default constructor
        /// </summary>
        public HTTPFileAccessor()
            : base()
        {
        }

        /// <summary>
        /// Cancels current request, if there is any.
        /// </summary>
        public override void Cancel()
        {
            // Before the first Get there is nothing to cancel, and the call does nothing.
            if (m_Downloader != null)
            {
                m_Downloader.Cancel();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="basePath">Root path for which all other sub paths will be appended.</param>
        public HTTPFileAccessor(string basePath)
            : base(basePath)
        {
        }
        /// <summary>
        /// Determines whether the specified file exists.
        /// </summary>
        /// <param name="parameters">Key is "Path", Value is the relative path used to obtain the file. Key is "Username", Value is the username used to authenticate access through HTTP. Key is "Password", Value is the password used to authenticate access through HTTP. Key is "TimeOut", Value is the timeout used to access HTTP.</param>
        /// <returns>true if the file existsn false otherwise.</returns>
        public override bool Exists(Dictionary<string, string> parameters)
        {
            string s_Path = string.Empty;
            string s_Username = string.Empty;
            string s_Password = string.Empty;
            string s_Timeout = string.Empty;
            int n_Timeout = -1;

            // TryGetValue sets the out value to null when the key is missing, so absent
            // credentials reach FileDownloader as null, not empty.
            parameters.TryGetValue("Username", out s_Username);
            parameters.TryGetValue("Password", out s_Password);

            // A missing TimeOut leaves -1. A non-numeric one makes int.Parse throw
            // FormatException.
            if (parameters.TryGetValue("TimeOut", out s_Timeout))
            {
                n_Timeout = int.Parse(s_Timeout);
            }

            string localPath = string.Empty;
            if (!parameters.TryGetValue("Path", out localPath))
            {
                throw new ArgumentException("parameters must contain a path to a valid file");
            }

            s_Path = GetFullPath(localPath);
            return FileDownloader.FileExists(s_Path, s_Username, s_Password, n_Timeout);
        }

        /// <summary>
        /// Gets the file content.
        /// </summary>
        /// <param name="parameters">Key is "Path", Value is the relative path used to obtain the file. Key is "Username", Value is the username used to authenticate access through HTTP. Key is "Password", Value is the password used to authenticate access through HTTP. Key is "TimeOut", Value is the timeout used to access HTTP.</param>
       /// <returns>The file content.</returns>
        /// <remarks>Caller must close/dispose the stream.</remarks>
        public override Stream Get(Dictionary<string, string> parameters)
        {
            string s_Path = string.Empty;
            string s_Username = string.Empty;
            string s_Password = string.Empty;
            string s_Timeout = string.Empty;
            int n_Timeout = -1;

            // Same parameter rules as Exists: missing credentials become null, and a missing
            // TimeOut gives -1.
            parameters.TryGetValue("Username", out s_Username);
            parameters.TryGetValue("Password", out s_Password);
            if (parameters.TryGetValue("TimeOut", out s_Timeout))
            {
                n_Timeout = int.Parse(s_Timeout);
            }

            string localPath = string.Empty;
            if (!parameters.TryGetValue("Path", out localPath))
            {
                throw new ArgumentException("parameters must contain a path to a valid file");
            }

            s_Path = GetFullPath(localPath);
            // A new downloader is created per call. The previous one is dropped without being
            // cancelled.
            m_Downloader = new FileDownloader();
            return m_Downloader.DownloadFile(s_Path, s_Username, s_Password, n_Timeout, true);
        }

        /// <summary>
        /// Gets the complete file path from a relative path using the <see cref="m_BasePath">m_BasePath</see> field.
        /// </summary>
        /// <param name="relativePath">The relative file.</param>
        /// <returns>The complete file path.</returns>
        public override string GetFullPath(string relativePath)
        {
            string res;
            if (!String.IsNullOrEmpty(m_BasePath))
            {
                try
                {
                    // Standard URI resolution applies: a relative path starting with "/" replaces
                    // the whole path of the base, and a base not ending in "/" loses its last
                    // segment. Unlike FileSystemAccessor, leading slashes are kept.
                    res = (new Uri((new Uri(m_BasePath)), relativePath)).ToString();

                }
                catch (Exception e)
                {
                    // An invalid base or relative path is only logged, and the relative path is
                    // returned unchanged.
                    LOGGER.Error("Cannot GetFullPath from " + relativePath + " | " + m_BasePath, e);
                    res = relativePath;
                }
                return res;
            }

            return relativePath;
        }
    }
}
