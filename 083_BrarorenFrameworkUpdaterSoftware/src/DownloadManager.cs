/*
 * Downloads every MSI of one manifest product into a local folder and verifies each one.
 * DownloadFiles looks the product up by id, fetches each MSI through the file accessor, checks the
 * stream length against the manifest size, copies it to disk and checks its MD5. Each verified
 * path is recorded in m_DownloadedFiles, which Rollback and DeleteDownloadedFiles use to remove
 * the files. A FileDownloaded callback fires for each file. Any failure returns at once with an
 * error type and the file concerned, and later MSIs are not touched.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Braroren.Framework.Updater.SoftwareUpdater.ManifestObjects;
using log4net;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    public class DownloadManager : AManager
    {
        /// <summary>
        /// Copy chunk size; a 20000-byte stream is written in reads of 8096, 8096 and 3808 bytes.
        /// </summary>
        private const int READ_BUFFER_SIZE = 8096;
        private static ILog LOGGER = LogManager.GetLogger("Braroren.Framework.Updater.DownloadManager");
        /// <summary>
        /// Local paths of the MSIs that passed the checksum, in download order; Rollback deletes
        /// only the files in this list.
        /// </summary>
        private List<string> m_DownloadedFiles = new List<string>();
        private IFileAccessor m_FileAccessor;
        private Manifest m_Manifest;

        public DownloadManager(IFileAccessor fileAccessor, Manifest manifest)
        {
            m_FileAccessor = fileAccessor;
            m_Manifest = manifest;
        }

        public System.Action<MSI> FileDownloaded;

        private void FireFileDownloaded(ManifestObjects.MSI msi)
        {
            if (FileDownloaded != null)
            {
                FileDownloaded(msi);
            }
        }
        /// <summary>
        /// Forwards cancellation to the file accessor so a Get in progress can stop. With the HTTP
        /// accessor this cancels its current downloader, and the null-stream check in DownloadFiles
        /// then reports Canceled.
        /// </summary>
        public override void Cancel()
        {
            m_FileAccessor.Cancel();
        }

        public  UpdateStepResult DownloadFiles(string productID, string localPath, string username, string password, int timeout)
        {
            // A missing target folder is created; if creation throws, the step ends with
            // GetProductUpdateError and an empty detail string.
            if (!Directory.Exists(localPath))
            {
                try
                {
                    if (LOGGER.IsInfoEnabled)
                    {
                        LOGGER.Info("Creating local path " + localPath);
                    }
                    Directory.CreateDirectory(localPath);
                }
                catch (System.Exception e)
                {
                    LOGGER.Error("An error occurred while trying to create directory " + localPath, e);
                    return new UpdateStepResult(UpdateErrorType.GetProductUpdateError, string.Empty);
                }
            }
            Product prod = m_Manifest.Products.Find(delegate(Product p)
            {
                return (p.Id == productID);
            });

            if (prod != null)
            {
                // One dictionary is reused for all MSIs: credentials and timeout stay fixed and
                // only "Path" changes on each pass. These are the keys HTTPFileAccessor reads.
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("Username", username);
                parameters.Add("Password", password);
                parameters.Add("TimeOut", timeout.ToString());
                parameters.Add("Path", string.Empty);
                foreach (MSI msi in prod.MSIs)
                {
                    // Only the file name of the manifest path is kept. For example,
                    // "updates/app.msi" under "C:\tmp" becomes "C:\tmp\app.msi", so two MSIs with
                    // the same file name map to one local path.
                    string localMSIPath = Path.Combine(localPath, Path.GetFileName(msi.Path));

                    if (LOGGER.IsInfoEnabled)
                    {
                        LOGGER.InfoFormat("Downloading {0} to {1}", Path.GetFileName(msi.Path), localMSIPath);
                    }

                    parameters["Path"] = msi.Path;

                    Stream stream = null;

                    try
                    {
                        stream = m_FileAccessor.Get(parameters);
                    }
                    catch (System.Exception e)
                    {
                        LOGGER.Error("Error while getting file: " + msi.Path, e);
                        return new UpdateStepResult(UpdateErrorType.GetProductUpdateError, Path.GetFileName(msi.Path));
                    }

                    if (stream == null)
                    {
                        // Return now because MSI hasn't been downloaded entirely.
                        return new UpdateStepResult(UpdateErrorType.Canceled, null);
                    }

                    // Reading Length needs a stream that knows its size. An empty stream counts as
                    // a failed fetch, and any length other than the manifest's Size counts as
                    // corruption; both are checked before anything is written.
                    if (stream.Length == 0)
                    {
                        LOGGER.Error("Errro while fetching product update: " + Path.GetFileName(msi.Path));
                        return new UpdateStepResult(UpdateErrorType.GetProductUpdateError, Path.GetFileName(msi.Path));
                    }

                    if (stream.Length != msi.Size)
                    {
                        LOGGER.Error("Wrong size for the downloaded file: " + Path.GetFileName(msi.Path));
                        return new UpdateStepResult(UpdateErrorType.CorruptedProductError, Path.GetFileName(msi.Path));
                    }

                    // A leftover file is removed first because FileMode.CreateNew throws if the
                    // file already exists.
                    if (File.Exists(localMSIPath))
                    {
                        File.Delete(localMSIPath);
                    }

                    try
                    {
                        using (FileStream fs = new FileStream(localMSIPath, FileMode.CreateNew))
                        {
                            int read = 0;
                            byte[] buffer = new byte[READ_BUFFER_SIZE];
                            while ((read = stream.Read(buffer, 0, READ_BUFFER_SIZE)) > 0)
                            {
                                fs.Write(buffer, 0, read);
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        LOGGER.Error("Errro while writing product update to local path: " + localMSIPath, e);
                        return new UpdateStepResult(UpdateErrorType.GetProductUpdateError, localMSIPath);
                    }

                    // The cancel check runs only after a file is fully written. Rollback then
                    // deletes the files in m_DownloadedFiles, which does not yet include the one
                    // just written.
                    if (HandleCancelRequest())
                    {
                        if (LOGGER.IsInfoEnabled)
                        {
                            LOGGER.Info("Download manager operations canceled by caller.");
                        }
                        return new UpdateStepResult(UpdateErrorType.Canceled, null);
                    }
                    else
                    {
                        // A file that fails the MD5 check is deleted before CorruptedProductError
                        // is returned.
                        if (!IsChecksumOK(localMSIPath, msi.MD5Value))
                        {
                            File.Delete(localMSIPath);
                            LOGGER.Error("Wrong MD5 hash for the downloaded file: " + Path.GetFileName(msi.Path));
                            return new UpdateStepResult(UpdateErrorType.CorruptedProductError, Path.GetFileName(msi.Path));
                        }

                        m_DownloadedFiles.Add(localMSIPath);
                        FireFileDownloaded(msi);
                        if (LOGGER.IsInfoEnabled)
                        {
                            LOGGER.Info("Successfully downloaded file: " + Path.GetFileName(msi.Path));
                        }
                    }
                }
            }
            else
            {
                LOGGER.Error("Cannot find the requested product in the manifest, id: " + productID);
                return new UpdateStepResult(UpdateErrorType.ProductNotFoundError, productID);
            }

            return new UpdateStepResult(UpdateErrorType.NoError, null);
        }

        public override void Rollback()
        {
            if (LOGGER.IsInfoEnabled)
            {
                LOGGER.Info("Rollbacking download manager operations");
            }
            DeleteDownloadedFiles();
        }
        /// <summary>
        /// Deletes every recorded file in list order. The list is not cleared, so a later call
        /// tries the same paths again.
        /// </summary>
        public void DeleteDownloadedFiles()
        {
            if(m_DownloadedFiles != null)
			{
				foreach(string downloadedFile in m_DownloadedFiles)
				{
					if(LOGGER.IsInfoEnabled)
					{
						LOGGER.Info("Deleting " + downloadedFile);
					}
					File.Delete(downloadedFile);
				}
			}
        }
        /// <summary>
        /// Throws ArgumentException if the file is missing, then hashes its whole contents with
        /// MD5. After lowercasing, BitConverter.ToString gives dash-separated hex such as
        /// "0a-1b-...", so the manifest's MD5 must use that same dashed form, in either case.
        /// </summary>
        private bool IsChecksumOK(string filePath, string expectedChecksum)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                throw new System.ArgumentException("filePath must be valid");
            }
            byte[] hashValue;
            using (FileStream file = new FileStream(filePath, FileMode.Open))
            {               
                MD5 md5 = new MD5CryptoServiceProvider();
                hashValue = md5.ComputeHash(file);
            }
            return System.BitConverter.ToString(hashValue).ToLower().Equals(expectedChecksum.ToLower());
        }
    }
}
