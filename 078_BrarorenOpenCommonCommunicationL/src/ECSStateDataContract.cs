/*
 * Returns the system state as an ECSState enumeration value alongside an Error contract.
 */
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    public class ECSStateDataContract
    {
        [DataMember]
        public ECSState SystemState;

        [DataMember]
        public ErrorDataContract Error;
    }
}
