/*
 * Exercises the SQL CE data layer on a real database file. Each test gets a fresh temporary root
 * whose Data folder holds copies of the shipped database scripts, and opening DALSqlCE there
 * creates the database. The tests cover creating and reopening the database, and adding, reading,
 * changing and removing devices, groups, profiles, extensions, sequence data, journal items and
 * resources. They also check change events and duplicate urns, bulk link inserts, group moves, and
 * a backup archive restored by the Core at start. Dispose closes the connection of whichever DAL
 * m_Dal holds and deletes the root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using Braroren.Open.Server.Core;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALSqlCE;
using Xunit;

namespace HomeAutomation.Tests.Data.Sql
{
    /// <summary>
    /// The real DAL on a database built from the shipped scripts in a temporary server folder.
    /// Runs with MONO_IOMAP=all, as the server does (the DAL joins paths with backslashes).
    /// </summary>
    public class SqlCeDalTests : IDisposable
    {
        /// <summary>
        /// A unique folder per instance, and xUnit builds one instance per test.
        /// </summary>
        private readonly string m_Root = Path.Combine(Path.GetTempPath(), "sqlce-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Replaced when a test reopens the database; Dispose closes whichever one is current.
        /// </summary>
        private DALSqlCE m_Dal;

        public SqlCeDalTests()
        {
            Directory.CreateDirectory(Path.Combine(m_Root, "Data"));
            // Only the DatabaseScripts.* files and DatabaseCreationScripts.xml are copied from the
            // test output's Data folder; no database file is copied, so the first Open has to
            // create it.
            foreach (string script in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), "DatabaseScripts.*")
                .Concat(Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), "DatabaseCreationScripts.xml")))
            {
                File.Copy(script, Path.Combine(m_Root, "Data", Path.GetFileName(script)));
            }
            // Opening in the constructor means each test starts with the database already created.
            m_Dal = Open();
        }

        private Dictionary<string, string> Parameters
        {
            // A new dictionary on each read, pointing at DataBase.sdf under the root's Data folder
            // with a fixed password.
            get { return new Dictionary<string, string> { { "DataSource", m_Root + "\\Data\\DataBase.sdf" }, { "Password", "pw" } }; }
        }

        private DALSqlCE Open()
        {
            // The root is the server folder under which the DAL finds Data, and Configure with
            // these parameters opens the database, creating it on first use.
            var dal = new DALSqlCE(m_Root);
            dal.Configure(Parameters);
            return dal;
        }

        public void Dispose()
        {
            // The connection is closed before the folder is deleted, so the database file isn't
            // held open.
            m_Dal.CloseConnection();
            Directory.Delete(m_Root, true);
        }

        [Fact]
        public void FirstStartCreatesTheDatabaseAndTheNextStartKeepsIt()
        {
            Assert.True(File.Exists(Path.Combine(m_Root, "Data", "DataBase.sdf")));
            // The version the shipped scripts create.
            Assert.Equal("3.3.0.0", m_Dal.GetExDServer().DataBaseVersion);
            m_Dal.AddGroup("Kept", 1, "L0_A_A_0001", "", "");
            // Closing and reopening on the same root checks that a second start keeps the data
            // rather than recreating it.
            m_Dal.CloseConnection();

            m_Dal = Open();
            // The reopened DAL reports the same version and still holds the group added before
            // closing.
            Assert.Equal(new Version("3.3.0.0"), m_Dal.DataBaseCurrentVersion);
            Assert.Single(m_Dal.GetGroups(), g => g.Name == "Kept");
        }

        [Fact]
        public void DeviceGroupAndProfileAreAddedReadChangedAndDeleted()
        {
            // Groups in these tests hang under parent ID 1.
            GroupBO group = m_Dal.AddGroup("Living room", 1, "L0_A_A_0001", "", "ground floor");
            // Linked to the new group through the group id list.
            DeviceBO device = m_Dal.AddDevice("Lamp", "L0_B_A_000_2", "urn:lamp", new XmlDocument(), "Light", new List<int> { group.ID }, "Switch", FieldBusType.Knx, "ceiling", 0);

            // SQL CE compares text without case.
            Assert.Equal(device.ID, m_Dal.GetDeviceByUrn("URN:LAMP").ID);
            Assert.Equal(new[] { device.ID }, m_Dal.GetGroupDevices(group.ID).Select(d => d.ID));

            device.Name = "Ceiling lamp";
            // Set writes the edited objects back, and the reads below fetch fresh copies by ID.
            m_Dal.SetDevice(device);
            group.Name = "Lounge";
            m_Dal.SetGroup(group);
            Assert.Equal("Ceiling lamp", m_Dal.GetDeviceByID(device.ID).Name);
            Assert.Equal("Lounge", m_Dal.GetGroupByID(group.ID).Name);

            ProfileBOV9 profile = m_Dal.AddProfile("Family");
            profile.Description = "everyone";
            m_Dal.SetProfile(profile);
            // All profiles without extensions are listed, and the one with this ID is picked.
            Assert.Equal("everyone", m_Dal.GetProfiles(ProfileSelectionMode.All, null, ProfileExtensionTypes.None, false, false).Single(p => p.ID == profile.ID).Description);

            m_Dal.RemoveDevice(device.ID);
            m_Dal.RemoveGroup(group.ID);
            // A profile is removed together with its favorite ID.
            m_Dal.RemoveProfile(profile.ID, profile.FavoriteID);
            // After removal, a lookup by ID gives null and the lists no longer hold the items.
            Assert.Null(m_Dal.GetDeviceByID(device.ID));
            Assert.DoesNotContain(m_Dal.GetGroups(), g => g.ID == group.ID);
            Assert.DoesNotContain(m_Dal.GetProfiles(ProfileSelectionMode.All, null, ProfileExtensionTypes.None, false, false), p => p.ID == profile.ID);
        }

        [Fact]
        public void ChangesAreAnnouncedAndADuplicateUrnIsRefused()
        {
            var announced = new List<Tuple<ChangeActionEvent, string>>();
            // The handlers record each event's action and the device's urn or the group's name in
            // the order raised.
            m_Dal.DeviceChanged += (action, device) => announced.Add(Tuple.Create(action, device.Urn));
            m_Dal.GroupChanged += (action, group) => announced.Add(Tuple.Create(action, group.Name));

            GroupBO group = m_Dal.AddGroup("Hall", 1, "L0_A_A_0001", "", "");
            m_Dal.AddDevice("Lamp", "L0_B_A_000_2", "urn:lamp", new XmlDocument(), "Light", new List<int> { group.ID }, "Switch", FieldBusType.Knx, "", 0);

            // Adding the group and then the device raises exactly two Add events, group first.
            Assert.Equal(new[] { Tuple.Create(ChangeActionEvent.Add, "Hall"), Tuple.Create(ChangeActionEvent.Add, "urn:lamp") }, announced);
            // The urn differs only in case and still counts as a duplicate.
            Assert.Throws<Braroren.Open.Server.DAL.DALExceptions.DALExceptionDuplicateValue>(() =>
                m_Dal.AddDevice("Other", "L0_B_A_000_2", "URN:LAMP", new XmlDocument(), "Light", new List<int>(), "Switch", FieldBusType.Knx, "", 0));
        }

        [Fact]
        public void ItemsAddedInBulkToAGroupAndAFavoriteLandInTheirLinkTables()
        {
            GroupBO group = m_Dal.AddGroup("Kitchen", 1, "L0_A_A_0001", "", "");
            // Twenty devices with no group, so every link comes from the bulk calls below.
            List<DeviceBO> devices = Enumerable.Range(0, 20).Select(i =>
                m_Dal.AddDevice("Lamp" + i, "L0_B_A_000_2", "urn:lamp" + i, new XmlDocument(), "Light", new List<int>(), "Switch", FieldBusType.Knx, "", 0)).ToList();

            // Both go through updatable result sets that set the link columns by position.
            m_Dal.AddItemsToGroup(group.ID, new Dictionary<ObjectType, List<int>> { { ObjectType.Device, devices.Select(d => d.ID).ToList() } });
            FavoriteBO favorite = m_Dal.CreateFavorite("Evening");
            // The favorite links devices by urn, while the group links them by id.
            m_Dal.AddItemsToFavorite(favorite.ID, new Dictionary<ObjectType, List<string>> { { ObjectType.Device, devices.Select(d => d.Urn).ToList() } });

            // Both sides are sorted, so only the set of linked items is compared.
            Assert.Equal(devices.Select(d => d.ID).OrderBy(id => id), m_Dal.GetGroupDevices(group.ID).Select(d => d.ID).OrderBy(id => id));
            Assert.Equal(devices.Select(d => d.Urn).OrderBy(u => u), m_Dal.GetFavoritesByID(favorite.ID).FavoriteItems[ObjectType.Device].OrderBy(u => u));
        }

        [Fact]
        public void AGroupCannotMoveUnderItsOwnChildNorPushItsSubtreePastFourLevels()
        {
            // The tree: A and X under group 1, B under A, Y under X and Z under Y.
            GroupBO a = m_Dal.AddGroup("A", 1, "L0_A_A_0001", "", "");
            GroupBO b = m_Dal.AddGroup("B", a.ID, "L0_A_A_0001", "", "");
            GroupBO x = m_Dal.AddGroup("X", 1, "L0_A_A_0001", "", "");
            GroupBO y = m_Dal.AddGroup("Y", x.ID, "L0_A_A_0001", "", "");
            m_Dal.AddGroup("Z", y.ID, "L0_A_A_0001", "", "");

            // Moving A under its own child B is refused.
            Assert.Throws<Braroren.Open.Server.DAL.DALExceptions.DALExceptionInvalidParameter>(() => m_Dal.SetGroup(new GroupBO(a.ID, "A", b.ID, "L0_A_A_0001", "", "")));
            // X, Y and Z under B (level 2) would put Z on level 5.
            Assert.Throws<Braroren.Open.Server.DAL.DALExceptions.DALExceptionInvalidParameter>(() => m_Dal.SetGroup(new GroupBO(x.ID, "X", b.ID, "L0_A_A_0001", "", "")));
            // Moving Y with Z under A is accepted: Y lands on level 2 and Z on level 3.
            m_Dal.SetGroup(new GroupBO(y.ID, "Y", a.ID, "L0_A_A_0001", "", ""));
            // Parents after the moves: A and X stay under 1, B under A, and Y now under A.
            Assert.Equal(new[] { 1, a.ID, 1, a.ID }, new[] { m_Dal.GetGroupByID(a.ID).ParentID, m_Dal.GetGroupByID(b.ID).ParentID, m_Dal.GetGroupByID(x.ID).ParentID, m_Dal.GetGroupByID(y.ID).ParentID });
        }

        [Fact]
        public void ProfileExtensionsWithoutConfigurationAreListed()
        {
            ProfileBOV9 profile = m_Dal.AddProfile("Family");
            // One extension with a null configuration and one with a document.
            int empty = m_Dal.CreateExtension(profile.ID, ProfileExtensionTypes.ClientPC, null).ID;
            int filled = m_Dal.CreateExtension(profile.ID, ProfileExtensionTypes.Domotouch8, "<Configuration />").ID;

            // Sorted by ID, the extension without configuration is listed first with null rather
            // than being skipped.
            Assert.Equal(new[] { null, "<Configuration />" }, m_Dal.GetProfileExtensions().Where(e => e.ID == empty || e.ID == filled).OrderBy(e => e.ID).Select(e => e.Configuration));
        }

        [Fact]
        public void AVariableLinkedToASequenceIsReadBackWithItEvenWithoutAName()
        {
            // A sequence with no group links; only its Id is kept.
            int sequence = m_Dal.AddSequence("Evening", "", "", true, true, "", "", new List<int>(), SequenceMode.Manu, 0).ID;
            // The variable is created with a null name.
            SequenceDataBO data = m_Dal.AddSequenceData(-1, null, false, "0", "0", "Int32", -1, 0);
            // The link to the sequence is made separately, after both rows exist.
            m_Dal.AddSequenceDataGlobalRelation(sequence, data.Id);

            SequenceDataBO read = Assert.Single(m_Dal.GetSequenceDataBOBySequenceId(sequence));
            // The variable read back keeps its Id, a null name and the one sequence it is linked
            // to.
            Assert.Equal(new object[] { data.Id, null, sequence }, new object[] { read.Id, read.Name, read.SequenceIds.Single() });
            // The unfiltered list also carries the null name.
            Assert.Null(m_Dal.GetSequenceDataBO().Single(d => d.Id == data.Id).Name);
        }

        [Fact]
        public void JournalItemsAreStoredReadAndRemoved()
        {
            // One journal item with default enum values; the ID it gets on storage is read back
            // and used for removal.
            m_Dal.AddJournalItem(new List<MessageItemBO>
            {
                new MessageItemBO(0, new DateTime(2026, 1, 2, 3, 4, 5), default(JournalItemType), "urn:lamp", default(JournalCategory), default(Severity), "", default(JournalTypeID), "on", default(AlertState))
            });

            MessageItemBO item = Assert.Single(m_Dal.GetJournalItems());
            Assert.Equal("urn:lamp", item.MessageSource);
            // The date is compared to the second, so storage keeps it exactly.
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), item.MessageDate);

            m_Dal.RemoveJournalItem(item.MessageID);
            Assert.Empty(m_Dal.GetJournalItems());
        }

        [Fact]
        public void RemovingAnUnknownResourceReturnsNull()
        {
            ResourceBO icon = m_Dal.AddResource(5, ResourceType.Icon, "lamp.png");

            // An ID one past the stored resource's is taken as unknown and gives null, while the
            // real ID returns the removed resource.
            Assert.Null(m_Dal.RemoveResource(icon.ID + 1));
            Assert.Equal(icon.ID, m_Dal.RemoveResource(icon.ID).ID);
        }

        [Fact]
        public void BackupToAnArchiveAndRestoreItThroughTheCoreAtStart()
        {
            // The test's database is installed as the DALAccessor data layer before the archive is
            // built.
            Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer = m_Dal;
            m_Dal.AddGroup("Saved", 1, "L0_A_A_0001", "", "");
            m_Dal.AddJournalItem(new List<MessageItemBO>
            {
                new MessageItemBO(0, DateTime.Now, default(JournalItemType), "src", default(JournalCategory), default(Severity), "", default(JournalTypeID), "x", default(AlertState))
            });

            // The server's own folder (the test output, which holds the Data scripts) takes the archive.
            Core core = Core.Instance;
            // The Core's restore check looks in Data/Restore under its own directory.
            string restoreFolder = Path.Combine(core.HomeAutomationServerDirectory, "Data", "Restore");
            Directory.CreateDirectory(restoreFolder);
            // Both configuration data and the journal go into the archive, matching the two checks
            // after restore.
            var content = new Content { ArchiveMode = ArchiveContent.ConfigurationData | ArchiveContent.Journal };
            // The archive is built from the temporary root and copied into the restore folder
            // under the file name the check looks for.
            using (Stream archive = new ArchiveBuilder().CreateArchive(content, m_Root))
            using (FileStream file = File.Create(Path.Combine(restoreFolder, "domovea.ddb")))
            {
                archive.CopyTo(file);
            }

            string database = Path.Combine(core.HomeAutomationServerDirectory, "Data", "DataBase.sdf");
            try
            {
                // Runs the restore as at start; afterwards the restore folder is gone and a fresh
                // DAL on the Core's folder must see the saved group and journal item.
                core.CheckForRestoreDatabase();

                Assert.False(Directory.Exists(restoreFolder));
                var restored = new DALSqlCE(core.HomeAutomationServerDirectory);
                // Opened with the Core's own database parameters.
                restored.Configure(core.DatabaseParameters);
                Assert.Single(restored.GetGroups(), g => g.Name == "Saved");
                Assert.Single(restored.GetJournalItems(), j => j.MessageSource == "src");
                restored.CloseConnection();
            }
            finally
            {
                // The restored database and the Backup folder found in the Core's folder
                // afterwards are removed, so later runs start without them.
                File.Delete(database);
                Directory.Delete(Path.Combine(core.HomeAutomationServerDirectory, "Data", "Backup"), true);
            }
        }
    }
}
