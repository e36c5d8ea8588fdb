/*
 * Describes one exception to a trigger's schedule: its own int id, the Guid of its trigger, the
 * exception type, and two times, the exception time and a separate user time.
 * ScheduledTriggerDataContract, TriggerExceptionsDataContract and
 * ScheduledTaskInstanceDataContract all hold it.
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
    public class TriggerExceptionDataContract
    {
        [DataMember]
        public DateTime ExceptionDateTime;
        [DataMember]
        public TriggerExceptionType ExceptionType;
        [DataMember]
        public int Id;
        [DataMember]
        public System.Guid TriggerId;
        [DataMember]
        public DateTime UserDateTime;

        [DataMember]
        public ErrorDataContract Error;
    }

}
