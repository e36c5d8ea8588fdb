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
            // Leave only sets house status 2, and Close only acts on urn:shutter2. Close's device
            // action therefore shows that the status change started it.
            const string leave = "<Sequence id=\"wf1\"><ManualSequence><Start id=\"s1\" target=\"h1\" type=\"State\"/>" +
                "<State id=\"h1\"><HouseStatusAction houseStatusId=\"2\"/><Transition target=\"f1\" type=\"Final\"/></State><Final id=\"f1\"/></ManualSequence></Sequence>";
            const string close = "<Sequence id=\"wf2\"><ManualSequence><Start id=\"s1\" target=\"a1\" type=\"State\"/>" +
                "<State id=\"a1\"><DeviceAction deviceID=\"urn:shutter2\" method=\"Close\"/><Transition target=\"f1\" type=\"Final\"/></State><Final id=\"f1\"/></ManualSequence></Sequence>";
            var stored = new List<int>();
            DALAccessor.Instance.DataLayer = EngineStore.Create(new Dictionary<string, Func<object[], object>>
            {
                { "GetSequences", a => new List<SequenceBO> {
                    new SequenceBO(1, "Leave", "", "", true, true, leave, "", new List<int>(), 0, SequenceMode.Manu),
                    new SequenceBO(2, "Close", "", "", true, true, close, "", new List<int>(), 0, SequenceMode.Manu) } },
                { "GetCurrentHouseStatus", a => new HouseStatusBO(HouseStatusState.AtHome) },
                { "SetCurrentHouseStatus", a => { lock (stored) stored.Add((int)a[0]); return null; } },
                { "GetHouseStatusSequencesByID", a => (int)a[0] == 2
                    ? new List<HouseStatusSequenceBO> { new HouseStatusSequenceBO(2, 2, 1, 0, true) } : new List<HouseStatusSequenceBO>() },
            });
            // History calls get the store's default answers as well.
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
                // Starting Leave must store status 2, which in turn starts Close.
                engine.ChangeSequenceStatus(1, SequenceStatus.SEQUENCE_START);
                // Up to 5 s for Close's device action.
                for (int i = 0; i < 50 && probe.Received.Count == 0; i++)
                    Thread.Sleep(100);

                // Exactly one status write, and its value is 2.
                Assert.Equal(new[] { 2 }, stored);
                lock (probe.Received)
                    Assert.Equal("urn:shutter2", ((DeviceActionMessage)probe.Received.Single()).DeviceId);
            }
            finally
            {
                engine.Stop();
                probe.Stop();
                gateway.Stop();
            }
        }
    }
}
