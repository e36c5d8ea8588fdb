/*
 * Runs scenarios, each an XML definition inside a SequenceBO, on a real SequenceEngine attached to
 * a MessageGateway, with a Probe collecting DeviceActionMessages. Play installs stubbed data and
 * history layers, starts the engine, sets scenario 1 to SEQUENCE_START, runs the given check and
 * stops everything in finally. PlayedActions wraps Play for a store with one scenario and returns
 * the device ids the probe collected. FiveAndFive and Act build the If and State fragments that
 * the comparison and stop tests put together, each ending at a Final named f1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Xunit;

namespace HomeAutomation.Tests.Scheduling
{
    [Collection("Engines")]
    public class SequenceEngineTests
    {
        [Fact]
        public void HouseStatusSetByAScenarioStartsTheScenariosBoundToIt()
        {
            // Scenario 1 only sets house status 2; scenario 2 only sends Close to urn:shutter2.
            // The shutter can therefore move only if the status change starts scenario 2.
            const string leave = "<Sequence id=\"wf1\"><ManualSequence><Start id=\"s1\" target=\"h1\" type=\"State\"/>" +
                "<State id=\"h1\"><HouseStatusAction houseStatusId=\"2\"/><Transition target=\"f1\" type=\"Final\"/></State><Final id=\"f1\"/></ManualSequence></Sequence>";
            const string close = "<Sequence id=\"wf2\"><ManualSequence><Start id=\"s1\" target=\"a1\" type=\"State\"/>" +
                "<State id=\"a1\"><DeviceAction deviceID=\"urn:shutter2\" method=\"Close\"/><Transition target=\"f1\" type=\"Final\"/></State><Final id=\"f1\"/></ManualSequence></Sequence>";
            // Records every status id passed to SetCurrentHouseStatus; the engine calls it from
            // its own thread, hence the lock.
            var stored = new List<int>();
            var store = new Dictionary<string, Func<object[], object>>
            {
                { "GetSequences", a => new List<SequenceBO> {
                    new SequenceBO(1, "Leave", "", "", true, true, leave, "", new List<int>(), 0, SequenceMode.Manu),
                    new SequenceBO(2, "Close", "", "", true, true, close, "", new List<int>(), 0, SequenceMode.Manu) } },
                { "GetCurrentHouseStatus", a => new HouseStatusBO(HouseStatusState.AtHome) },
                { "SetCurrentHouseStatus", a => { lock (stored) stored.Add((int)a[0]); return null; } },
                { "GetHouseStatusSequencesByID", a => (int)a[0] == 2
                    ? new List<HouseStatusSequenceBO> { new HouseStatusSequenceBO(2, 2, 1, 0, true) } : new List<HouseStatusSequenceBO>() },
            };
            Play(store, (engine, probe) =>
            {
                for (int i = 0; i < 50 && probe.Received.Count == 0; i++)
                    Thread.Sleep(100);

                // Status 2 must be stored exactly once, and Single demands exactly one device
                // action, the one from the bound scenario.
                Assert.Equal(new[] { 2 }, stored);
                lock (probe.Received)
                    Assert.Equal("urn:shutter2", ((DeviceActionMessage)probe.Received.Single()).DeviceId);
            });
        }

        [Fact]
        public void AScenarioWhoseDefinitionCannotBeReadLeavesTheOthersLoaded()
        {
            const string close = "<Sequence id=\"wf1\"><ManualSequence><Start id=\"s1\" target=\"a1\" type=\"State\"/>" +
                "<State id=\"a1\"><DeviceAction deviceID=\"urn:shutter2\" method=\"Close\"/><Transition target=\"f1\" type=\"Final\"/></State><Final id=\"f1\"/></ManualSequence></Sequence>";
            Play(new Dictionary<string, Func<object[], object>>
            {
                { "GetSequences", a => new List<SequenceBO> {
                    new SequenceBO(9, "Broken", "", "", true, true, "<Sequence id=\"wf9\"><ManualSequence>", "", new List<int>(), 0, SequenceMode.Manu),
                    new SequenceBO(1, "Close", "", "", true, true, close, "", new List<int>(), 0, SequenceMode.Manu) } },
                { "GetCurrentHouseStatus", a => new HouseStatusBO(HouseStatusState.AtHome) },
            }, (engine, probe) =>
            {
                for (int i = 0; i < 50 && probe.Received.Count == 0; i++)
                    Thread.Sleep(100);
                lock (probe.Received)
                    Assert.Equal("urn:shutter2", ((DeviceActionMessage)probe.Received.Single()).DeviceId);
            });
        }

        /// <summary>
        /// Starts scenario 1 of the store on an engine of its own, with a probe for the device actions it sends, and
        /// runs the check before the engine stops.
        /// </summary>
        private static void Play(Dictionary<string, Func<object[], object>> store, Action<Braroren.Open.Server.Engine.SequenceEngine.SequenceEngine, Probe> check)
        {
            DALAccessor.Instance.DataLayer = EngineStore.Create(store);
            // The history layer is stubbed too, with no calls answered, because scenarios run
            // through it as well as the data layer.
            DALAccessor.Instance.HistoryDataLayer = EngineStore.Create<IDALHistory>(new Dictionary<string, Func<object[], object>>());
            var gateway = new MessageGateway();
            var engine = new Braroren.Open.Server.Engine.SequenceEngine.SequenceEngine();
            var probe = new Probe(typeof(DeviceActionMessage));
            gateway.Attach(engine);
            gateway.Attach(probe);
            gateway.Start();
            engine.Start();
            try
            {
                // Scenario 1 is started only after engine.Start, since the engine reads its
                // scenarios from the data layer there.
                engine.ChangeSequenceStatus(1, SequenceStatus.SEQUENCE_START);
                check(engine, probe);
            }
            finally
            {
                engine.Stop();
                probe.Stop();
                gateway.Stop();
            }
        }

        /// <summary>The device actions the scenario sent before it ended (or within ten seconds).</summary>
        private static List<string> PlayedActions(string srml)
        {
            List<string> played = null;
            Play(new Dictionary<string, Func<object[], object>>
            {
                { "GetSequences", a => new List<SequenceBO> { new SequenceBO(1, "Played", "", "", true, true, srml, "", new List<int>(), 0, SequenceMode.Manu) } },
                { "GetCurrentHouseStatus", a => new HouseStatusBO(HouseStatusState.AtHome) },
            }, (engine, probe) =>
            {
                // The first pause gives the scenario time to reach Running. Without it the loop
                // below could end at once on a status that is not Running yet.
                Thread.Sleep(500);
                // Stops at the first action, when the scenario leaves Running, or after 100 polls
                // at 100 ms.
                for (int i = 0; i < 100 && probe.Received.Count == 0 && engine.GetSequenceStatus(1) == SequenceStatus.Running; i++)
                    Thread.Sleep(100);
                // The last pause lets actions still in flight through the gateway reach the probe
                // before Received is read.
                Thread.Sleep(500);
                lock (probe.Received)
                    played = probe.Received.Cast<DeviceActionMessage>().Select(m => m.DeviceId).ToList();
            });
            return played;
        }

        /// <summary>An If that compares 5 with 5.</summary>
        private static string FiveAndFive(ComparisonOperator type, string id, string then, string otherwise, string otherwiseType)
        {
            // The operator goes into the XML as the enum's integer value, and both operands are
            // Int32 5. Then always targets a State. Else takes the given type, so one If can chain
            // to another.
            return "<If id=\"" + id + "\"><Cond><ComparisonOperation type=\"" + (int)type + "\"><Op><LocalData type=\"Int32\" expr=\"5\"/></Op><Op><LocalData type=\"Int32\" expr=\"5\"/></Op></ComparisonOperation></Cond>" +
                "<Then><Transition target=\"" + then + "\" type=\"State\"/></Then><Else><Transition target=\"" + otherwise + "\" type=\"" + otherwiseType + "\"/></Else></If>";
        }

        private static string Act(string id, string device)
        {
            // Every Act state ends at f1, so each scenario built with it must declare a Final with
            // that id.
            return "<State id=\"" + id + "\"><DeviceAction deviceID=\"" + device + "\" method=\"Close\"/><Transition target=\"f1\" type=\"Final\"/></State>";
        }

        [Fact]
        public void GreaterThanAndLessThanAreFalseForEqualValues()
        {
            // Trace: c1 tests 5 > 5, which is false, so Else leads to c2; c2 tests 5 < 5, also
            // false, so Else leads to a3. Only urn:equal may be played; urn:greater or urn:less
            // would mean an operator counted equal values as true.
            string srml = "<Sequence id=\"wf-cmp\"><ManualSequence><Start id=\"s1\" target=\"c1\" type=\"If\"/>" +
                FiveAndFive(ComparisonOperator.GreaterThan, "c1", "a1", "c2", "If") + FiveAndFive(ComparisonOperator.LessThan, "c2", "a2", "a3", "State") +
                Act("a1", "urn:greater") + Act("a2", "urn:less") + Act("a3", "urn:equal") + "<Final id=\"f1\"/></ManualSequence></Sequence>";

            Assert.Equal(new[] { "urn:equal" }, PlayedActions(srml));
        }

        [Fact]
        public void AStopActionEndsAnAutomaticScenario()
        {
            // t1 stops the scenario and then points on to a1. Nothing may be played, so the stop
            // must end the run before a1's action goes out.
            string srml = "<Sequence id=\"wf-stop\"><AutomaticSequence><Start id=\"s1\" target=\"t1\" type=\"State\"/>" +
                "<State id=\"t1\"><StopSequenceAction executeErrorActions=\"False\"/><Transition target=\"a1\" type=\"State\"/></State>" +
                Act("a1", "urn:after-stop") + "<Final id=\"f1\"/></AutomaticSequence></Sequence>";

            Assert.Empty(PlayedActions(srml));
        }
    }
}
