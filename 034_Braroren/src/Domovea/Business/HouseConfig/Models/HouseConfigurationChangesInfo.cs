/*
 * A plain holder for a house configuration, with flags for whether a reload or a user notification
 * is wanted and one dirty flag per configuration area; every flag starts false.
 */
namespace Braroren.Domovea.Business.HouseConfig.Models
{
    public class HouseConfigurationChangesInfo
    {
        /// <summary>
        /// The configuration is stored as given, including null.
        /// </summary>
        public HouseConfigurationChangesInfo(HouseConfiguration houseConfiguration)
        {
            HouseConfiguration = houseConfiguration;
        }
        public HouseConfiguration HouseConfiguration { get; set; }
        public bool NeedsToReload { get; set; }
        public bool NotifyUser { get; set; }

        public bool IsTariffsDirty { get; set; }

        public bool IsProfilesDirty { get; set; }

        public bool IsGroupsDirty { get; set; }

        public bool IsHouseStatusesDirty { get; set; }

        public bool IsSequencesDirty { get; set; }

        public bool IsCamerasDirty { get; set; }

        public bool IsDevicesDirty { get; set; }

        public bool IsServerSettingsDirty { get; set; }
    }
}
