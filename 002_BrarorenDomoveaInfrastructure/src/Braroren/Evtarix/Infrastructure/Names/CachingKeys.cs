/*
 * Holds string constants for the cache store: product and company names, folder paths and file
 * name patterns for cached measures. Every folder constant ends with a backslash so that a file
 * name or sub-folder can be appended directly. Constants containing {0} or {1} are composite
 * format strings.
 */
namespace Braroren.Evtarix.Infrastructure.Names
{
    /// <summary>
    /// Constante key used for the IO cache strategy
    /// </summary>
    public static class CachingKeys
    {
        /// <summary>
        /// Gets the product name.
        /// </summary>
        public const string ProductName = "evtarix";

        /// <summary>
        /// Gets the name of the company.
        /// </summary>
        public const string CompanyName = "braroren";
    }

    public static class CachingStoreKeys 
    {
        #region Main folders
        public const string HouseConfiguration = @"HouseConfiguration\";
        public const string Resources = @"Resources\";
        public const string Measures = @"Measures\";
        #endregion Main folders

        #region Sub-folders
        public const string BackgroundResources = @"Resources\Backgrounds\";
        public const string CameraArchivesResources = @"Resources\CameraArchives\";
        /// <summary>
        /// Formatted with one identifier: string.Format(SpecificCameraArchivesResources, "cam1")
        /// gives Resources\CameraArchives\cam1\.
        /// </summary>
        public const string SpecificCameraArchivesResources = @"Resources\CameraArchives\{0}\";
        public const string CameraPresetsResources = @"Resources\CameraPresets\";
        public const string SpecificCameraPresetResources = @"Resources\CameraPresets\{0}\";
        public const string IconsResources = @"Resources\Icons\";
        #endregion Sub-folders

        #region Measure Files
        /// <summary>
        /// Private by default. It feeds MeasureFile, SubscriptionFile and TariffFile, but
        /// MeasureFileRegex and GroupsPeriodFile spell .xml themselves, so changing only this
        /// constant leaves those two unchanged.
        /// </summary>
        const string HistoryCacheExtension = ".xml";
        /// <summary>
        /// Matches names built from MeasureFile: string.Format(MeasureFile, "Month", "7") gives
        /// Month_7.xml, with the captures Month and 7. A period other than Day, Week, Month or Year
        /// is not matched.
        /// </summary>
        public const string MeasureFileRegex = @"(Day|Week|Month|Year)_([0-9\-]+).xml";
        public const string MeasureFile = "{0}_{1}" + HistoryCacheExtension;
        public const string SubscriptionFilePrefix = "Subscription_";
        public const string SubscriptionFile = SubscriptionFilePrefix + "{0}" + HistoryCacheExtension;
        public const string TariffFilePrefix = "Tariff_";
        public const string TariffFile = TariffFilePrefix + "{0}" + HistoryCacheExtension;
        public const string GroupsPeriodFile = @"GroupsPeriod.xml";
        #endregion Measure Files
    }
}
