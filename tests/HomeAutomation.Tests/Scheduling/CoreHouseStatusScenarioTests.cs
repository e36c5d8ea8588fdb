/*
 * Ties one stored scenario to two house statuses over the socket configuration host, then changes
 * the status over Ice and over the home server's socket endpoint. A probe attached to Core's
 * message gateway collects notification messages, which are counted by their Message text to tell
 * how many times the scenario started and whether it reached its end. The finally block restores
 * the status and removes the scenario for the other tests in the collection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Core;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;
using HomeAutomation.Tests.Server;
using Xunit;
using ClientEnums = Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace HomeAutomation.Tests.Scheduling
{
    /// <summary>
    /// A scenario tied to house statuses (start with one, stop with another) as the configurator ties it, run when a
    /// client sets the status over Ice or over the home server's socket host.
    /// </summary>
    [Collection("Server")]
    public class CoreHouseStatusScenarioTests
    {
        /// <summary>
        /// The unused fixture parameter makes xUnit start the shared server first.
        /// </summary>
        public CoreHouseStatusScenarioTests(ServerFixture server) { }

        /// <summary>
        /// Counts the collected notifications whose Message parameter equals the given text,
        /// reading the list under a lock on it.
        /// </summary>
        private static int Count(Probe probe, string message)
        {
            lock (probe.Received)
                return probe.Received.Cast<NotificationActionMessage>().Count(m => (string)m.Parameters["Message"] == message);
        }

        /// <summary>
        /// Polls up to 100 times, 100 ms apart, until the count is reached. It then always waits
        /// one more second, so an extra run would already show when the caller asserts an exact
        /// count.
        /// </summary>
        private static void WaitFor(Probe probe, string message, int count)
        {
            for (int i = 0; i < 100 && Count(probe, message) < count; i++)
                Thread.Sleep(100);
            Thread.Sleep(1000); // a second run would show by now
        }

        [Fact]
        public void AStatusSetByAClientStartsAndStopsItsScenarioOnce()
        {
            // The scenario sends "Night", waits in a Delay state, then sends "Night done". The
            // delay is what leaves time for a status change to stop a run before its second
            // notification.
            string srml = "<Sequence id=\"wf-night\"><ManualSequence><Start id=\"s1\" target=\"n1\" type=\"State\"/>" +
                "<State id=\"n1\"><Notification><Param name=\"Message\" expr=\"Night\"/></Notification><Transition target=\"w1\" type=\"State\"/></State>" +
                "<State id=\"w1\"><Delay><Param name=\"Delay\" expr=\"40000000\"/></Delay><Transition target=\"n2\" type=\"State\"/></State>" +
                "<State id=\"n2\"><Notification><Param name=\"Message\" expr=\"Night done\"/></Notification><Transition target=\"f1\" type=\"Final\"/></State>" +
                "<Final id=\"f1\"/></ManualSequence></Sequence>";
            int id = DALAccessor.Instance.DataLayer.AddSequence("Night", "", "", true, true, srml, "", new List<int>(), SequenceMode.Manu, 0).ID;
            // Starting from AtHome makes setting Night below a real change of status.
            DALAccessor.Instance.DataLayer.SetCurrentHouseStatus((int)HouseStatusState.AtHome);
            var probe = new Probe(typeof(NotificationActionMessage));
            // The probe is attached before any status is set, so the first "Night" is not missed.
            Core.Instance.MessageGateway.Attach(probe);
            try
            {
                using (SocketClient client = new SocketClient("127.0.0.1", 4506))
                using (CommunicationManager ice = new CommunicationManager())
                {
                    IHouseStatusServiceContract configurator = client.CreateChannel<IHouseStatusServiceContract>("HomeServerConfiguration/configurateur");
                    // Both links are for the same scenario and differ only in the status and in
                    // the swapped 1 and 0 arguments.
                    configurator.AddHouseStatusSequence((int)HouseStatusState.Night, id, 1, 0, true);
                    configurator.AddHouseStatusSequence((int)HouseStatusState.AtHome, id, 0, 1, true);
                    // The same socket client also reaches the home server endpoint, used below to
                    // set the status without Ice.
                    IMonitoringServiceContract homeServer = client.CreateChannel<IMonitoringServiceContract>("HomeServer/urn:HomeServer");
                    ClientSession session = ice.CreateSession("127.0.0.1", ClientEnums.EventingMode.RealTime, false);

                    session.AutomationServant.SetHouseStatus(ClientEnums.HouseStatus.Night);
                    WaitFor(probe, "Night", 1);
                    // The exact count shows that setting the status once started the scenario
                    // once.
                    Assert.Equal(1, Count(probe, "Night"));

                    // Back home before the scenario ends: it is stopped.
                    homeServer.SetHouseStatus((int)HouseStatusState.AtHome);
                    // Five seconds must pass without "Night done", so the run was stopped before
                    // its delay ended.
                    Thread.Sleep(5000);
                    Assert.Equal(0, Count(probe, "Night done"));

                    homeServer.SetHouseStatus((int)HouseStatusState.Night);
                    WaitFor(probe, "Night", 2);
                    // Setting Night again starts the scenario a second time, and the exact count
                    // rules out a third run.
                    Assert.Equal(2, Count(probe, "Night"));
                }
            }
            finally
            {
                // The probe is detached before it is stopped, and the status is reset and the
                // scenario removed even when an assertion fails.
                Core.Instance.MessageGateway.Detach(probe);
                probe.Stop();
                DALAccessor.Instance.DataLayer.SetCurrentHouseStatus((int)HouseStatusState.AtHome);
                DALAccessor.Instance.DataLayer.RemoveSequence(id);
            }
        }
    }
}
