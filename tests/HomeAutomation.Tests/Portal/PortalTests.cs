using System;
using System.IO;
using System.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALActivationParametersAccessor;
using Braroren.Open.Server.DAL.DALSqlCE;
using Braroren.Open.Server.Engine.PortalManagerEngine;
using Braroren.Open.Server.Portal.KeepAlive;
using Braroren.Open.Server.Portal.PortalConnection;
using Xunit;

namespace HomeAutomation.Tests.Portal
{
    /// <summary>
    /// The portal jobs through PortalManagerEngine and the VPN class, against the portal stand-in.
    /// </summary>
    public class PortalTests
    {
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
            DALSqlCE dal = PortalFixture.NewDataLayer();
            PortalManagerEngine engine = StartedEngine();
            int before = server.Publications.Count;

            Assert.Equal(PublishState.Succeeded, engine.Publish(ElementTypeFlags.Devices | ElementTypeFlags.Cameras));
            Assert.Contains("<PortalData", server.Publications[before]);
            Assert.False(dal.WasLastPublicationPending());
            engine.Stop();
        }

        [Fact]
        public void BackupsAreListedAndANameIsTakenOnce()
        {
            var server = PortalFixture.Server;
            PortalManagerEngine engine = StartedEngine();
            string label = "b-" + Guid.NewGuid().ToString("N");

            Assert.Equal(BackupState.Success, engine.BackupToPortal(label, "first", false, new MemoryStream(new byte[] { 1, 2, 3 })));
            Assert.Equal(BackupState.ArchiveAlreadyExists, engine.BackupToPortal(label, "again", false, new MemoryStream(new byte[] { 4 })));
            Assert.Equal(BackupState.UnexplainedFailure, engine.BackupToPortal(label + "x", "empty", false, new MemoryStream()));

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
            archive.Write(BitConverter.GetBytes(3), 0, 4);
            archive.Write(new byte[] { 9, 9, 9, 0, 0, 0, 0 }, 0, 7);
            archive.Write(database, 0, database.Length);
            string label = "r-" + Guid.NewGuid().ToString("N");
            Assert.Equal(BackupState.Success, engine.BackupToPortal(label, "", true, archive));
            File.WriteAllBytes(file, new byte[database.Length]);

            Assert.True(engine.RestoreFromPortalArchive(label));
            Assert.Equal(database, File.ReadAllBytes(file).Take(database.Length).ToArray());
            Assert.False(engine.RestoreFromPortalArchive("missing"));
            engine.Stop();
        }

        [Fact]
        public void KeepAliveRunsOnlyAsFarAsTheActivationCheckLets()
        {
            var server = PortalFixture.Server;
            PortalFixture.NewDataLayer();
            DALAccessor.Instance.ActivationParametersAccessor = new DALActivationParametersAccessor();
            PortalManagerEngine engine = StartedEngine();
            int before = server.HeartBeats.Count;
            bool failure = false;
            engine.KeepAliveFailure += () => failure = true;

            // No activation parameters can be read here: the beat stops before the portal.
            engine.HeartBeat();
            Assert.Equal(before, server.HeartBeats.Count);
            Assert.False(failure);
            engine.Stop();

            // The heartbeat itself, as the engine sends it once activated.
            Assert.True(new KeepAliveManager().HeartBeat("SN-1", "1.0"));
            Assert.Contains("SN-1 1.0", server.HeartBeats);
        }

        [Fact]
        public void ConnectAsksThePortalForTheCertificateState()
        {
            var server = PortalFixture.Server;
            var vpn = new VPN("SN-VPN", "secret");
            vpn.StopReconnectionThread();

            vpn.Connect();
            Assert.Contains("SN-VPN", server.CertificateStateQueries);
        }
    }
}
