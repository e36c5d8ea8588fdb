using System;
using System.Collections.Generic;
using System.Threading;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Xunit;

namespace HomeAutomation.Tests.Ice
{
    /// <summary>
    /// Real calls over loopback TCP through the slice2cs code of 084 and the Ice runtime of stubs/Ice.
    /// </summary>
    public class IceLoopbackTests : IDisposable
    {
        /// <summary>A tiny servant: answers the versions and, on GetHouseConfiguration, pushes an event back to the caller.</summary>
        private sealed class DataAccess : DataAccessServantDisp_
        {
            public override HouseConfigurationVersionsResult GetHouseConfigurationVersions(global::Ice.Current current__)
            {
                var result = new ResultContainer(0, new List<ResultContent> { new ResultContent(0, "src", 1, "inner") });
                return new HouseConfigurationVersionsResult(
                    new HouseConfigurationVersions("h1", "g2", "d3", "c4", "s5", "ss6", "hs7", "t8"), result);
            }

            public override HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest, global::Ice.Current current__)
            {
                var callback = SessionCallbackPrxHelper.uncheckedCast(
                    current__.con.createProxy(new global::Ice.Identity("SessionProxyCallback", "")).ice_oneway());
                callback.begin_ServerEventRaised(new List<ServerEvent> { new ServerEvent("Pushed", new Dictionary<string, string> { { "k", "v" } }) });
                return null;
            }
        }

        private readonly global::Ice.Communicator m_Server;
        private readonly global::Ice.Communicator m_Client;
        private readonly string m_Endpoint;

        public IceLoopbackTests()
        {
            m_Server = global::Ice.Util.initialize();
            var adapter = m_Server.createObjectAdapterWithEndpoints("Test", "tcp -h 127.0.0.1 -p 0");
            adapter.add(new DataAccess(), m_Server.stringToIdentity("DataAccessServant"));
            adapter.activate();
            m_Endpoint = adapter.getPublishedEndpoints()[0].toString();
            var initData = new global::Ice.InitializationData { properties = global::Ice.Util.createProperties() };
            initData.properties.setProperty("Ice.Override.Timeout", "3000");
            m_Client = global::Ice.Util.initialize(initData);
        }

        public void Dispose()
        {
            m_Client.destroy();
            m_Server.destroy();
        }

        [Fact]
        public void TwowayCallReturnsTheClassGraph()
        {
            var prx = DataAccessServantPrxHelper.checkedCast(m_Client.stringToProxy("DataAccessServant:" + m_Endpoint));

            HouseConfigurationVersionsResult result = prx.GetHouseConfigurationVersions();

            Assert.Equal("t8", result.ConfigurationVersions.TariffsVersion);
            Assert.Equal("inner", result.RequestResult.ResultSet[0].InnerSource);
        }

        [Fact]
        public void ProxyMarshaledInsideAResultStillReachesTheServant()
        {
            var sent = new GetServantProxyResult("DataAccess", m_Client.stringToProxy("DataAccessServant:" + m_Endpoint), new ResultContainer(0, null));
            var outS = global::Ice.Util.createOutputStream(m_Client);
            GetServantProxyResultHelper.write(outS, sent);
            outS.writePendingObjects();
            var inS = global::Ice.Util.createInputStream(m_Client, outS.finished());
            var helper = new GetServantProxyResultHelper(inS);
            helper.read();
            inS.readPendingObjects();

            var prx = DataAccessServantPrxHelper.checkedCast(helper.value.Proxy);

            Assert.Equal("h1", prx.GetHouseConfigurationVersions().ConfigurationVersions.HouseConfigurationVersion);
        }

        [Fact]
        public void CheckedCastOfAnotherTypeGivesNull()
        {
            Assert.Null(SessionPrxHelper.checkedCast(m_Client.stringToProxy("DataAccessServant:" + m_Endpoint)));
        }

        [Fact]
        public void ServerPushesOnewayEventOverTheClientConnection()
        {
            var adapter = m_Client.createObjectAdapter("");
            var callback = new Braroren.Open.Common.CommunicationLayer.Clients.Callback.SessionCallback();
            var received = new ManualResetEvent(false);
            List<ServerEvent> events = null;
            callback.ServerEventsRaised += (s, e) => { events = e.ServerEvents; received.Set(); };
            adapter.add(callback, new global::Ice.Identity("SessionProxyCallback", ""));
            adapter.activate();
            var prx = DataAccessServantPrxHelper.uncheckedCast(m_Client.stringToProxy("DataAccessServant:" + m_Endpoint));
            prx.ice_getConnection().setAdapter(adapter);

            prx.GetHouseConfiguration(new GetHouseConfigurationRequest());

            Assert.True(received.WaitOne(5000));
            Assert.Equal("v", events[0].EventData["k"]);
        }

        [Fact]
        public void UnknownIdentityClosedPortAndSilentPeerRaiseIceErrors()
        {
            var missing = DataAccessServantPrxHelper.uncheckedCast(m_Client.stringToProxy("Nobody:" + m_Endpoint));
            Assert.Throws<global::Ice.ObjectNotExistException>(() => missing.GetHouseConfigurationVersions());

            var closed = m_Client.stringToProxy("DataAccessServant:" + m_Endpoint.Substring(0, m_Endpoint.LastIndexOf(' ')) + " 1");
            Assert.Throws<global::Ice.ConnectionRefusedException>(() => closed.ice_ping());

            var silent = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                var port = ((System.Net.IPEndPoint)silent.LocalEndpoint).Port;
                var mute = m_Client.stringToProxy("DataAccessServant:tcp -h 127.0.0.1 -p " + port);
                Assert.Throws<global::Ice.TimeoutException>(() => mute.ice_ping());
            }
            finally
            {
                silent.Stop();
            }
        }
    }
}
