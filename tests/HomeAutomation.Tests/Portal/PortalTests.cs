/*
 * Exercises the portal engine's publish, backup, archive and restore calls, the address resolver
 * and the VPN phone book entry against the shared server of PortalFixture, checking what that
 * server recorded after each call. Each engine test gets its own started engine from StartedEngine
 * and stops it at its end. Because the server's records are shared by every test, counts are taken
 * before a call so that only entries added by that call are checked. PortalActivationTests joins
 * the "Server" collection and drives the running core's engine and its configuration socket
 * instead of a new engine, then checks that the server saw no heartbeat, no certificate query and
 * no phone book entry.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALSqlCE;
using Braroren.Open.Server.Engine.PortalManagerEngine;
using Braroren.Open.Server.Portal.PortalAddressResolution;
using Braroren.Open.Server.Portal.PortalConnection;
using HomeAutomation.Tests.Server;
using Xunit;

namespace HomeAutomation.Tests.Portal
{
    /// <summary>
    /// The portal jobs through PortalManagerEngine, against the portal stand-in.
    /// </summary>
    public class PortalTests
    {
        /// <summary>
        /// Hands back an engine that is already running, so each caller owns it and must call Stop
        /// when done.
        /// </summary>
        private static PortalManagerEngine StartedEngine()
        {
            PortalManagerEngine engine = new PortalManagerEngine();
            engine.Start();
            return engine;
        }

        [Fact]
        public void PublishSendsTheConfigurationDocument()
        {
            var server = PortalFixture.Server;
            // The data layer is kept only to read the pending-publication flag back after the
            // publish.
            DALSqlCE dal = PortalFixture.NewDataLayer();
            PortalManagerEngine engine = StartedEngine();
            // The publication list is shared, so the count before the call indexes the document
            // this publish adds: with 2 earlier entries, Publications[2] is the new one.
            int before = server.Publications.Count;

            Assert.Equal(PublishState.Succeeded, engine.Publish(ElementTypeFlags.Devices | ElementTypeFlags.Cameras));
            Assert.Contains("<PortalData", server.Publications[before]);
            // A publish that succeeded must leave no publication marked pending.
            Assert.False(dal.WasLastPublicationPending());
            engine.Stop();
        }

        [Fact]
        public void PublishOfSomeSectionsLeavesTheOthersOut()
        {
            var server = PortalFixture.Server;
            PortalFixture.NewDataLayer();
            PortalManagerEngine engine = StartedEngine();
            int before = server.Publications.Count;

            Assert.Equal(PublishState.Succeeded, engine.Publish(ElementTypeFlags.Devices | ElementTypeFlags.Cameras));
            Assert.Contains("<Cameras", server.Publications[before]);
            // Only the Devices and Cameras flags were passed, so the sequence and group sections
            // must be absent from the document.
            Assert.DoesNotContain("<Sequences", server.Publications[before]);
            Assert.DoesNotContain("<Groups", server.Publications[before]);
            engine.Stop();
        }

        [Fact]
        public void BackupsAreListedAndANameIsTakenOnce()
        {
            var server = PortalFixture.Server;
            PortalManagerEngine engine = StartedEngine();
            // A fresh GUID keeps the label unused by earlier runs on the shared server.
            string label = "b-" + Guid.NewGuid().ToString("N");

            Assert.Equal(BackupState.Success, engine.BackupToPortal(label, "first", false, new MemoryStream(new byte[] { 1, 2, 3 })));
            // The same label is refused even with different content.
            Assert.Equal(BackupState.ArchiveAlreadyExists, engine.BackupToPortal(label, "again", false, new MemoryStream(new byte[] { 4 })));
            // A new label with an empty stream fails, which shows the failure comes from the empty
            // content and not from the name.
            Assert.Equal(BackupState.UnexplainedFailure, engine.BackupToPortal(label + "x", "empty", false, new MemoryStream()));

            // Single fails the test if the label is missing or listed more than once.
            var archive = engine.GetPortalArchives().Single(a => a.Label == label);
            Assert.Equal("first", archive.Comment);
            Assert.Equal(StoragePlace.Portal, archive.Location);
            Assert.True(engine.SetPortalArchiveComment(label, "second"));
            Assert.True(engine.SetPortalReferenceArchive(label));
            archive = engine.GetPortalArchives().Single(a => a.Label == label);
            Assert.Equal("second", archive.Comment);
            Assert.True(archive.IsReference);
            Assert.True(engine.DeletePortalArchive(label));
            Assert.DoesNotContain(engine.GetPortalArchives(), a => a.Label == label);
            engine.Stop();
        }

        [Fact]
        public void RestoreWritesTheArchivedDatabase()
        {
            var server = PortalFixture.Server;
            DALSqlCE dal = PortalFixture.NewDataLayer();
            PortalManagerEngine engine = StartedEngine();
            string file = Path.Combine(dal.DatabaseDirectory, dal.DatabaseName);
            byte[] database = File.ReadAllBytes(file);
            // The archive layout Restore reads: a 4-byte header size, the header, 4 more bytes, then the database.
            var archive = new MemoryStream();
            // With a header size of 3, the header is the three bytes 9, 9, 9, then come four zero
            // bytes, then the database bytes.
            archive.Write(BitConverter.GetBytes(3), 0, 4);
            archive.Write(new byte[] { 9, 9, 9, 0, 0, 0, 0 }, 0, 7);
            archive.Write(database, 0, database.Length);
            string label = "r-" + Guid.NewGuid().ToString("N");
            Assert.Equal(BackupState.Success, engine.BackupToPortal(label, "", true, archive));
            // Zeroing the file at the same length means the original bytes can only come back
            // through a successful restore.
            File.WriteAllBytes(file, new byte[database.Length]);

            Assert.True(engine.RestoreFromPortalArchive(label));
            // Only the first database.Length bytes are compared, so a longer file after the
            // restore still passes.
            Assert.Equal(database, File.ReadAllBytes(file).Take(database.Length).ToArray());
            // A label with no archive makes the restore return false.
            Assert.False(engine.RestoreFromPortalArchive("missing"));
            engine.Stop();
        }

        [Fact]
        public void TheAddressMapIsReadFromThePortalOverTls()
        {
            var server = PortalFixture.Server;
            // The portal address leads only to the TLS front; the map it serves names the stand-in.
            Assert.Equal(server.Address, AddressResolver.Instance.GetWebServiceAddress("ws.homeportal.example"));
        }

        [Fact]
        public void TheVpnEntryKeepsTheGatewayCertificateCheck()
        {
            var server = PortalFixture.Server;
            VPN vpn = new VPN("box", "secret");
            try
            {
                // The restricted line Connect dials first: it writes the phone book entry, then dials it.
                Assert.True(vpn.ConnectRestrictedMode());
                var entry = new RASAPI.RASENTRY();
                uint size = 0, bytes = 0;
                // The null phone book path selects the default phone book, where the restricted
                // connect wrote its entry.
                Assert.Equal(RasError.ERROR_SUCCESS, RASAPI.RasGetEntryProperties(null, "domovea portal", ref entry, ref size, IntPtr.Zero, ref bytes));
                // Masking the options with the disable flag yields zero only when that flag is
                // clear, which means the gateway certificate's name and EKU check stays on.
                Assert.Equal((RASAPI.RASEO2)0, entry.dwfOptions2 & RASAPI.RASEO2.RASEO2_DisableIKENameEkuCheck);
            }
            finally
            {
                // What the restricted line's hang-up removes: the entry and the prompt key the dial set.
                vpn.StopReconnectionThread();
                RASAPI.RasDeleteEntry(null, "domovea portal");
                // Passing false keeps DeleteSubKey from throwing when the key is absent.
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKey("System\\CurrentControlSet\\Control\\Network\\NewNetworkWindowOff", false);
            }
        }
    }

    /// <summary>
    /// Keep-alive and VPN as Core runs them: the box is not activated here (part 041), so both stop at the check.
    /// </summary>
    [Collection("Server")]
    public class PortalActivationTests
    {
        /// <summary>
        /// Taking the collection's ServerFixture ties this class to the running core's lifetime;
        /// the argument is not kept.
        /// </summary>
        public PortalActivationTests(ServerFixture server) { }

        [Fact]
        public void KeepAliveAndVpnStopAtTheActivationCheck()
        {
            var server = PortalFixture.Server;
            // Counts are taken first because these lists also hold entries from earlier tests.
            int beats = server.HeartBeats.Count, queries = server.CertificateStateQueries.Count;

            // The beat Core's portal engine runs on its timer, and the configurator's VPN switch (Core dials the line).
            ((PortalManagerEngine)Braroren.Open.Server.Core.Core.Instance.PortalManagerEngine).HeartBeat();
            // An OK error code only shows that the switch request was accepted, not that a line
            // was dialled.
            using (SocketClient client = new SocketClient("127.0.0.1", 4506))
                Assert.Equal(ErrorCode.OK, client.CreateChannel<IExtendedSystemServiceContract>("HomeServerConfiguration/configurateur").SetVpnConnectionState(true).ErrorCode);
            // The two-second pause gives the beat and the VPN request time to reach the server
            // before the counts are compared.
            Thread.Sleep(2000);

            Assert.Equal(beats, server.HeartBeats.Count);
            Assert.Equal(queries, server.CertificateStateQueries.Count);
            var entry = new RASAPI.RASENTRY();
            uint size = 0, bytes = 0;
            // This error shows that no entry was written, so the dial never got past the
            // activation check.
            Assert.Equal(RasError.ERROR_CANNOT_FIND_PHONEBOOK_ENTRY, RASAPI.RasGetEntryProperties(null, "domovea portal", ref entry, ref size, IntPtr.Zero, ref bytes));
        }
    }
}
