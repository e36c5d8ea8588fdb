/*
 * Describes one occurrence of a scheduled pattern: its pattern id, its original and scheduled
 * dates, and a TriggerExceptionType state. All four are read-only after construction.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class Instance
    {
        public Guid PatternId { get; private set; }

        public DateTime OriginalDate { get; private set; }

        public DateTime ScheduledDate { get; private set; }

        public TriggerExceptionType InstanceState { get; private set; }

        /// <summary>
        /// Leaves PatternId as Guid.Empty, both dates as DateTime.MinValue and the state at its
        /// enum default, and these cannot be changed afterwards.
        /// </summary>
        public Instance()
        {
        }

        public Instance(Guid patternId, DateTime originalDate, DateTime scheduledDate,
            TriggerExceptionType instanceState)
        {
            PatternId = patternId;
            OriginalDate = originalDate;
            ScheduledDate = scheduledDate;
            InstanceState = instanceState;
        }
    }
}
