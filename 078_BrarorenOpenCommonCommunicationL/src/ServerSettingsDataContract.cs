/*
 * Describes the server state: version, update availability, last start time, operational status,
 * client restriction flags, database version, operating system platform and version, geographic
 * coordinates, and an Error contract.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
    using Braroren.Open.Common.Enumerations;

    [DataContract]
    public class ServerSettingsDataContract
    {
        [DataMember]
        public string ServerVersion;

        [DataMember]
        public UpdateAvailability UpdateAvailable;

        [DataMember]
        public DateTime LastStartDate;

        [DataMember]
        public ServerOperationalStatus OperationalStatus;

        [DataMember]
        public Boolean ClientRestricted;

        [DataMember]
        public Boolean ClientSettingsRestricted;

        [DataMember]
        public string DataBaseVersion;

        /// <summary>
        /// PlatformID here is the System.PlatformID enumeration, brought in by the System using
        /// directive.
        /// </summary>
        [DataMember]
        public PlatformID PlatformIdentifier;

        [DataMember]
        public string OSVersion;

        [DataMember]
        public double Longitude;

        [DataMember]
        public double Latitude;

        [DataMember]
        public ErrorDataContract Error;
    }
}
