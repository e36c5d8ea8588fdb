/*
 * Declares scheduling queries that take trigger or task Guids and a count and return scheduled
 * instances, keyed by Guid in the dictionary form. It also declares a lookup of one sequence
 * instance's state by sequence id, pattern id and date.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Server.Engine.EngineInterface
{
    /// <summary>
    /// The scheduler engine: the next instances of the scheduled triggers.
    /// </summary>
    public interface ISchedulerEngine
    {
        List<ScheduledTaskInstanceBO> GetNextStartDateTime(List<Guid> tasks, int count);

        Dictionary<Guid, ScheduledTaskInstanceBO> GetNextScheduledTasks(int count, List<Guid> triggers);

        ScheduledTaskInstanceBO GetNextLaunchDate(List<Guid> taskId);

        SequenceInstanceBO GetSequenceInstanceState(int sequenceId, string patternId, DateTime dateTime);
    }
}
