/*
 * Declares the queries that expand scheduled triggers into dated task instances. Each query is
 * bounded either by a count or by a start and end date, and is shaped by a longitude and latitude,
 * a list of exception types or an InstanceFilter.
 */
using System;
using System.Collections.Generic;

namespace Braroren.Open.Common.Scheduling
{
    public interface ISchedulingComputation
    {
        List<ScheduledTaskInstance> GetNextScheduledInstances(List<ScheduledTrigger> triggers, Int32 count, DateTime begin, Double longitude, Double latitude, List<Enumerations.TriggerExceptionType> triggerExceptionTypes);

        List<ScheduledTaskInstance> GetNextScheduledInstances(List<ScheduledTrigger> triggers, Int32 count, InstanceFilter instanceFilter);

        List<ScheduledTaskInstance> GetNextScheduledInstances(List<ScheduledTrigger> triggers, Int32 count, DateTime start, Double longitude, Double latitude);

        List<ScheduledTaskInstance> GetNextScheduledInstances(List<ScheduledTrigger> triggers, DateTime start, DateTime end, Double longitude, Double latitude);

        List<ScheduledTaskInstance> GetNextScheduledInstances(List<ScheduledTrigger> triggers, DateTime start, DateTime end, InstanceFilter instanceFilter);
    }
}
