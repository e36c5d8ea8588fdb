using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Core;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Engine.HomeServer;
using HomeAutomation.Tests.Server;
using Xunit;

namespace HomeAutomation.Tests.Data
{
    /// <summary>
    /// Local backup and restore through the configurator's host, as a client does it: back up, change a group,
    /// restore, and the restart the server then makes by itself brings the group back.
    /// </summary>
    [Collection("Server")]
    public class BackupRestoreTests
    {
        /// <summary>
        /// Service path used for every channel these tests open.
        /// </summary>
        private const string Configurator = "HomeServerConfiguration/configurateur";

        public BackupRestoreTests(ServerFixture server)
        {
            // The home server fixes its metadata file's path (beside the database) when its type is first used; in this
            // test process another test's data layer, whose folder is gone, may have been current then.
            string metadata = (string)typeof(HomeServerDevice).GetField("m_currentMetadataFilePath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // CreateDirectory has no effect when the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(metadata));
        }

        private static GroupBO AddGroup(SocketClient client, string name)
        {
            // Returns the created group, whose ID is used later to look it up again after the
            // restore.
            return client.CreateChannel<IContainerServiceContract>(Configurator).AddGroup(name, 1, "icon", "", "").Group;
        }

        private static void Rename(SocketClient client, GroupBO group, string name)
        {
            // The name is changed on the local object and then saved with SetGroup; a successful
            // restore must bring back the earlier name.
            group.Name = name;
            Assert.Equal(ErrorCode.OK, client.CreateChannel<IContainerServiceContract>(Configurator).SetGroup(group).ErrorCode);
        }

        /// <summary>Waits for the restart the server makes (a new message gateway once started) and reads the group's name.</summary>
        private static string NameAfterRestart(MessageGateway before, int groupId)
        {
            // Polls every 100 ms for up to 1200 rounds, about 120 s; the server must be started
            // with a non-null gateway different from the captured one, so neither a stopped server
            // nor the old gateway ends the wait.
            for (int i = 0; i < 1200 && !(Core.Instance.IsStarted && Core.Instance.MessageGateway != null && Core.Instance.MessageGateway != before); i++)
            {
                Thread.Sleep(100);
            }
            // After a timeout this fails with "no restart" instead of reading the name from the
            // old server.
            Assert.True(Core.Instance.IsStarted && Core.Instance.MessageGateway != before, "no restart");
            // A new client is opened because the test's own client was disposed before the wait
            // began.
            using (SocketClient client = new SocketClient("127.0.0.1", 4506))
            {
                return client.CreateChannel<IContainerServiceContract>(Configurator).GetGroupByID(groupId).Group.Name;
            }
        }

        [Fact]
        public void RestoreThroughTheFirstContractUndoesAChange()
        {
            GroupBO group;
            // Captured before any change, so the restart that follows the restore can be told
            // apart from the state before it.
            MessageGateway before = Core.Instance.MessageGateway;
            using (SocketClient client = new SocketClient("127.0.0.1", 4506))
            {
                IDatabaseServiceContract database = client.CreateChannel<IDatabaseServiceContract>(Configurator);
                group = AddGroup(client, "Saved V1");
                var backup = new DatabaseArchiveDataContract { Label = "v1", Location = StoragePlace.Server,
                    Client = new DatabaseArchiveCoordDataContract(), Installer = new DatabaseArchiveCoordDataContract() };
                Assert.Equal(ErrorCode.OK, database.Backup(backup, false).ErrorCode);
                // FindLast picks the newest archive labelled "v1" when several carry that label;
                // its FileName is what Restore takes.
                string label = database.GetDatabaseArchives(false).ArchiveList.FindLast(a => a.Label == "v1").FileName;
                Rename(client, group, "Changed V1");

                // The restore names the archive by its file name with StoragePlace.File, although
                // the backup was made with StoragePlace.Server.
                Assert.Equal(ErrorCode.OK, database.Restore(StoragePlace.File, label).ErrorCode);
            }
            // The expected name is the one at backup time, so only a restore followed by a restart
            // makes this pass.
            Assert.Equal("Saved V1", NameAfterRestart(before, group.ID));
        }

        [Fact]
        public void RestoreThroughTheSecondContractUndoesAChange()
        {
            GroupBO group;
            MessageGateway before = Core.Instance.MessageGateway;
            using (SocketClient client = new SocketClient("127.0.0.1", 4506))
            {
                IDatabaseServiceContractV2 database = client.CreateChannel<IDatabaseServiceContractV2>(Configurator);
                group = AddGroup(client, "Saved V2");
                // The second contract works in sessions: each backup or restore runs inside a
                // session started here and committed with EndArchiveSession.
                Guid session = database.StartArchiveSession().ID;
                Content content = new Content { Label = "v2", Location = StoragePlace.Server, ArchiveMode = ArchiveContent.ConfigurationData };
                ArchiveDataContract backup = database.BackupV2(session, content);
                // BackupV2 is called again with the same session every 100 ms, up to 100 times,
                // until its Error is set; a null Error is treated as still running.
                for (int i = 0; i < 100 && backup.Error == null; i++)
                {
                    Thread.Sleep(100);
                    backup = database.BackupV2(session, content);
                }
                Assert.Equal(ErrorCode.OK, backup.Error.ErrorCode);
                Assert.Equal(ErrorCode.OK, database.EndArchiveSession(session, ArchiveSessionOperation.Commit).ErrorCode);
                // The Content entry itself, not just its file name, is later handed to
                // RestoreRemoteV2.
                Content saved = database.GetDatabaseArchivesV2(false).ArchivesContent.FindLast(c => c.Label == "v2");
                Rename(client, group, "Changed V2");

                // The restore needs a new session of its own, committed after RestoreRemoteV2.
                session = database.StartArchiveSession().ID;
                Assert.Equal(ErrorCode.OK, database.RestoreRemoteV2(session, saved).ErrorCode);
                Assert.Equal(ErrorCode.OK, database.EndArchiveSession(session, ArchiveSessionOperation.Commit).ErrorCode);
            }
            Assert.Equal("Saved V2", NameAfterRestart(before, group.ID));
        }

        [Fact]
        public void RestoreOfAnArchiveCutShortFailsAndKeepsTheData()
        {
            GroupBO group;
            MessageGateway before = Core.Instance.MessageGateway;
            using (SocketClient client = new SocketClient("127.0.0.1", 4506))
            {
                IDatabaseServiceContract database = client.CreateChannel<IDatabaseServiceContract>(Configurator);
                group = AddGroup(client, "Kept");
                var backup = new DatabaseArchiveDataContract { Label = "cut", Location = StoragePlace.Server,
                    Client = new DatabaseArchiveCoordDataContract(), Installer = new DatabaseArchiveCoordDataContract() };
                // Files already in the backup folder are noted, so the new archive is the one file
                // not in that list: earlier {A}, after {A, B} gives B.
                string folder = DALAccessor.Instance.DataLayer.DatabaseDirectoryBackup;
                string[] earlier = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
                Assert.Equal(ErrorCode.OK, database.Backup(backup, false).ErrorCode);
                // Array.Find returns the first file absent from the earlier list.
                string path = Array.Find(Directory.GetFiles(folder), f => Array.IndexOf(earlier, f) < 0);
                string label = Path.GetFileName(path);
                // A copy that stopped halfway: the header is whole, the database ends early.
                using (FileStream file = File.Open(path, FileMode.Open))
                    file.SetLength(file.Length / 2);

                // The restore runs on a task so that a hang fails the test after 60 s instead of
                // blocking it.
                var restore = System.Threading.Tasks.Task.Run(() => database.Restore(StoragePlace.File, label).ErrorCode);
                Assert.True(restore.Wait(60000), "the restore hangs");
                Assert.NotEqual(ErrorCode.OK, restore.Result);
                // The cut archive is deleted so it does not stay in the backup folder.
                File.Delete(path);
            }
            // The test still waits for a restart after the failed restore; the group was never
            // renamed, so "Kept" is both its saved and its current name.
            Assert.Equal("Kept", NameAfterRestart(before, group.ID));
        }

        [Fact]
        public void RestoreWithAnotherSessionIdIsRefusedAndKeepsTheData()
        {
            // No gateway is captured here: no restart is awaited, and the name is read over the
            // same connection.
            using (SocketClient client = new SocketClient("127.0.0.1", 4506))
            {
                IDatabaseServiceContractV2 database = client.CreateChannel<IDatabaseServiceContractV2>(Configurator);
                GroupBO group = AddGroup(client, "Saved stale");
                Guid session = database.StartArchiveSession().ID;
                Content content = new Content { Label = "stale", Location = StoragePlace.Server, ArchiveMode = ArchiveContent.ConfigurationData };
                ArchiveDataContract backup = database.BackupV2(session, content);
                for (int i = 0; i < 100 && backup.Error == null; i++)
                {
                    Thread.Sleep(100);
                    backup = database.BackupV2(session, content);
                }
                Assert.Equal(ErrorCode.OK, backup.Error.ErrorCode);
                Assert.Equal(ErrorCode.OK, database.EndArchiveSession(session, ArchiveSessionOperation.Commit).ErrorCode);
                Content saved = database.GetDatabaseArchivesV2(false).ArchivesContent.FindLast(c => c.Label == "stale");
                Rename(client, group, "Changed stale");

                session = database.StartArchiveSession().ID;
                // A new random Guid instead of the started session must be refused with
                // ERR_BADSESSION.
                Assert.Equal(ErrorCode.ERR_BADSESSION, database.RestoreRemoteV2(Guid.NewGuid(), saved).ErrorCode);
                // The started session is still committed, so it does not stay open.
                Assert.Equal(ErrorCode.OK, database.EndArchiveSession(session, ArchiveSessionOperation.Commit).ErrorCode);
                // The rename is still in place, showing that nothing was restored.
                Assert.Equal("Changed stale", client.CreateChannel<IContainerServiceContract>(Configurator).GetGroupByID(group.ID).Group.Name);
                // Path.GetFileName keeps only the name, whether FileName holds a full path or not,
                // before the archive is deleted from the backup folder.
                File.Delete(Path.Combine(DALAccessor.Instance.DataLayer.DatabaseDirectoryBackup, Path.GetFileName(saved.FileName)));
            }
        }
    }
}
