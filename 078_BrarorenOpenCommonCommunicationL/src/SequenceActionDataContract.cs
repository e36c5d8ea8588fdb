/*
 * Pairs a sequence id with the SequenceAction to apply to it; SequenceTriggeredActionDataContract
 * nests it, and it has no error member.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract]
    public class SequenceActionDataContract
    {
        [DataMember]
        public Int32 SequenceId;
        [DataMember]
        public SequenceAction Action;
    }
}
