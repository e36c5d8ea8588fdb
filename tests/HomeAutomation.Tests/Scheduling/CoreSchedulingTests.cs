/*
 * Drives the running core's scheduling (a manual sequence, an event-triggered sequence, a sunrise
 * trigger and time programs) and checks the effect on one KNX light through the lines printed by a
 * bus process. Notifications are checked through a Probe attached to the core's message gateway.
 * KnxLightOnCore is a class fixture: it starts the bus process, stores the light, points the KNX
 * controller at the process's link and restarts the core, and Dispose undoes those steps. Tests
 * wait by polling with fixed sleeps, and probes are detached in finally blocks so a failing test
 * does not leave them on the shared gateway. Switched remembers the lines it has already consumed,
 * so each wait needs a new occurrence of the command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Core;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;
using Braroren.Open.Server.Engine.HomeServer;
using Braroren.Open.Server.Engine.TimeProgramEngine;
using HomeAutomation.Tests.Controllers;
using Xunit;

namespace HomeAutomation.Tests.Scheduling
{
    /// <summary>
    /// The server's KNX controller on the SIM-KNX stand-in with one light in the house's group (order 0A01, status 0B01, off at first): the controller row
    /// and the device are stored, then Core restarts to open the port; afterwards the device is removed and the row emptied again.
    /// </summary>
    public sealed class KnxLightOnCore : IDisposable
    {
        /// <summary>
        /// Device id that sequences and step actions use as their target.
        /// </summary>
        public const string Light = "urn:sched-light";
        /// <summary>
        /// The bus process: tests read its printed Lines and write presses to its Input.
        /// </summary>
        public readonly StandIn Bus;

        private static XmlDocument Xml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        /// <summary>
        /// The controller's whole Configuration is replaced with one holding only the port. The
        /// core is then stopped and started so the controller reopens on that port; Dispose passes
        /// an empty port to clear it.
        /// </summary>
        private static void Restart(string port)
        {
            ControllerBO knx = DALAccessor.Instance.DataLayer.GetController("KNX");
            knx.Configuration = Xml("<Configuration><DeviceParameters><Parameter id=\"COMPort\"><Value>" + port + "</Value></Parameter></DeviceParameters></Configuration>");
            DALAccessor.Instance.DataLayer.SetController(knx);
            Core.Instance.Stop();
            Core.Instance.Start();
        }

        public KnxLightOnCore()
        {
            // A fresh link path per fixture keeps runs from sharing a port.
            string link = "/tmp/knx-sched-" + Guid.NewGuid().ToString("N");
            Bus = new StandIn("knx/knxsim.py", "--link " + link + " --value \"0B01 00 00\"");
            // The stored device's ID is kept so that Dispose can remove it.
            m_LightId = DALAccessor.Instance.DataLayer.AddDevice("Light", "", Light, Xml("<Configuration><DeviceParameters><Parameter id=\"TargetAddress\"><Value>0A01</Value></Parameter>"
                + "<Parameter id=\"StatusAddress\"><Value>0B01</Value></Parameter></DeviceParameters></Configuration>"),
                "Braroren.Open.Server.Devices.KnxDevices.KnxBinaryOutput", new List<int> { 1 }, "BinaryLight", FieldBusType.KNX, "", 0).ID;
            Restart(link);
            // At connection the server reads every stored device, the light after those other tests left; its answer
            // (a status, as much a Powerstate event as a press) is awaited, so it does not land amid a test's presses.
            Bus.WaitFor("> tei($1101 $0B01");
        }

        /// <summary>Waits for the bus line and forgets it, so the next wait sees a new one.</summary>
        public bool Switched(string line, int seconds)
        {
            // Sleeping in the increment makes the first check immediate; for example, Switched(On,
            // 20) polls up to 200 times at 100 ms, about 20 s.
            for (int i = 0; i < seconds * 10; i++, Thread.Sleep(100))
                if (Bus.Lines.Count(l => l == line) > m_Seen.Count(l => l == line)) { m_Seen.Add(line); return true; }
            return false;
        }

        /// <summary>
        /// Lines already consumed by Switched. The fixture is shared, so these carry over from one
        /// test to the next.
        /// </summary>
        private readonly List<string> m_Seen = new List<string>();
        private readonly int m_LightId;

        public void Dispose()
        {
            // The device is removed before the restart, so the core that starts on an empty port
            // no longer has the light stored.
            DALAccessor.Instance.DataLayer.RemoveDevice(m_LightId);
            Restart(string.Empty);
            Bus.Dispose();
        }
    }

    [Collection("Server")]
    public class CoreSchedulingTests : IClassFixture<KnxLightOnCore>
    {
        /// <summary>
        /// The exact bus line printed when the light's order address is commanded; Switched
        /// compares whole lines, so any change in format makes every wait fail.
        /// </summary>
        private const string On = "> tdc($1203 $0A01 $00) $01";
        private readonly KnxLightOnCore m_Knx;

        public CoreSchedulingTests(KnxLightOnCore knx)
        {
            m_Knx = knx;
        }

        /// <summary>
        /// Looked up by name on each access, so it follows whatever engine the core holds after a
        /// restart.
        /// </summary>
        private static TimeProgramEngine Programs
        {
            get { return (TimeProgramEngine)Core.Instance["TimeProgramEngine"]; }
        }

        [Fact]
        public void ScenarioRunByHandSwitchesWaitsTestsTheLightAndNotifiesAndStopStopsIt()
        {
            // Switches the light on, waits, and reads Powerstate. If the value compares with True
            // it sends a client notification and ends; otherwise it ends with no notification.
            string srml = "<Sequence id=\"wf-evening\"><ManualSequence><Start id=\"s1\" target=\"a1\" type=\"State\"/>" +
                "<State id=\"a1\"><DeviceAction><Id>" + KnxLightOnCore.Light + "</Id><Param name=\"Method\" expr=\"SetTarget\"/><Param name=\"Param\" expr=\"True\"/></DeviceAction><Transition target=\"w1\" type=\"State\"/></State>" +
                "<State id=\"w1\"><Delay><Param name=\"Delay\" expr=\"80000000\"/></Delay><Transition target=\"c1\" type=\"If\"/></State>" +
                "<If id=\"c1\"><Cond><ComparisonOperation type=\"2\"><Op><DeviceRead deviceID=\"" + KnxLightOnCore.Light + "\"><Param name=\"Property\" expr=\"Powerstate\"/></DeviceRead></Op>" +
                "<Op><LocalData type=\"Boolean\" expr=\"True\"/></Op></ComparisonOperation></Cond><Then><Transition target=\"n1\" type=\"State\"/></Then><Else><Transition target=\"f1\" type=\"Final\"/></Else></If>" +
                "<State id=\"n1\"><Notification><Param name=\"Message\" expr=\"Light on\"/><NotificationTypes><NotificationType>Client</NotificationType></NotificationTypes></Notification><Transition target=\"f1\" type=\"Final\"/></State>" +
                "<Final id=\"f1\"/></ManualSequence></Sequence>";
            int id = DALAccessor.Instance.DataLayer.AddSequence("Evening", "", "", true, true, srml, "", new List<int>(), SequenceMode.Manu, 0).ID;
            var home = (HomeServerDevice)Core.Instance["HomeServer"];
            // The probe only collects NotificationActionMessage instances.
            var probe = new Probe(typeof(NotificationActionMessage));
            Core.Instance.MessageGateway.Attach(probe);
            try
            {
                home.ExecuteSequenceAction(SequenceAction.START, id);
                Assert.True(m_Knx.Switched(On, 20), "the light was not switched");
                // The reported status makes the sequence's DeviceRead see True, so the If takes
                // the Then branch to the notification.
                m_Knx.Bus.Input.WriteLine("press 0B01 00 01"); // the actuator reports on
                m_Knx.Bus.Input.Flush();
                // Waits up to 200 × 100 ms, about 20 s, for the first notification.
                for (int i = 0; i < 200 && probe.Received.Count == 0; i++)
                    Thread.Sleep(100);
                // Received is read under its own lock, the same one taken by the other reads of
                // this list.
                lock (probe.Received)
                    Assert.Equal("Light on", probe.Received.Cast<NotificationActionMessage>().Single().Parameters["Message"]);

                // Stopped while it waits, the second run sends no notification (started once the first has ended).
                for (int i = 0; i < 200 && home.GetSequenceStatus(id) != SequenceStatus.Done; i++)
                    Thread.Sleep(100);
                Thread.Sleep(1000);
                home.ExecuteSequenceAction(SequenceAction.START, id);
                Assert.True(m_Knx.Switched(On, 20), "the light was not switched again");
                // The stop comes during the Delay state, before the If is reached, so this run
                // sends nothing.
                home.ExecuteSequenceAction(SequenceAction.STOP, id);
                Thread.Sleep(5000);
                // Exactly one message means only the first run notified.
                Assert.Single(probe.Received);
            }
            finally
            {
                Core.Instance.MessageGateway.Detach(probe);
                probe.Stop();
            }
        }

        [Fact]
        public void APressedSwitchStartsTheScenarioTriggeredOnTheLightOnceOnly()
        {
            // The sequence starts on a Powerstate event that compares with True, so it reacts to a
            // change of the light's value.
            string srml = "<Sequence id=\"wf-trig\"><SequenceTriggers><EventTriggers><EventPending><Cond><ComparisonOperation type=\"2\"><Op><DeviceEvent deviceID=\"" + KnxLightOnCore.Light +
                "\"><Param name=\"Property\" expr=\"Powerstate\"/></DeviceEvent></Op><Op><LocalData type=\"Boolean\" expr=\"True\"/></Op></ComparisonOperation></Cond></EventPending></EventTriggers></SequenceTriggers>" +
                "<AutomaticSequence><Start id=\"s1\" target=\"n1\" type=\"State\"/><State id=\"n1\"><Notification><Param name=\"Message\" expr=\"Switched\"/></Notification>" +
                "<Transition target=\"f1\" type=\"Final\"/></State><Final id=\"f1\"/></AutomaticSequence></Sequence>";
            int id = DALAccessor.Instance.DataLayer.AddSequence("Switched", "", "", true, true, srml, "", new List<int>(), SequenceMode.Manu, 0).ID;
            var probe = new Probe(typeof(NotificationActionMessage));
            Core.Instance.MessageGateway.Attach(probe);
            try
            {
                // The one-second gap between presses lets the off value register before the on
                // value, giving one change to True.
                foreach (string state in new[] { "00", "01" }) // off, then on: one change to True
                {
                    m_Knx.Bus.Input.WriteLine("press 0B01 00 " + state);
                    m_Knx.Bus.Input.Flush();
                    Thread.Sleep(1000);
                }
                for (int i = 0; i < 200 && probe.Received.Count == 0; i++)
                    Thread.Sleep(100);
                // Four more seconds give a second start time to show up as a second "Switched"
                // message.
                Thread.Sleep(4000); // a re-read of the light's status must not start it again
                lock (probe.Received)
                    Assert.Single(probe.Received.Cast<NotificationActionMessage>(), m => (string)m.Parameters["Message"] == "Switched");
            }
            finally
            {
                Core.Instance.MessageGateway.Detach(probe);
                probe.Stop();
                // The sequence is removed so it no longer reacts to later presses of the light.
                DALAccessor.Instance.DataLayer.RemoveSequence(id);
            }
        }

        [Fact]
        public void ScenarioStartsAtSunriseAtTheServersCoordinates()
        {
            string srml = "<Sequence id=\"wf-auto\"><AutomaticSequence><Start id=\"s1\" target=\"n1\" type=\"State\"/>" +
                "<State id=\"n1\"><Notification><Param name=\"Message\" expr=\"Sunrise\"/></Notification><Transition target=\"f1\" type=\"Final\"/></State><Final id=\"f1\"/></AutomaticSequence></Sequence>";
            int id = DALAccessor.Instance.DataLayer.AddSequence("Auto", "", "", true, true, srml, "", new List<int>(), SequenceMode.Manu, 0).ID;
            ServerBOV4 server = DALAccessor.Instance.DataLayer.GetExDServer();
            // Today's sunrise at the server's stored coordinates is the base the trigger's offset
            // is added to.
            DateTime sunrise = Braroren.Framework.NetUtils.Ephemeride.TimeExtendedInfo.GetTimeInfo(DateTime.Today, server.Longitude, server.Latitude).SunriseTime;
            // Example: with sunrise at 07:10:00 and now plus 3 s at 15:42:30, the difference is
            // 512.5 min; Floor gives 512, plus 1 is 513, so the trigger is due at 15:43:00, the
            // next whole minute.
            int minutes = (int)Math.Floor((DateTime.Now.AddSeconds(3) - sunrise).TotalMinutes) + 1; // due within a minute
            // Starting the trigger yesterday and ending it at DateTime.MaxValue keeps today inside
            // its active range.
            var trigger = DALAccessor.Instance.DataLayer.AddScheduledTrigger(new ScheduledTriggerBO(Guid.NewGuid(), DateTime.Today.AddDays(-1).Ticks, DateTime.MaxValue.Ticks,
                (int)Braroren.Open.Server.Engine.EngineInterface.EphemerideMode.Sunrise, RecursivityMode.Daily, 1, RankDay.None, 0, 0, true, DateTimeComponent.Full, "", 0, minutes, 0, new List<TriggerExceptionBO>()));
            // Links the trigger to a START of the sequence.
            DALAccessor.Instance.DataLayer.AddScheduledAction(trigger.Id, id, SequenceAction.START);
            var probe = new Probe(typeof(NotificationActionMessage));
            Core.Instance.MessageGateway.Attach(probe);
            try
            {
                DateTime due = sunrise.AddMinutes(minutes);
                // Up to 700 × 100 ms, about 70 s, which covers a due time up to a minute and a few
                // seconds away.
                for (int i = 0; i < 700 && probe.Received.Count == 0; i++)
                    Thread.Sleep(100);
                Assert.NotEmpty(probe.Received);
                // The message's creation time must fall between 1 s before and 5 s after the
                // computed due time.
                Assert.InRange(((Braroren.Framework.Messaging.AGatewayMessageBase)probe.Received[0]).CreationDate, due.AddSeconds(-1), due.AddSeconds(5));
            }
            finally
            {
                Core.Instance.MessageGateway.Detach(probe);
                probe.Stop();
                DALAccessor.Instance.DataLayer.RemoveScheduledTriggers(new List<Guid> { trigger.Id });
                DALAccessor.Instance.DataLayer.RemoveSequence(id);
            }
        }

        /// <summary>
        /// Creates an active program with no steps, then adds one step at the given hour whose only
        /// action sets the light with "1". It returns the program id and passes the step id out.
        /// </summary>
        private static int NewProgram(string name, TimeSpan hour, out int stepId)
        {
            TimeProgramBO program = Programs.AddTimePrograms(new List<TimeProgramBO> { new TimeProgramBO
                { Name = name, Description = "", Icon = "", State = ProgramState.Active, RecordingMode = RecordingMode.None, StepIds = new List<int>() } }).Single();
            stepId = Programs.AddStepsByTimeProgramId(new List<StepBO> { new StepBO { Mode = StepMode.Hour, Hour = hour, State = StepActionState.Enable,
                StepActions = new List<StepActionBO> { new StepActionBO { Target = KnxLightOnCore.Light, Method = "SetTarget", Param = "1", Type = ItemType.Device, State = StepActionState.Enable } } } },
                program.Id).Single().Id;
            return program.Id;
        }

        /// <summary>
        /// Keeps only the time of day, truncated to whole seconds. Near midnight the value wraps to
        /// the early hours of the same date.
        /// </summary>
        private static TimeSpan Soon(int seconds)
        {
            DateTime at = DateTime.Now.AddSeconds(seconds);
            return new TimeSpan(at.Hour, at.Minute, at.Second);
        }

        /// <summary>
        /// Replaces the first week model's whole day map with today's entry alone, so programs on
        /// its other days are dropped.
        /// </summary>
        private static void PlanToday(params int[] programIds)
        {
            WeekModelBO week = Programs.GetAllWeekModels(false).First();
            // DayOfWeek casts with Sunday as 0 and Saturday as 6.
            week.ProgramIdsByDays = new Dictionary<int, List<int>> { { (int)DateTime.Today.DayOfWeek, programIds.ToList() } };
            Programs.UpdateWeekModels(new List<WeekModelBO> { week });
        }

        [Fact]
        public void TimeProgramPlaysItsStepAtItsTimeAndAnExceptionSkipsTheDay()
        {
            int stepId;
            int programId = NewProgram("Morning", Soon(3), out stepId);
            PlanToday(programId);
            // The 15 s window covers the step set 3 s ahead.
            Assert.True(m_Knx.Switched(On, 15), "the step was not played");

            // An exception from today to tomorrow of type Channel targets the program by its id as
            // a string.
            ProgramExceptionBO skip = Programs.AddProgramExceptions(new List<ProgramExceptionBO> { new ProgramExceptionBO
                { BeginDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1), Type = TimeProgramType.Channel, Target = programId.ToString(), State = ExceptionState.Idle } }).Single();
            StepBO step = Programs.GetStepsByIds(new List<int> { stepId }).Single();
            // The first due time has passed, so the step is moved 3 s ahead again to fall inside
            // the excepted day.
            step.Hour = Soon(3);
            Programs.UpdateSteps(new List<StepBO> { step });
            // Six seconds is past the new step time, so a false result means the step was skipped.
            Assert.False(m_Knx.Switched(On, 6), "the step was played on a skipped day");
            Programs.RemoveProgramExceptionsByIds(new List<int> { skip.Id });
            Programs.RemoveTimeProgramsByIds(new List<int> { programId });
        }

        [Fact]
        public void AHouseStatusSuspendingAProgramStopsItsStepsUntilTheStatusChangesBack()
        {
            int stepId;
            int programId = NewProgram("Away", Soon(4), out stepId);
            // Suspends the program under LongAbsence before that status is made current.
            Programs.UpdateHouseStatuses(new List<HouseStatusProgramsBO> { new HouseStatusProgramsBO
                { Id = (int)HouseStatusState.LongAbsence, ProgramIds = new Dictionary<ProgramState, List<int>> { { ProgramState.SUSPENDED, new List<int> { programId } } } } });
            DALAccessor.Instance.DataLayer.SetCurrentHouseStatus((int)HouseStatusState.LongAbsence);
            PlanToday(programId);
            // The seven-second wait outlasts the step set 4 s ahead.
            Assert.False(m_Knx.Switched(On, 7), "a suspended program played its step");

            StepBO step = Programs.GetStepsByIds(new List<int> { stepId }).Single();
            // The first due time has passed, so the step needs a new time for the return home to
            // be observable.
            step.Hour = Soon(4);
            Programs.UpdateSteps(new List<StepBO> { step });
            DALAccessor.Instance.DataLayer.SetCurrentHouseStatus((int)HouseStatusState.AtHome);
            Assert.True(m_Knx.Switched(On, 15), "the step was not played back at home");
            Programs.RemoveTimeProgramsByIds(new List<int> { programId });
        }

        [Fact]
        public void AProgramSuspendedByTheHouseStatusDoesNotStartRecording()
        {
            TimeProgramBO program = Programs.AddTimePrograms(new List<TimeProgramBO> { new TimeProgramBO
                { Name = "Learn", Description = "", Icon = "", State = ProgramState.Active, RecordingMode = RecordingMode.ToRecord, StepIds = new List<int>() } }).Single();
            Programs.AddTimeProgramRDevices(program.Id, new List<string> { KnxLightOnCore.Light });
            // The program is marked ToRecord and sent for recording before the status suspends it.
            Programs.SendTimeProgramsRecording(new List<TimeProgramBO> { program });
            Programs.UpdateHouseStatuses(new List<HouseStatusProgramsBO> { new HouseStatusProgramsBO
                { Id = (int)HouseStatusState.LongAbsence, ProgramIds = new Dictionary<ProgramState, List<int>> { { ProgramState.SUSPENDED, new List<int> { program.Id } } } } });
            DALAccessor.Instance.DataLayer.SetCurrentHouseStatus((int)HouseStatusState.LongAbsence);
            var probe = new Probe();
            Core.Instance.MessageGateway.Attach(probe);
            // The start-recording message is fired through the probe onto the gateway while the
            // status is LongAbsence.
            probe.FireMessage(new Braroren.Open.Server.Engine.EngineMessage.TimeProgramEngine.StartRecordingMessage(new List<int> { program.Id }));
            Thread.Sleep(2000);
            Core.Instance.MessageGateway.Detach(probe);
            probe.Stop();
            Programs.EndRecording(program);
            DALAccessor.Instance.DataLayer.SetCurrentHouseStatus((int)HouseStatusState.AtHome);
            // A mode still at ToRecord means recording never began while the program was
            // suspended.
            Assert.Equal(RecordingMode.ToRecord, Programs.GetTimeProgramsByIds(new List<int> { program.Id }).Single().RecordingMode);
            Programs.RemoveTimeProgramsByIds(new List<int> { program.Id });
        }

        [Fact]
        public void AStepChangedToMoreActionsThanAllowedKeepsItsActions()
        {
            int stepId;
            // A late hour keeps the step from being played during the test.
            int programId = NewProgram("Crowded", new TimeSpan(23, 58, 0), out stepId);
            StepBO step = Programs.GetStepsByIds(new List<int> { stepId }).Single();
            // Replaces the single action with 101 actions.
            step.StepActions = Enumerable.Range(0, 101).Select(i => new StepActionBO { Target = KnxLightOnCore.Light, Method = "SetTarget", Param = "1", Type = ItemType.Device, State = StepActionState.Enable }).ToList();

            // ThrowsAny accepts any exception type, so only the rejection itself is checked.
            Assert.ThrowsAny<Exception>(() => Programs.UpdateSteps(new List<StepBO> { step }));

            // The stored step must still hold its one original action.
            Assert.Equal(KnxLightOnCore.Light, Programs.GetStepsByIds(new List<int> { stepId }).Single().StepActions.Single().Target);
            Programs.RemoveTimeProgramsByIds(new List<int> { programId });
        }

        [Fact]
        public void ProgramsStepsWeekModelsAndExceptionsAreCreatedChangedAndDeleted()
        {
            int stepId;
            int programId = NewProgram("Crud", new TimeSpan(23, 59, 0), out stepId);
            TimeProgramBO program = Programs.GetTimeProgramsByIds(new List<int> { programId }).Single();
            Assert.Equal(new[] { stepId }, program.StepIds);
            program.Name = "Renamed";
            Programs.UpdateTimePrograms(new List<TimeProgramBO> { program });
            Assert.Equal("Renamed", Programs.GetTimeProgramsByIds(new List<int> { programId }).Single().Name);

            StepBO step = Programs.GetStepsByIds(new List<int> { stepId }).Single();
            Assert.Equal(KnxLightOnCore.Light, step.StepActions.Single().Target);
            step.Hour = new TimeSpan(6, 30, 0);
            Programs.UpdateSteps(new List<StepBO> { step });
            Assert.Equal(new TimeSpan(6, 30, 0), Programs.GetStepByTimeProgramId(programId).Single().Hour);

            WeekModelBO week = Programs.AddWeekModels(new List<WeekModelBO> { new WeekModelBO { Name = "Holidays", Description = "", WeekColor = 1,
                ProgramIdsByDays = new Dictionary<int, List<int>> { { 1, new List<int> { programId } } } } }).Single();
            week.Name = "Summer";
            Programs.UpdateWeekModels(new List<WeekModelBO> { week });
            WeekModelWithDataBO stored = Programs.GetWeekModelsByIds(new List<int> { week.Id }, true).Single();
            Assert.Equal("Summer", stored.Name);
            Assert.Equal(new[] { programId }, stored.ProgramIdsByDays[1]);

            ProgramExceptionBO exception = Programs.AddProgramExceptions(new List<ProgramExceptionBO> { new ProgramExceptionBO
                { BeginDate = DateTime.Today.AddDays(7), EndDate = DateTime.Today.AddDays(8), Type = TimeProgramType.Week, Target = week.Id.ToString(), State = ExceptionState.Idle } }).Single();
            exception.EndDate = DateTime.Today.AddDays(9);
            Programs.UpdateProgramExceptions(new List<ProgramExceptionBO> { exception });
            Assert.Equal(DateTime.Today.AddDays(9), Programs.GetProgramExceptionsByIds(new List<int> { exception.Id }).Single().EndDate);

            Programs.RemoveProgramExceptionsByIds(new List<int> { exception.Id });
            Programs.RemoveWeekModelsByIds(new List<int> { week.Id });
            Programs.RemoveTimeProgramsByIds(new List<int> { programId });
            // Each lookup of a removed id must come back empty.
            Assert.Empty(Programs.GetProgramExceptionsByIds(new List<int> { exception.Id }));
            Assert.Empty(Programs.GetWeekModelsByIds(new List<int> { week.Id }, false));
            Assert.Empty(Programs.GetTimeProgramsByIds(new List<int> { programId }));
            // The step is gone after only its program was removed.
            Assert.Empty(Programs.GetStepsByIds(new List<int> { stepId }));
        }
    }
}
