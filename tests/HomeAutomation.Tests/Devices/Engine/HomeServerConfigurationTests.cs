/*
 * Runs HomeServerDevice's configuration calls against a real SQL CE data layer, on a fresh
 * database for each test. The constructor copies the shipped database scripts into a unique temp
 * folder, configures DALSqlCE there and makes it the global data layer. Dispose closes the
 * connection and deletes the folder. The "KNX module" collection keeps these tests from running
 * alongside others that replace the global data layer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALSqlCE;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.HomeServer;
using Xunit;

namespace HomeAutomation.Tests.Devices.Engine
{
    /// <summary>
    /// HomeServerDevice's configuration services over the real DAL, on a database built from the shipped scripts
    /// (runs with MONO_IOMAP=all, as the server does).
    /// </summary>
    [Collection("KNX module")]
    public class HomeServerConfigurationTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance gives each test its own database folder.
        /// </summary>
        private readonly string m_Root = Path.Combine(Path.GetTempPath(), "homeserver-" + Guid.NewGuid().ToString("N"));
        private readonly DALSqlCE m_Dal;
        private readonly HomeServerDevice m_HomeServer;

        public HomeServerConfigurationTests()
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            Directory.CreateDirectory(Path.Combine(m_Root, "Data"));
            // Only the DatabaseScripts.* files and DatabaseCreationScripts.xml are copied; the
            // database file itself is created under Data by the data layer.
            foreach (string script in Directory.GetFiles(data, "DatabaseScripts.*").Concat(Directory.GetFiles(data, "DatabaseCreationScripts.xml")))
                File.Copy(script, Path.Combine(m_Root, "Data", Path.GetFileName(script)));
            m_Dal = new DALSqlCE(m_Root);
            m_Dal.Configure(new Dictionary<string, string> { { "DataSource", m_Root + "\\Data\\DataBase.sdf" }, { "Password", "pw" } });
            DALAccessor.Instance.DataLayer = m_Dal;
            m_HomeServer = new HomeServerDevice("urn:homeserver", "Home", new TestCore());
        }

        public void Dispose()
        {
            // The connection is closed before the folder holding the database is deleted.
            m_Dal.CloseConnection();
            Directory.Delete(m_Root, true);
        }

        [Fact]
        public void GroupsAndProfilesAreWrittenAndReadThroughTheDataLayer()
        {
            m_HomeServer.CreateContainer("Kitchen", "L0_A_A_0001", "", ContainerType.Group);
            // Reads straight from the data layer, so the group is shown to be stored and not only
            // held in memory.
            Assert.Contains(m_Dal.GetGroups(), g => g.Name == "Kitchen");

            ProfileData created = m_HomeServer.CreateProfile("Family");
            // Read with the sort and cameras columns, as the clients read profiles.
            Assert.Contains(m_HomeServer.GetProfiles().Profiles, p => p.ID == created.Profile.ID && p.Name == "Family");
        }

        [Fact]
        public void ADeviceChangeReachesContentListenersAsADevice()
        {
            var changes = new List<ServerContentChangeData>();
            m_HomeServer.ServerContentChange += changes.Add;
            // The device is added through the data layer directly, not through the home server.
            // Single then requires exactly one change event for its URN, and that event must be
            // typed as a device.
            m_Dal.AddDevice("Lamp", "", "urn:content-lamp", new System.Xml.XmlDocument(), "Light", new List<int>(), "Switch", FieldBusType.Knx, "", 0);
            Assert.Equal(ObjectType.Device, changes.Single(c => c.ChangeValue == "urn:content-lamp").ChangeObjectType);
        }
    }
}
