/*
 * Groups one version string per configuration area (all, devices, groups, sequences, server
 * settings, house statuses, cameras) plus an Error contract. Members are auto-properties with no
 * serialization attributes.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    public class ConfigurationVersionsDataContract
    {
        public string AllVersion { get; set; }
        public string DevicesVersion { get; set; }
        public string GroupsVersion { get; set; }
        public string SequencesVersion { get; set; }
        public string ServerSettingsVersion { get; set; }
        public string HouseStatusesVersion { get; set; }
        public string CamerasVersion { get; set; }
        public ErrorDataContract Error { get; set; }

        public ConfigurationVersionsDataContract() { }

        /// <summary>
        /// Assigns the seven version strings in parameter order. Error is not set and stays null.
        /// Because every parameter is a string, swapping two arguments still compiles.
        /// </summary>
        public ConfigurationVersionsDataContract(string allVersion, string devicesVersion, string groupsVersion, string sequencesVersion, string serverSettingsVersion, string houseStatusesVersion, string camerasVersion)
        {
            this.AllVersion = allVersion;
            this.DevicesVersion = devicesVersion;
            this.GroupsVersion = groupsVersion;
            this.SequencesVersion = sequencesVersion;
            this.ServerSettingsVersion = serverSettingsVersion;
            this.HouseStatusesVersion = houseStatusesVersion;
            this.CamerasVersion = camerasVersion;
        }
    }
}
