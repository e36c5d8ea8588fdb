/*
 * Starts an ICEManager in the test, opens a client session to it over loopback through
 * CommunicationManager, checks that it is connected and answers a ping, then closes it and checks
 * that it is gone. A second test opens a session with no manager started and expects an Ice
 * connection failure. Each test builds and tears down its own objects in a finally block.
 */
using System;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ICEHosts;
using Xunit;

namespace HomeAutomation.Tests.IceHosts
{
    /// <summary>
    /// 068's ICEManager on port 4505 serving 025's client over loopback, as a client application uses it.
    /// The fixed port 4505 is also used by IceDeviceJobTests, so both classes share one collection (never run at once).
    /// </summary>
    [Collection("KNX module")]
    public class IceManagerSessionTests
    {
        [Fact]
        public void ClientOpensPingsAndClosesASession()
        {
            // The manager is started before any client exists, because CreateSession below
            // connects immediately and would otherwise fail as in the second test.
            var iceManager = new ICEManager();
            iceManager.Start();
            var communicationManager = new CommunicationManager();
            try
            {
                ClientSession session = communicationManager.CreateSession("127.0.0.1", EventingMode.RealTime, false);

                Assert.Equal(ConnectionState.Connected, session.SessionState);
                var details = session.Ping();
                // A non-empty session id from Ping shows the round trip reached the server, not
                // just that the connection opened.
                Assert.False(string.IsNullOrEmpty(details.SessionId));

                bool closed = false;
                // The handler is attached before CloseSession, and the assert right after it
                // relies on SessionClosed being raised before CloseSession returns.
                session.SessionClosed += (s, e) => closed = true;
                communicationManager.CloseSession(session);
                Assert.True(closed);
                // After closing, the manager no longer returns a session for that host.
                Assert.Null(communicationManager.GetSession("127.0.0.1"));
            }
            finally
            {
                // The client is disposed before the manager stops, and both run even when an
                // assertion fails, so the port is free for the next test in the collection.
                communicationManager.Dispose();
                iceManager.Stop();
            }
        }

        [Fact]
        public void OpeningASessionWithoutServerFails()
        {
            var communicationManager = new CommunicationManager();
            try
            {
                // ThrowsAny also accepts exception types derived from ConnectFailedException, such
                // as a refused connection on loopback.
                Assert.ThrowsAny<global::Ice.ConnectFailedException>(
                    () => communicationManager.CreateSession("127.0.0.1", EventingMode.RealTime, false));
            }
            finally
            {
                communicationManager.Dispose();
            }
        }
    }
}
