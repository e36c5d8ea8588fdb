using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;
using Braroren.Framework.System;
using Braroren.Framework.Updater.SoftwareUpdater;
using Braroren.Framework.Updater.SoftwareUpdater.ManifestObjects;
using log4net;


namespace Braroren.Open.Common.Update.UpdateLauncher
{
    /// <summary>
    /// Launches the Domovea updater (copied before, see <see cref="CopyUpdater"/>).
    /// Use one of the constructors and then call <see cref="GetUpdateInfo"/> to
    /// get the update information. If an update is available, you may call <see cref="LaunchUpdater"/>.
    /// </summary>
    public class Launcher
    {
        public const string UPDATER_RELATIVE_DIRECTORY = "Updater";
        private const string UPDATER_PROCESSNAME = "UpdaterHMI";
        private const string UPDATER_FILENAME = "UpdaterHMI.exe";

        private UpdateManager m_UpdateManager;
        private UpdateConfiguration m_Configuration;
        private Manifest m_Manifest;

        /// <summary>
        /// Resolves to &lt;ApplicationData&gt;\braroren\domovea\Updater. This is the same folder
        /// that CopyUpdater fills and that LaunchUpdater writes to and starts from.
        /// </summary>
        private string m_UpdaterLocation = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"braroren\domovea\"), UPDATER_RELATIVE_DIRECTORY);


        /// <summary>
        /// Creates an instance of the class.
        /// </summary>
        public Launcher(Dictionary<string, string> parameters)
        {
            m_UpdateManager = new UpdateManager(parameters);
            m_Configuration = new UpdateConfiguration(parameters);
        }

        /// <summary>
        /// Creates an instance of the class.
		/// </summary>
        public Launcher(UpdateConfiguration config)
        {
            m_UpdateManager = new UpdateManager(config.GetConfigurationParameters());
            m_Configuration = config;
        }


        /// <summary>
        /// Retrieves the update information.
        /// If the manifest could be retrieved, the <see cref="UpdateAvailability"/> of the update manager is returned. Otherwise, the
        /// result is null.
        /// </summary>
        public UpdateAvailability GetUpdateInfo()
        {
            var manifestResult = m_UpdateManager.GetManifest();
            // Stays null when the manifest request reports any error. In that case m_Manifest
            // keeps its previous value.
            UpdateAvailability availability = null;

            if (manifestResult.Result.ErrorType == UpdateErrorType.NoError)
            {
                m_Manifest = manifestResult.Manifest;
                availability = m_UpdateManager.GetUpdateInfo();
            }

            return availability;
        }


        /// <summary>
        /// Launches the updater with the information previously retrieved by <see cref="GetUpdateInfo"/>.
        /// </summary>
        public bool LaunchUpdater()
        {
            // write config xml
            var configurationPath = Path.Combine(m_UpdaterLocation, "UpdaterConfiguration.xml");
            // Serializes the manifest from the last successful GetUpdateInfo. If that call never
            // succeeded, m_Manifest is still null and that null is what gets passed here.
            var softwareUpdateConfig = new SoftwareUpdaterConfiguration(m_Manifest, m_Configuration);
            var configurationXml = new XmlDocument();
            configurationXml.LoadXml(softwareUpdateConfig.Serialize());
            // StreamWriter throws if m_UpdaterLocation does not exist, so CopyUpdater has to run
            // before this method.
            using (var sw = new StreamWriter(configurationPath))
            {
                configurationXml.Save(sw);
            }


            // start updater
            var arguments = String.Format("{0}|{1}", "CultureInfo", m_Configuration.CultureInfo);
            // The updater gets a single argument of the form "CultureInfo|<value>". An example is
            // "CultureInfo|fr-FR".
            return ProcessManager.StartNewProcess(Path.Combine(m_UpdaterLocation, UPDATER_FILENAME), arguments);
        }


        /// <summary>
        /// Copies the files of the updater to its execution location.
        /// Returns true if the action succeeds; otherwise false.
        /// </summary>
        public bool CopyUpdater()
        {
            // The source is the Updater folder next to the entry assembly's first module.
            // GetEntryAssembly returns null when there is no managed entry point, and this line
            // does not handle that case.
            var currentDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().GetModules()[0].FullyQualifiedName);
            var sourceDirectory = Path.Combine(currentDirectory, UPDATER_RELATIVE_DIRECTORY);

            // check if the updater is already running. If this is the case,
            // the updater files will not be copied.
            try
            {
                Process[] localByName = Process.GetProcessesByName(UPDATER_PROCESSNAME);
                // Checking only the first entry is enough because GetProcessesByName already
                // filters by name. Any match at all stops the copy, so the files of a running
                // updater are never deleted.
                if (localByName.Length > 0 && localByName[0].ProcessName == UPDATER_PROCESSNAME)
                {
                    LOGGER.Error("Updater already running. Cannot run another one");
                    return false;
                }
            }
			catch (Exception) { }


            // check if the source directory exists
            if (!Directory.Exists(sourceDirectory))
            {
                LOGGER.Error(string.Format("Could not copy updater. Source directory does not exist ({0}).", sourceDirectory));
                return false;
            }


            // delete the target updater files
            if (Directory.Exists(m_UpdaterLocation))
            {
                // The old folder is removed completely so no stale files from an earlier updater
                // survive. An exception here is not caught, so it reaches the caller.
                Directory.Delete(m_UpdaterLocation, true);
            }


            // copy the updater files
            try
            {
                // If this fails after the delete above, the target folder may be missing or only
                // partly filled.
                FileSystem.CopyDirectory(sourceDirectory, m_UpdaterLocation);
            }
            catch (Exception exception)
            {
                LOGGER.Error(string.Format("An error has occurred while copying the updater to its destination folder (Source: {0};, Target: {1})", sourceDirectory, m_UpdaterLocation), exception);
                return false;
            }


            // return result
            return true;
        }

        private static readonly ILog LOGGER = LogManager.GetLogger("Common.Update");
    }
}
