/*
 * Carries a scheduled trigger's full definition: its id and change action, the date range it is
 * active in, recursion mode, interval and execution count, date part, days of week, rank day, step
 * and hour and minute offsets, and its list of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract]
    public class ScheduledTriggerDataContract
    {
        [DataMember]
        public ChangeActionEvent Modification;
        [DataMember]
        public Guid Id;
        [DataMember]
        public DateTime BeginDate;
        [DataMember]
        public DateTime EndDate;
        /// <summary>
        /// EphemerideMode and Target are plain ints rather than enumeration values.
        /// </summary>
        [DataMember]
        public int EphemerideMode;
        [DataMember]
        public RecursivityMode Recursivity;
        [DataMember]
        public TimeSpan Interval;
        [DataMember]
        public bool Activated;
        [DataMember]
        public int NumberOfExecutions;
        [DataMember]
        public DateTimeComponent DatePart;
        [DataMember]
        public List<DayOfWeek> DaysOfWeek;
        [DataMember]
        public int HourOffset;
        [DataMember]
        public int MinuteOffset;
        [DataMember]
        public List<TriggerExceptionDataContract> TriggerExceptions;
        /// <summary>
        /// Without a DataMember attribute, DaysString is left out of the serialized form and is not
        /// filled in on deserialization.
        /// </summary>
        public String DaysString;
        [DataMember]
        public int Target;
        [DataMember]
        public RankDay RankDay;
        [DataMember]
        public int Step;

        [DataMember]
        public ErrorDataContract Error;
    }
}
