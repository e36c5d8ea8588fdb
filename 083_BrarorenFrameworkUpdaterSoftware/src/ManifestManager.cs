/*
 * Fetches the update manifest through a file accessor and deserializes it. GetManifest packs path,
 * credentials and timeout into the accessor's parameter dictionary and reads the stream. It
 * returns a ManifestResult whose manifest is null on any failure, paired with GetManifestError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using log4net;
using Braroren.Framework.Updater.SoftwareUpdater.ManifestObjects;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    public class ManifestManager : AManager
    {
        private const string SEPARATOR_FIRST_PARAMETER_IN_URL = "?";

        private const string FORMAT_DATETIME_YYYYMMDDHHMMSSFFFF = "yyyyMMddHHmmssffff";

        private static ILog LOGGER = LogManager.GetLogger("Braroren.Framework.Updater.ManifestManager");

        private IFileAccessor m_FileAccessor;

		public ManifestManager(IFileAccessor fileAccessor)
		{
			m_FileAccessor = fileAccessor;
		}
		
		public ManifestResult GetManifest(string path, string username, string password, int timeout)
		{
			Stream manifestStream = null;
			Manifest manifest = null;

			// These keys match the ones the accessors read; FileSystemAccessor uses only "Path".
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			parameters.Add("Path", path);
			parameters.Add("Username", username);
			parameters.Add("Password", password);
			parameters.Add("TimeOut", timeout.ToString());

            // The "?" plus an 18-digit timestamp, precise to ten-thousandths of a second, goes
            // only into the logged path. The request itself uses the unchanged "Path" entry.
            string logPath = m_FileAccessor.GetFullPath(parameters["Path"]);
            if (!String.IsNullOrEmpty(logPath))
            {
                logPath = logPath + SEPARATOR_FIRST_PARAMETER_IN_URL + DateTime.Now.ToString(FORMAT_DATETIME_YYYYMMDDHHMMSSFFFF);
            }
			if(LOGGER.IsInfoEnabled)
			{
				LOGGER.Info("Getting manifest at " + logPath);
			}
			try
			{
				manifestStream = m_FileAccessor.Get(parameters);
			}
			catch(System.Exception exc)
			{
                LOGGER.Error("An error occurred while fetching the manifest at " + m_FileAccessor.GetFullPath(logPath), exc);
				return new ManifestResult(new UpdateStepResult(UpdateErrorType.GetManifestError, m_FileAccessor.GetFullPath(logPath)), null);
			}

			// A null or zero-length stream is treated as a fetch failure, and no deserialization
			// is attempted.
			if(manifestStream != null && manifestStream.Length > 0)
			{
				try
				{
                    // Any exception from the XML deserializer, such as malformed XML, becomes
                    // GetManifestError instead of propagating.
                    manifest = Manifest.Deserialize(manifestStream);
				}
				catch(System.Exception exc)
				{
                    LOGGER.Error("Error while trying to deserialize manifest: " + m_FileAccessor.GetFullPath(logPath), exc);
                    return new ManifestResult(new UpdateStepResult(UpdateErrorType.GetManifestError, m_FileAccessor.GetFullPath(logPath)), null);
				}
			}
			else
			{
				LOGGER.Error("Fetching the manifest file ended up in an empty stream, an error must have occurred.");
				return new ManifestResult(new UpdateStepResult(UpdateErrorType.GetManifestError, m_FileAccessor.GetFullPath(logPath)), null);
			}

			// Closed only after deserialization has finished reading it.
			if(manifestStream != null)
				manifestStream.Close();

			if(LOGGER.IsInfoEnabled)
			{
                LOGGER.Info("Successfully fetched manifest from " + m_FileAccessor.GetFullPath(logPath));
			}
			return new ManifestResult(new UpdateStepResult(UpdateErrorType.NoError, null), manifest);
		}
    }
}
