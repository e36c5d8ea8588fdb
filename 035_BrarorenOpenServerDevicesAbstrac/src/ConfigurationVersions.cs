/*
 * Holds one version string per configuration area, plus AllVersion, as independent auto-properties
 * that start null. Nothing here computes or compares them.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ConfigurationVersions
    {
        public string AllVersion { get; set; }

        public string DevicesVersion { get; set; }

        public string GroupsVersion { get; set; }

        public string SequencesVersion { get; set; }

        public string ServerSettingsVersion { get; set; }

        public string HouseStatusesVersion { get; set; }

        public string CamerasVersion { get; set; }

        public string ProfilesVersion { get; set; }

        public string TariffsVersion { get; set; }

        public string TimeProgramsVersion { get; set; }
    }
}
