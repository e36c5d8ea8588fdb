/*
 * Carries an alarm status flag and an Error contract, both serialized as data members so the two
 * travel together in one reply.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    [DataContract]
    public class AlarmStatusDataContract
    {
        [DataMember]
        public Boolean AlarmStatus;

        [DataMember]
        public ErrorDataContract Error;
    }
}
