/*
 * Exercises a client session against the running server from the shared fixture, one scenario per
 * test. Each test seeds rows directly through DALAccessor's data layer, then reads or changes them
 * through the session's servants: server info, house status and sequences, time programs, history
 * properties, icon resources, and profiles with favorites. xUnit builds a new instance for each
 * test, so every test opens its own session in the constructor and closes it in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using HomeAutomation.Tests.Server;
using Xunit;
using ClientEnums = Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace HomeAutomation.Tests.IceHosts
{
    /// <summary>
    /// 025's client as an application uses it, against the servants Core hosts on 4505 (068 over the engines).
    /// </summary>
    [Collection("Server")]
    public class IceServerJobTests : IDisposable
    {
        /// <summary>
        /// One client manager per test instance; disposing it in Dispose ends the session opened in
        /// the constructor.
        /// </summary>
        private readonly CommunicationManager m_Client = new CommunicationManager();
        private readonly ClientSession m_Session;

        /// <summary>
        /// The fixture parameter is unused here, but asking for it makes xUnit start the shared
        /// server before CreateSession connects to it.
        /// </summary>
        public IceServerJobTests(ServerFixture server)
        {
            m_Session = m_Client.CreateSession("127.0.0.1", ClientEnums.EventingMode.RealTime, false);
        }

        public void Dispose()
        {
            m_Client.Dispose();
        }

        [Fact]
        public void ClientGetsTheStartTimeOfTheRunningServer()
        {
            ServerInfoDataV5 info = m_Session.ServerServant.GetServerInfo();

            // Only the first 19 characters of LastStartTime are parsed, culture-invariantly, so
            // anything after them is ignored. The server must have started within the last hour,
            // and the raw string is shown if the check fails.
            Assert.True(DateTime.Now - DateTime.Parse(info.LastStartTime.Substring(0, 19), System.Globalization.CultureInfo.InvariantCulture) < TimeSpan.FromHours(1), info.LastStartTime);
        }

        [Fact]
        public void ClientSetsTheHouseStatusAndRunsAScenarioThatChangesIt()
        {
            // The sequence has a single state between start and final, whose only step is a house
            // status action with houseStatusId 2.
            const string leave = "<Sequence id=\"wf1\"><ManualSequence><Start id=\"s1\" target=\"h1\" type=\"State\"/>" +
                "<State id=\"h1\"><HouseStatusAction houseStatusId=\"2\"/><Transition target=\"f1\" type=\"Final\"/></State><Final id=\"f1\"/></ManualSequence></Sequence>";
            // The sequence is stored directly in the data layer, and its returned ID is what the
            // execute action below refers to.
            int id = DALAccessor.Instance.DataLayer.AddSequence("Leave", "", "", true, true, leave, "", new List<int> { 1 }, SequenceMode.Manu, 0).ID;

            // Setting Night first gives a known starting status, so the later change can only come
            // from the scenario.
            m_Session.AutomationServant.SetHouseStatus(ClientEnums.HouseStatus.Night);
            Assert.Equal(ClientEnums.HouseStatus.Night, m_Session.AutomationServant.GetHouseStatus());

            // Parameter 0 of ExecuteSequenceAction carries the Play value of SequenceAction as an
            // integer string.
            m_Session.AutomationServant.SendAction(new AutomationAction(id, "ExecuteSequenceAction",
                new Dictionary<int, string> { { 0, ((int)ClientEnums.SequenceAction.Play).ToString() } }));
            // The scenario runs asynchronously, so the status is polled up to 50 times, 100 ms
            // apart, about 5 seconds in all, stopping early once it changes.
            for (int i = 0; i < 50 && m_Session.AutomationServant.GetHouseStatus() != ClientEnums.HouseStatus.LongAbsence; i++)
                Thread.Sleep(100);
            Assert.Equal(ClientEnums.HouseStatus.LongAbsence, m_Session.AutomationServant.GetHouseStatus());
        }

        [Fact]
        public void ClientAddsRenamesAndReadsATimeProgram()
        {
            // The program is added with Id 0. The operation returned carries the stored program in
            // Item, and its Id is the one used by the update and the read.
            TimeProgramOperation added = m_Session.TimeProgramServant.UpdateTimeProgramItem(new TimeProgramOperation((int)ClientEnums.Operation.Add,
                new TimeProgram(0, "Morning", "", "", 0, new List<int>())));
            var program = (TimeProgram)added.Item;
            // The rename only changes the local object, and the Update operation below is what
            // sends it to the server.
            program.Name = "Weekday morning";

            m_Session.TimeProgramServant.UpdateTimeProgramItem(new TimeProgramOperation((int)ClientEnums.Operation.Update, program));

            // Assert.Single also checks that asking for one Id returns exactly one program.
            TimeProgram read = Assert.Single(m_Session.TimeProgramServant.GetTimePrograms(new List<int> { program.Id }));
            Assert.Equal("Weekday morning", read.Name);
        }

        [Fact]
        public void ClientReadsTheHistoryItemsOfADevice()
        {
            // The property is written straight to the data layer, so the servant reads below show
            // that the server sees data it did not create itself.
            DALAccessor.Instance.DataLayer.AddDeviceProperty("urn:meter", "Power", MeasureDataType.ElectricalConsomation);

            List<DeviceProperty> properties = m_Session.HistoryServant.GetDevicePropertiesByDeviceUrn("urn:meter", false);

            Assert.Equal("urn:meter", Assert.Single(properties).DeviceUrn);
            // GetAllHistoryItems returns items of several types, so each item is checked as a
            // DeviceProperty before its DeviceUrn is compared.
            Assert.Contains(m_Session.HistoryServant.GetAllHistoryItems(false), item => item is DeviceProperty && ((DeviceProperty)item).DeviceUrn == "urn:meter");
        }

        [Fact]
        public void ClientListsTheIconsAndFetchesOne()
        {
            Guid guid = Guid.NewGuid();
            // Both the database row and the file are needed. The file is named after the row's
            // Guid plus ".png" under Data/Resources/Icons of the test's base directory, and that
            // name is what the listing matches on.
            DALAccessor.Instance.DataLayer.AddResource(3, ResourceType.Icon, "house.png", guid);
            File.WriteAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Resources", "Icons", guid + ".png"), new byte[] { 1, 2, 3 });

            CustomResourceInfo icon = Assert.Single(m_Session.ResourceTransferServant.GetAllIcons(), i => i.ResourceName == guid + ".png");
            ResourceData data = m_Session.ResourceTransferServant.GetResource(icon);

            // The bytes returned are the three written to the file, so GetResource reads the file
            // named by the row.
            Assert.Equal(new byte[] { 1, 2, 3 }, data.Data);
        }

        [Fact]
        public void ClientReadsProfilesAndAddsADeviceToAFavorite()
        {
            // The favorite and the profile are created in the data layer, and the servant is only
            // used to read them and to add an item.
            int favoriteId = DALAccessor.Instance.DataLayer.CreateFavorite("Anna's").ID;
            DALAccessor.Instance.DataLayer.AddProfile("Anna");

            // Profiles come back with their fields in a Properties dictionary, which is searched
            // by its "Name" key.
            Assert.Contains(m_Session.ProfileServant.GetAllProfiles(), p => p.Properties["Name"] == "Anna");
            Favorite favorite = m_Session.ProfileServant.GetFavorite(favoriteId);
            m_Session.ProfileServant.AddItemsToFavorite(favorite, new Dictionary<ClientEnums.ObjectType, List<string>> { { ClientEnums.ObjectType.Device, new List<string> { "urn:light" } } });

            // FavoriteItems is indexed by the integer value of the object type used as the key
            // when adding.
            Assert.Contains("urn:light", m_Session.ProfileServant.GetFavorite(favoriteId).FavoriteItems[(int)ClientEnums.ObjectType.Device]);
        }

        [Fact]
        public void ClientChecksTheProfilePassword()
        {
            // The password is set on the object AddProfile returned and only reaches the database
            // through SetProfile, so the check below would see no password without that call.
            var profile = DALAccessor.Instance.DataLayer.AddProfile("Ben");
            profile.Password = "1234";
            DALAccessor.Instance.DataLayer.SetProfile(profile);

            Assert.True(m_Session.ProfileServant.CheckProfilePassword(profile.ID, "1234"));
        }
    }
}
