/*
 * Location record, coordinates plus a city name, carried with an error status and serialized as a
 * data contract.
 */
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Ephemeride settings.
    /// </summary>
    [DataContract]
    public class EphemerideSettingsDataContract
    {
        [DataMember]
        public double Longitude;

        [DataMember]
        public double Latitude;

        /// <summary>
        /// Carried next to the coordinates; nothing here derives one from the other.
        /// </summary>
        [DataMember]
        public string City;

        [DataMember]
        public ErrorDataContract Error;
    }
}
