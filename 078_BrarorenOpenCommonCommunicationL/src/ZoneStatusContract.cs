/*
 * Reports a zone's temperature as a double, its HVAC mode, its current zone state and whether it
 * is active; unlike most contracts here, it has no error member.
 */
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract]
    public class ZoneStatusContract
    {
        [DataMember]
        public double Temperature;
        [DataMember]
        public HVACMode HvacMode;
        [DataMember]
        public ZoneState CurrentState;
        [DataMember]
        public bool IsActive;
    }
}
