/*
 * Tests the scheduler engine in two ways. One test attaches a real engine and a Probe to a
 * MessageGateway over a stubbed data layer and waits for a cyclic trigger's done message. The
 * others build ScheduledTask objects straight from daily triggers and step them with
 * UpdateStartDateTime to see which run comes next. Each test first replaces the process-wide
 * DALAccessor.Instance.DataLayer with an EngineStore built from named lambdas. Expected times
 * derive from DateTime.Now, so the next run is today's 06:30, or tomorrow's once that has passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using Braroren.Open.Server.Engine.SchedulerEngine.SchedulerTasks;
using Xunit;

namespace HomeAutomation.Tests.Scheduling
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, so the data layer each test installs
    /// cannot be swapped out by another engine test while it runs.
    /// </summary>
    [Collection("Engines")]
    public class SchedulerEngineTests
    {
        /// <summary>
        /// Builds a daily trigger with a new Guid that starts at begin and ends at
        /// DateTime.MaxValue; params lets callers pass no exceptions or several.
        /// </summary>
        private static ScheduledTriggerBO Daily(DateTime begin, params TriggerExceptionBO[] exceptions)
        {
            return new ScheduledTriggerBO(Guid.NewGuid(), begin.Ticks, DateTime.MaxValue.Ticks, -1, RecursivityMode.Daily, 1, RankDay.None, 0, 0, true,
                DateTimeComponent.Full, "", 0, 0, 0, exceptions.ToList());
        }

        [Fact]
        public void CyclicTriggerFiresItsTaskDoneMessageThroughTheGateway()
        {
            // A one-second cycle should fire several times within the four-second wait below.
            var cyclic = new CyclicTriggerBO(Guid.NewGuid(), TimeSpan.FromSeconds(1), true, 0);
            DALAccessor.Instance.DataLayer = EngineStore.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetExDServer", a => new ServerBOV4("urn", "home", DateTime.Now, 0, 0, 0, 0, 0, 0, 0, 0, 2.35, 48.85, "Paris", "", false, false, "", false, false, "", 0, "", 0) },
                { "GetCyclicTriggers", a => new List<CyclicTriggerBO> { cyclic } },
            });
            var gateway = new MessageGateway();
            var engine = new Braroren.Open.Server.Engine.SchedulerEngine.SchedulerEngine();
            // The probe keeps only messages of type SequenceTaskDoneScheduledMessage, so other
            // engine traffic cannot satisfy the wait.
            var probe = new Probe(typeof(SequenceTaskDoneScheduledMessage));
            // Both parties are attached before the gateway starts, and the engine starts last, so
            // no message it sends can go out before the probe is listening.
            gateway.Attach(engine);
            gateway.Attach(probe);
            gateway.Start();
            engine.Start();
            try
            {
                // Polls at most 40 times at 100 ms, about four seconds, and stops as soon as one
                // message has arrived.
                for (int i = 0; i < 40 && probe.Received.Count == 0; i++)
                    Thread.Sleep(100);
                Assert.True(engine.Check());
                // Received is read under its own lock because the probe may still be adding
                // messages.
                lock (probe.Received)
                    Assert.Equal(cyclic.Id, ((SequenceTaskDoneScheduledMessage)probe.Received.First()).TaskId);
            }
            finally
            {
                // Stopping inside finally ends the threads even when an assertion fails, so the
                // next test in the collection starts clean.
                engine.Stop();
                probe.Stop();
                gateway.Stop();
            }
        }

        [Fact]
        public void DailyTriggerRunsNextAtItsTimeAndACancelledRunIsSkipped()
        {
            DALAccessor.Instance.DataLayer = EngineStore.Create(new Dictionary<string, Func<object[], object>>());
            DateTime now = DateTime.Now;
            // Begins three days back at 06:30, so the trigger already has past runs. If it is now
            // 07:00, next is tomorrow at 06:30; at 05:00 it is today at 06:30.
            DateTime begin = now.Date.AddDays(-3).AddHours(6).AddMinutes(30);
            DateTime next = now.Date.AddHours(6).AddMinutes(30);
            if (next <= now)
                next = next.AddDays(1);

            var task = new ScheduledTask(Daily(begin), 48.85, 2.35);
            Assert.Equal(next, task.NextStartDateTime);
            Assert.False(task.IsTaskCancelled);
            task.UpdateStartDateTime();
            Assert.Equal(next.AddDays(1), task.NextStartDateTime);

            var cancelled = Daily(begin);
            // A Cancel exception on exactly the next run leaves NextStartDateTime on that run but
            // flags it cancelled. GetNextActivatedStartDateTime then skips to the day after.
            cancelled.TriggerExceptions.Add(new TriggerExceptionBO(1, cancelled.Id, next, TriggerExceptionType.Cancel));
            var skipping = new ScheduledTask(cancelled, 48.85, 2.35);
            Assert.Equal(next, skipping.NextStartDateTime);
            Assert.True(skipping.IsTaskCancelled);
            Assert.Equal(next.AddDays(1), skipping.GetNextActivatedStartDateTime().ScheduledDateTime);
        }

        [Fact]
        public void RunsMovedAnHourLaterAreLeftBehindOnceRun()
        {
            DALAccessor.Instance.DataLayer = EngineStore.Create(new Dictionary<string, Func<object[], object>>());
            DateTime now = DateTime.Now;
            DateTime next = now.Date.AddHours(6).AddMinutes(30);
            if (next <= now)
                next = next.AddDays(1);
            // Runs on days 0, 2 and 3 from next are moved one hour later.
            var moved = Daily(next.AddDays(-3),
                new TriggerExceptionBO(1, Guid.Empty, next, next.AddHours(1), TriggerExceptionType.Moved),
                new TriggerExceptionBO(2, Guid.Empty, next.AddDays(2), next.AddDays(2).AddHours(1), TriggerExceptionType.Moved),
                new TriggerExceptionBO(3, Guid.Empty, next.AddDays(3), next.AddDays(3).AddHours(1), TriggerExceptionType.Moved));

            var task = new ScheduledTask(moved, 48.85, 2.35);
            Assert.Equal(next.AddHours(1), task.NextStartDateTime);
            // Drops the exception for day 3, so that day falls back to 06:30.
            task.RemoveScheduledException(moved.TriggerExceptions[2]);
            var runs = new List<DateTime>();
            for (int i = 0; i < 5; i++)
            {
                task.UpdateStartDateTime();
                runs.Add(task.NextStartDateTime);
            }
            // Trace from the moved first run at next+1h: the following calls give day 1 at 06:30,
            // day 2 at 07:30 (still moved), day 3 at 06:30 (exception removed), then days 4 and 5.
            // The first exception does not come back once it has run.
            Assert.Equal(new[] { next.AddDays(1), next.AddDays(2).AddHours(1), next.AddDays(3), next.AddDays(4), next.AddDays(5) }, runs);
        }
    }
}
