/*
 * Checks SchedulingComputation's next-occurrence calculation for daily, weekly and one-day
 * triggers. Each trigger starts at 08:00, and the test asks for the next few instants after a
 * fixed midday.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.Scheduling;
using Xunit;

namespace HomeAutomation.Tests.Scheduling
{
    public class SchedulingComputationTests
    {
        private static ScheduledTrigger Trigger(RecursivityMode recursivity, DateTime begin, string days)
        {
            // The trigger is valid from begin until DateTime.MaxValue; days is the weekday list,
            // given only for the weekly case.
            return new ScheduledTrigger(Guid.NewGuid(), begin.Ticks, DateTime.MaxValue.Ticks, -1, recursivity, 1, RankDay.None, 0, 0, true,
                DateTimeComponent.Full, days, 0, 0, 0, new List<TriggerException>());
        }

        private static List<DateTime> Next(ScheduledTrigger trigger, int count, DateTime now)
        {
            return SchedulingComputation.Instance.GetNextScheduledInstances(new List<ScheduledTrigger> { trigger }, count, now, now, 2.35, 48.85,
                new List<TriggerExceptionType> { TriggerExceptionType.All }).Select(i => i.ScheduledDateTime).ToList();
        }

        [Fact]
        public void NextOccurrencesOfDailyWeeklyAndOneDayTriggers()
        {
            DateTime now = new DateTime(2026, 1, 7, 12, 0, 0); // a Wednesday
            // At 12:00 on Wednesday the 7th, that day's 08:00 has passed, so the daily trigger
            // gives the 8th and the 9th.
            Assert.Equal(new[] { new DateTime(2026, 1, 8, 8, 0, 0), new DateTime(2026, 1, 9, 8, 0, 0) },
                Next(Trigger(RecursivityMode.Daily, new DateTime(2026, 1, 5, 8, 0, 0), ""), 2, now));
            // Days "1;4" match Monday and Thursday. From Wednesday the 7th, that gives Thursday
            // the 8th, Monday the 12th and Thursday the 15th, all at 08:00.
            Assert.Equal(new[] { new DateTime(2026, 1, 8, 8, 0, 0), new DateTime(2026, 1, 12, 8, 0, 0), new DateTime(2026, 1, 15, 8, 0, 0) },
                Next(Trigger(RecursivityMode.EveryWeek, new DateTime(2026, 1, 5, 8, 0, 0), "1;4"), 3, now));
            // A one-day trigger whose date, Monday the 5th, is before now yields no instances.
            Assert.Empty(Next(Trigger(RecursivityMode.OneDay, new DateTime(2026, 1, 5, 8, 0, 0), ""), 3, now));
        }
    }
}
