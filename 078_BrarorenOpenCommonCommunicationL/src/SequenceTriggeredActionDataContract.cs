/*
 * Links a trigger, by its Guid, to the sequence action it starts; the nested
 * SequenceActionDataContract supplies the sequence id and the action.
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
    public class SequenceTriggeredActionDataContract
    {
        [DataMember]
        public Guid TriggerId;
        [DataMember]
        public SequenceActionDataContract SequenceAction;  // Manage Sequence trigger
    }
}
