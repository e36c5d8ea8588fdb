namespace Braroren.Framework.Updater.UpdaterHMI.Localization
{
    /// <summary>
    /// Strongly typed access to the updater's localized strings (LocalizationResx.resx).
    /// </summary>
    internal class LocalizationResx
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>The cached ResourceManager of this class.</summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Braroren.Framework.Updater.UpdaterHMI.Localization.LocalizationResx", typeof(LocalizationResx).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>Looks up the localized string "Cancel".</summary>
        internal static string Cancel => ResourceManager.GetString("Cancel", resourceCulture);

        /// <summary>Looks up the localized string "ClosingFormConfirmation".</summary>
        internal static string ClosingFormConfirmation => ResourceManager.GetString("ClosingFormConfirmation", resourceCulture);

        /// <summary>Looks up the localized string "Description".</summary>
        internal static string Description => ResourceManager.GetString("Description", resourceCulture);

        /// <summary>Looks up the localized string "Error".</summary>
        internal static string Error => ResourceManager.GetString("Error", resourceCulture);

        /// <summary>Looks up the localized string "InProgress".</summary>
        internal static string InProgress => ResourceManager.GetString("InProgress", resourceCulture);

        /// <summary>Looks up the localized string "MSIInstallerAlreadyRunning".</summary>
        internal static string MSIInstallerAlreadyRunning => ResourceManager.GetString("MSIInstallerAlreadyRunning", resourceCulture);

        /// <summary>Looks up the localized string "Ok".</summary>
        internal static string Ok => ResourceManager.GetString("Ok", resourceCulture);

        /// <summary>Looks up the localized string "ProductUpToDate".</summary>
        internal static string ProductUpToDate => ResourceManager.GetString("ProductUpToDate", resourceCulture);

        /// <summary>Looks up the localized string "SuccessfullyCompleted".</summary>
        internal static string SuccessfullyCompleted => ResourceManager.GetString("SuccessfullyCompleted", resourceCulture);

        /// <summary>Looks up the localized string "UpdateCanceled".</summary>
        internal static string UpdateCanceled => ResourceManager.GetString("UpdateCanceled", resourceCulture);

        /// <summary>Looks up the localized string "UpdaterTitle".</summary>
        internal static string UpdaterTitle => ResourceManager.GetString("UpdaterTitle", resourceCulture);

        /// <summary>Looks up the localized string "UpdateStepCheckingForRunningProcesses".</summary>
        internal static string UpdateStepCheckingForRunningProcesses => ResourceManager.GetString("UpdateStepCheckingForRunningProcesses", resourceCulture);

        /// <summary>Looks up the localized string "UpdateStepCheckingForUpdate".</summary>
        internal static string UpdateStepCheckingForUpdate => ResourceManager.GetString("UpdateStepCheckingForUpdate", resourceCulture);

        /// <summary>Looks up the localized string "UpdateStepDownloadingUpdate".</summary>
        internal static string UpdateStepDownloadingUpdate => ResourceManager.GetString("UpdateStepDownloadingUpdate", resourceCulture);

        /// <summary>Looks up the localized string "UpdateStepInstallingUpdate".</summary>
        internal static string UpdateStepInstallingUpdate => ResourceManager.GetString("UpdateStepInstallingUpdate", resourceCulture);

        /// <summary>Looks up the localized string "Warning".</summary>
        internal static string Warning => ResourceManager.GetString("Warning", resourceCulture);
    }
}
