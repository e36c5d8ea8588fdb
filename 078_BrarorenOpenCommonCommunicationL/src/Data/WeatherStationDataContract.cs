/*
 * Returns a weather station's state as a WeatherStationState value alongside an ErrorDataContract,
 * so one reply carries both the reading and any reported error.
 */
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract.Data
{
    [DataContract]
    public class WeatherStationDataContract
    {
        [DataMember]
        public WeatherStationState WeatherStationIndication;
        [DataMember]
        public ErrorDataContract Error;
    }
}
