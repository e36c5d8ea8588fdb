/*
 * Drives the server that the Server fixture starts, as a remote client would. The tests open
 * SocketClient channels on loopback port 4506 to the configurator and home server endpoints and
 * call their service contracts. They cover the house configuration and adding, editing and
 * removing devices, groups, profiles, cameras and scheduled house statuses. They also send switch
 * actions to a simulated KNX bus, receive device events, clear the journal by date and upload
 * camera manufacturers. Some tests seed or check data directly through DALAccessor.
 * UploadManufacturers puts the shipped device configuration back so later tests see the original
 * manufacturers.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using DeviceDataContract = Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract.DeviceDataContract;
using DeviceAction = Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract.DeviceAction;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using HomeAutomation.Tests.Controllers;
using HomeAutomation.Tests.Server;
using Xunit;

namespace HomeAutomation.Tests.Sockets
{
    /// <summary>
    /// The socket hosts Core starts, used as a client does: the configurator's host, the home server's host
    /// and the virtual device hosts, through SocketClient on 127.0.0.1:4506.
    /// </summary>
    [Collection("Server")]
    public class SocketServerTests
    {
        /// <summary>
        /// Endpoint path of the configurator's host; CreateChannel pairs it with each contract.
        /// </summary>
        private const string Configurator = "HomeServerConfiguration/configurateur";
        /// <summary>
        /// Endpoint path of the home server's host, used for house configuration, actions, events
        /// and the journal.
        /// </summary>
        private const string HomeServer = "HomeServer/urn:HomeServer";

        /// <summary>
        /// Takes the fixture only so xUnit starts the server before these tests; nothing is kept.
        /// </summary>
        public SocketServerTests(ServerFixture server) { }

        /// <summary>
        /// Target group address 0A01 is the one the bus test expects in the sent telegram. Status
        /// address 0B01 is the one the bus test presses.
        /// </summary>
        private static XmlElement KnxSwitch()
        {
            XmlDocument config = new XmlDocument();
            config.LoadXml("<Configuration><DeviceParameters><Parameter id=\"TargetAddress\"><Value>0A01</Value></Parameter>"
                + "<Parameter id=\"StatusAddress\"><Value>0B01</Value></Parameter></DeviceParameters></Configuration>");
            return config.DocumentElement;
        }

        private static DeviceBO AddSwitch(IKnxDevicesServiceContract knx, string urn)
        {
            // Fails the test unless the server reports OK, so callers can rely on the returned
            // device having an ID.
            DeviceDataContract added = knx.KnxAddDevice("Switch", "", urn, KnxSwitch(), "Braroren.Open.Server.Devices.KnxDevices.KnxBinaryOutput", new List<int> { 1 }, BasicType.BinaryOutput, "", 0);
            Assert.Equal(ErrorCode.OK, added.Error.ErrorCode);
            return added.Device;
        }

        [Fact]
        public void ConfiguratorReadsTheHouse()
        {
            // A device added through the data layer while the server runs reaches the house configuration (rebuilt about 5 s later).
            DALAccessor.Instance.DataLayer.AddDevice("Added", "", "urn:socket-house", KnxSwitch().OwnerDocument, "Braroren.Open.Server.Devices.KnxDevices.KnxBinaryOutput",
                new List<int> { 1 }, "BinaryLight", FieldBusType.KNX, "", 0);
            using (SocketClient client = new SocketClient("127.0.0.1", 4506))
            {
                GroupsDataContract groups = client.CreateChannel<IContainerServiceContract>(Configurator).GetGroups();
                IConfigurationServiceContractV4 home = client.CreateChannel<IConfigurationServiceContractV4>(HomeServer);
                HouseConfigurationDataContract house = home.GetHouseConfiguration(ElementTypeFlags.All, PublicationScope.LocalAccess, false);
                // The house configuration is rebuilt asynchronously, so this polls up to 100 times
                // at 200 ms, about 20 s. If the urn never appears, the asserts below still run and
                // the Contains on the urn fails.
                for (int i = 0; i < 100 && !Encoding.UTF8.GetString(house.Data).Contains("urn:socket-house"); i++)
                {
                    Thread.Sleep(200);
                    house = home.GetHouseConfiguration(ElementTypeFlags.All, PublicationScope.LocalAccess, false);
                }

                // Group 1 is the root group that a new database names Home.
                Assert.Equal("Home", groups.Groups.Find(g => g.ID == 1).Name);
                Assert.Equal(ErrorCode.OK, house.Error.ErrorCode);
                Assert.Contains("<Group Id=\"1\" Name=\"Home\"", Encoding.UTF8.GetString(house.Data));
                Assert.Contains("Urn=\"urn:socket-house\"", Encoding.UTF8.GetString(house.Data));
                Assert.Contains("<HouseStatus Id=\"7\" Name=\"Manual\"", Encoding.UTF8.GetString(house.Data));
            }
        }

        [Fact]
        public void ConfiguratorAddsChangesAndRemovesAKnxDeviceAndAGroup()
        {
            using (SocketClient client = new SocketClient("127.0.0.1", 4506))
            {
                IKnxDevicesServiceContract knx = client.CreateChannel<IKnxDevicesServiceContract>(Configurator);
                IContainerServiceContract containers = client.CreateChannel<IContainerServiceContract>(Configurator);

                DeviceBO device = AddSwitch(knx, "urn:socket-config");
                GroupBO group = containers.AddGroup("Kitchen", 1, "icon", "", "").Group;
                // Reuses urn:socket-config while the first device still exists, so the server must
                // reject it. The result is checked only after the edits below.
                DeviceDataContract duplicate = knx.KnxAddDevice("Other", "", "urn:socket-config", KnxSwitch(), "Braroren.Open.Server.Devices.KnxDevices.KnxBinaryOutput", new List<int>(), BasicType.BinaryOutput, "", 0);
                device.Name = "Kitchen switch";
                group.Name = "Kitchen 2";
                // Changes are made on the returned business objects and sent back whole.
                Assert.Equal(ErrorCode.OK, knx.KnxSetDevice(device).ErrorCode);
                Assert.Equal(ErrorCode.OK, containers.SetGroup(group).ErrorCode);

                Assert.Equal(ErrorCode.DuplicateValue, duplicate.Error.ErrorCode);
                Assert.Equal("Kitchen switch", knx.KnxGetDeviceById(device.ID).Device.Name);
                Assert.Equal("Kitchen 2", containers.GetGroupByID(group.ID).Group.Name);

                Assert.Equal(ErrorCode.OK, knx.KnxRemove(device.ID).ErrorCode);
                Assert.Equal(ErrorCode.OK, containers.RemoveGroup(group.ID).ErrorCode);
                // Both lists are re-read after removal so the server's state is checked, not the
                // local objects.
                Assert.DoesNotContain(knx.KnxGetDevices().ListOfDevices, d => d.ID == device.ID);
                Assert.DoesNotContain(containers.GetGroups().Groups, g => g.ID == group.ID);
            }
        }

        [Fact]
        public void SwitchPowerAndSentActionsReachTheBusAndItsStatusReachesASubscribedClient()
        {
            // Each run gets its own link path, so no simulator from an earlier run is reused; the
            // finally block deletes it.
            string link = "/tmp/knx-socket-" + Guid.NewGuid().ToString("N");
            using (StandIn bus = new StandIn("knx/knxsim.py", "--link " + link))
            using (SocketClient client = new SocketClient("127.0.0.1", 4506))
            {
                BlockingCollection<DevicePropertiesDataContract> changes = new BlockingCollection<DevicePropertiesDataContract>();
                // Events arrive on the client's receive thread. The handler forwards only property
                // changes of this test's switch into a blocking queue that the test thread waits
                // on.
                client.EventReceived += (address, contract, name, args) =>
                {
                    if (name == "DevicePropertiesChanged") ((DevicePropertiesResponseDataContract)args[0]).DeviceProperties.FindAll(p => p.DeviceId == "urn:socket-switch").ForEach(changes.Add);
                };
                IKnxDevicesServiceContract knx = client.CreateChannel<IKnxDevicesServiceContract>(Configurator);
                IEventedDeviceServiceContract homeServer = client.CreateChannel<IEventedDeviceServiceContract>(HomeServer);
                // Connects the server's KNX field bus to the simulator before the device is added.
                Assert.Equal(ErrorCode.OK, knx.KnxConnect(link).ErrorCode);
                DeviceBO device = AddSwitch(knx, "urn:socket-switch");
                try
                {
                    // The virtual device host of binary outputs answers the switch's power contract.
                    client.Invoke("IBinaryOutput", "IAggregateSwitchPowerServiceContract", "SetTarget", "urn:socket-switch", new object[] { true });
                    // SetTarget true, sent to the binary output host's aggregate contract, must
                    // reach the bus as a telegram to 0A01 ending in $01.
                    Assert.Contains("$0A01 $00) $01", bus.WaitFor("> tdc("));

                    // The home server's host sends the actions a client lists.
                    DeviceAction off = new DeviceAction { DeviceId = "urn:socket-switch", MethodName = "SetTarget", Parameters = new Dictionary<int, string> { { 0, "0" } } };
                    Assert.Equal(ErrorCode.OK, client.CreateChannel<IDeviceServiceContract>(HomeServer).SendActions(new List<DeviceActionDataContract> { new DeviceActionDataContract { DeviceAction = off } }).ErrorCode);
                    // The same switch turned off through SendActions must produce the matching
                    // telegram ending in $00.
                    Assert.NotNull(bus.WaitFor("> tdc($1203 $0A01 $00) $00"));

                    // Events flow to this client only after it subscribes to device events.
                    homeServer.SubscribeClientToEvent(EventKind.Device);
                    // A telegram on 0B01, the switch's status address, changes its properties and
                    // raises DevicePropertiesChanged.
                    bus.Input.WriteLine("press 0B01 00 01");
                    bus.Input.Flush();
                    DevicePropertiesDataContract change;
                    // Waits up to 10 s for one change of urn:socket-switch.
                    Assert.True(changes.TryTake(out change, 10000), "no device event");

                    homeServer.UnsubscribeClientToEvent(EventKind.Device);
                    // Gives the unsubscribe time to take effect before the next press.
                    System.Threading.Thread.Sleep(500);
                    bus.Input.WriteLine("press 0B01 00 00");
                    bus.Input.Flush();
                    // Waits 2 s; any event taken here means delivery went on after unsubscribing.
                    Assert.False(changes.TryTake(out change, 2000), "event after unsubscribing");
                }
                finally
                {
                    // Runs even when an assert fails, so the device, the bus connection and the
                    // link file do not stay in the shared server for later tests.
                    knx.KnxRemove(device.ID);
                    knx.KnxDisconnect();
                    File.Delete(link);
                }
            }
        }

        [Fact]
        public void ConfiguratorEditsReadsAndRemovesAProfile()
        {
            using (SocketClient client = new SocketClient("127.0.0.1", 4506))
            {
                IProfileServiceContractV9 profiles = client.CreateChannel<IProfileServiceContractV9>(Configurator);
                ProfileBOV9 profile = profiles.AddProfileV9("Kids").Profile;
                // A new profile starts with the password 0000.
                Assert.Equal("0000", profile.Password);
                profile.Description = "children";
                profile.ProtectClient = true;
                profile.Password = "4321";
                Assert.Equal(ErrorCode.OK, profiles.SetProfileV9(profile).ErrorCode);

                ProfileBOV9 read = profiles.GetProfileByIDV9(profile.ID).Profile;
                // Comparing object arrays checks all four stored fields in one assertion.
                Assert.Equal(new object[] { "Kids", "children", true, "4321" }, new object[] { read.Name, read.Description, read.ProtectClient, read.Password });
                // RemoveProfile also takes the profile's favorite ID.
                Assert.Equal(ErrorCode.OK, profiles.RemoveProfile(profile.ID, profile.FavoriteID).ErrorCode);
            }
        }

        [Fact]
        public void ConfiguratorListsAScheduledHouseStatusAndReadsBackACameraAndAnEasyInstallation()
        {
            using (SocketClient client = new SocketClient("127.0.0.1", 4506))
            {
                ISequenceServiceContract sequences = client.CreateChannel<ISequenceServiceContract>(Configurator);
                Guid trigger = Guid.NewGuid();
                // The returned action carries the caller-chosen trigger ID, and the listing must
                // then show it with house status 3.
                Assert.Equal(trigger, sequences.AddScheduledHouseStatus(trigger, 3).HouseStatusTriggeredAction.TriggerId);
                Assert.Contains(sequences.GetScheduledHouseStatus().HouseStatusTriggeredActionBO, a => a.TriggerId == trigger && a.HouseStatus == 3);

                IVideoCamerasServiceContractV4 cameras = client.CreateChannel<IVideoCamerasServiceContractV4>(Configurator);
                CameraBOV4 camera = cameras.VideoCameraAddDeviceV4("Porch", "", "1", "urn:socket-porch", new List<int> { 1 }, "127.0.0.1", 9, "", "", false, "",
                    false, Guid.Empty, "", 0, 0, 0, 0, "", "").Camera;
                camera.IsSipDoorphone = true;
                camera.SipCallList = "101;102";
                camera.SipDoorphoneNumber = 7;
                // The camera's error sits under Error, unlike the profile and group calls.
                Assert.Equal(ErrorCode.OK, cameras.VideoCameraSetDeviceV4(camera).Error.ErrorCode);
                CameraBOV4 read = cameras.VideoCameraGetDeviceByIdV4(camera.ID).Camera;
                Assert.Equal(new object[] { true, "101;102", 7 }, new object[] { read.IsSipDoorphone, read.SipCallList, read.SipDoorphoneNumber });

                IEasyServiceContract easy = client.CreateChannel<IEasyServiceContract>(Configurator);
                // A three-byte database stream is enough to check the byte-for-byte round trip.
                EasyInstallationBO installation = new EasyInstallationBO { InstallName = "Maison", ClientName = "Dupont", PinCode = 1234, Database = new MemoryStream(new byte[] { 1, 2, 3 }) };
                Assert.Equal(ErrorCode.OK, easy.SetEasyDatabase(installation).ErrorCode);
                EasyInstallationBO stored = easy.GetEasyDatabase().Installation;
                MemoryStream database = new MemoryStream();
                // The returned stream is copied out so its contents can be compared as an array.
                stored.Database.CopyTo(database);
                Assert.Equal(new object[] { "Maison", "Dupont", 1234 }, new object[] { stored.InstallName, stored.ClientName, stored.PinCode });
                Assert.Equal(new byte[] { 1, 2, 3 }, database.ToArray());
            }
        }

        /// <summary>Uploads the manufacturers through the configurator, then puts the shipped device configuration back.</summary>
        private static void UploadManufacturers(System.Action check, params CameraManufacturer[][] uploads)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "DeviceConfiguration.xml");
            // Read before any upload so the finally block can write the shipped text back even if
            // an upload or the check fails.
            string shipped = File.ReadAllText(file);
            try
            {
                using (SocketClient client = new SocketClient("127.0.0.1", 4506))
                {
                    IVideoCamerasServiceContract cameras = client.CreateChannel<IVideoCamerasServiceContract>(Configurator);
                    foreach (CameraManufacturer[] manufacturers in uploads)
                    {
                        var byId = new Dictionary<string, CameraManufacturer>();
                        // Keyed by name; Add throws if one upload repeats a name.
                        Array.ForEach(manufacturers, m => byId.Add(m.Name, m));
                        // Each array is a separate upload, in order, so later uploads meet the
                        // results of earlier ones. Every template dictionary is sent empty. This
                        // contract reports success as NoError rather than OK.
                        Assert.Equal(ErrorCode.NoError, cameras.UploadCameraTemplate(byId,
                            new Dictionary<string, CameraTemplate>(), new Dictionary<string, CameraModel>(), new Dictionary<string, CameraFramerateTemplate>(),
                            new Dictionary<string, CameraResolutionTemplate>(), new Dictionary<string, CameraStreamTemplate>(),
                            new Dictionary<string, CameraCompressionTemplate>(), new Dictionary<string, CameraRotationTemplate>(),
                            new Dictionary<string, CameraChannelTemplate>()).ErrorCode);
                    }
                }
                // Runs after the client is closed and before restoring, against
                // XmlDeviceSerializer's in-memory manufacturers.
                check();
            }
            finally
            {
                // Writing the file back is not enough on its own: the static dictionaries are
                // rebuilt from it below, undoing the upload in memory too.
                File.WriteAllText(file, shipped);
                XmlDocument restored = new XmlDocument();
                restored.Load(file);
                XmlDeviceSerializer.InitializeDictionaries(restored);
            }
        }

        private static CameraManufacturer Manufacturer(string id, string name, params string[] upnpNames)
        {
            // Gives the manufacturer only UPnP names and an empty model list.
            return new CameraManufacturer(id, name) { UPnPNames = new List<string>(upnpNames), CameraModels = new List<CameraModel>() };
        }

        [Fact]
        public void ClearingTheJournalByDateRemovesOnlyTheOlderItems()
        {
            // Two items fall on either side of the 2 January 2000 cutoff. Their source name
            // appears nowhere else in these tests, so the read-back sees only these two.
            DALAccessor.Instance.DataLayer.AddJournalItem(new List<MessageItemBO> {
                new MessageItemBO(0, new DateTime(2000, 1, 1, 12, 0, 0), default(JournalItemType), "journal-by-date", default(JournalCategory), default(Severity), "", default(JournalTypeID), "older", default(AlertState)),
                new MessageItemBO(0, new DateTime(2000, 1, 3, 12, 0, 0), default(JournalItemType), "journal-by-date", default(JournalCategory), default(Severity), "", default(JournalTypeID), "newer", default(AlertState)) });
            using (SocketClient client = new SocketClient("127.0.0.1", 4506))
            {
                // The Date filter takes the cutoff as text. Items before it are removed, so the
                // item of 1 January goes and the item of 3 January stays.
                Assert.Equal(ErrorCode.OK, client.CreateChannel<IHistoryServiceContract>(HomeServer).ClearJournalItems(JournalItemFilterType.Date, "2000/01/02 00:00:00").ErrorCode);
            }
            // Read straight from the data layer, not through the socket.
            Assert.Equal(new[] { "newer" }, DALAccessor.Instance.DataLayer.GetJournalItemsBySource("journal-by-date").Select(m => m.MessageInfoTextValue));
        }

        [Fact]
        public void ConfiguratorUploadAddsEveryNewUPnPNameOfAKnownManufacturer()
        {
            // Two uploads of manufacturer 1: "Cam A", then "Cam B" and "Cam C". The names must add
            // up across uploads to all three, in that order.
            UploadManufacturers(() => Assert.Equal(new[] { "Cam A", "Cam B", "Cam C" }, XmlDeviceSerializer.CameraManufacturers["1"].UPnPNames),
                new[] { Manufacturer("1", "Generic", "Cam A") }, new[] { Manufacturer("1", "Generic", "Cam B", "Cam C") });
        }

        [Fact]
        public void ConfiguratorUploadGivesAClashingManufacturerAFreeId()
        {
            // "2" is free and kept; "1" is taken by Generic and must not become "2" as well.
            UploadManufacturers(() => Assert.Equal(new[] { "Acme", "Generic", "Zeta" }, XmlDeviceSerializer.CameraManufacturers.Values.Select(m => m.Name).OrderBy(n => n)),
                new[] { Manufacturer("2", "Acme"), Manufacturer("1", "Zeta") });
        }
    }
}
