using System.Xml.Serialization;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    /// <summary>
    /// File Source models
    /// </summary>
    public enum UpdateMediaType
    {
        /// <summary>
        /// HTTP is the zero value, so it is the default when no media type is set.
        /// </summary>
        HTTP,
        /// <summary>
        /// FileSystem selects the USB accessor in FileAccessorFactory.
        /// </summary>
        FileSystem
    }

    /// <summary>
    /// Defines the type of possible actions with an MSI
    /// </summary>
    public enum MSIAction
    {
        /// <summary>
        /// Install the MSI
        /// </summary>
        [XmlEnum("install")]
        Install,
        /// <summary>
        /// Uninstall the MSI
        /// </summary>
        [XmlEnum("uninstall")]
        Uninstall,
        /// <summary>
        /// Repair the MSI
        /// </summary>
        [XmlEnum("repair")]
        Repair
    }

    /// <summary>
    /// Defines the result code of an process/msi/update execution
    /// </summary>
    public enum MSIExitCode
    {
        /// <summary>
        /// Timeout reached - the execution should be cancelled!
        /// </summary>
        TimeoutReached = -1,

        /// <summary>
        /// Successfully done!
        /// </summary>
        Success = 0,
        /// <summary>
        /// Install source is absent!
        /// </summary>
        ErrorInstallSourceAbsent = 1612,
        /// <summary>
        /// Install already running!
        /// </summary>
        ErrorInstallAlreadyRunning = 1618,
        /// <summary>
        /// Install platform unsupported!
        /// </summary>
        ErrorInstallPlatformUnsupported = 1633,
        /// <summary>
        /// Successfully done, but reboot required
        /// </summary>
        SuccessRebootRequired = 3010,
    }

    /// <summary>
    /// contains the error types which can occurs during an update
    /// </summary>
    public enum UpdateErrorType
    {
        /// <summary>
        /// Everything went fine
        /// </summary>
        NoError,
        /// <summary>
        /// The update task was canceled by the user
        /// </summary>
        Canceled,
        /// <summary>
        /// A process must be closed before to continue.
        /// </summary>
        ProcessRunning,
        /// <summary>
        /// There was an error when trying to read the manifest
        /// </summary>
        GetManifestError,
        /// <summary>
        /// No update are available - the installed product version is up to date
        /// Product version could not be read from the device
        /// </summary>
        NoUpdateAvailable,
        /// <summary>
        /// There was an error during the msi processing
        /// The product was not found in the manifest.
        /// </summary>
        ProductNotFoundError,
        /// <summary>
        /// There was an error when trying to get an MSI file from the media
        /// </summary>
        GetProductUpdateError,
        /// <summary>
        /// An MSI file was no found in the output folder
        /// </summary>
        CorruptedProductError,
        /// <summary>
        /// There was an error when installing the update (the msi process did not return 0)
        /// </summary>
        InstallingError,
        /// <summary>
        /// A msiexe.exe was running.
        /// </summary>
        InstallerAlreadyRunning,
        /// <summary>
        /// impossible to kill process.
        /// </summary>
        ProcessKillingError
    }

    /// <summary>
    /// Defines the current step of the update
    /// </summary>
    public enum ProgressStep
    {
        /// <summary>
        /// Idle doing nothing
        /// </summary>
        Idle,
        /// <summary>
        /// The updater is monitoring required processes
        /// </summary>
        CheckingForRunningProcesses,
        /// <summary>
        /// The updater is ready to check for update
        /// </summary>
        CheckingForUpdate,
        /// <summary>
        /// The updater wait for update
        /// </summary>
        DownloadingUpdate,
        /// <summary>
        /// The updater is installing an update
        /// </summary>
        InstallingUpdate,
        /// <summary>
        /// Rollbacking!
        /// </summary>
        RollbackingUpdate
    }
}
