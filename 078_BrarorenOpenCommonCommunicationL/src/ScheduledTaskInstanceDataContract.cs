/*
 * Describes one scheduled occurrence: the pattern it comes from, the date and time it is due, and
 * a trigger exception entry that belongs to it.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Braroren.Open.Common.Enumerations;
using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract]
    public class ScheduledTaskInstanceDataContract
    {
        [DataMember]
        public System.Guid PatternId;
        [DataMember]
        public System.DateTime ScheduledDateTime;
        [DataMember]
        public TriggerExceptionDataContract TriggerException;
    }
}
