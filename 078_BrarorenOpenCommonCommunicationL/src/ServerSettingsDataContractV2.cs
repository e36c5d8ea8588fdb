/*
 * Repeats every data member of ServerSettingsDataContract and adds CurrencySymbol and Urn. The two
 * classes share no base, so a field added to one must be added to the other by hand.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
    using Braroren.Open.Common.Enumerations;

    [DataContract]
    public class ServerSettingsDataContractV2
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

        [DataMember]
        public PlatformID PlatformIdentifier;

        [DataMember]
        public string OSVersion;

        /// <summary>
        /// Longitude and Latitude are plain doubles with no range checks in this class.
        /// </summary>
        [DataMember]
        public double Longitude;

        [DataMember]
        public double Latitude;

        [DataMember]
        public string CurrencySymbol;

        [DataMember]
        public string Urn;

        [DataMember]
        public ErrorDataContract Error;
    }
}
