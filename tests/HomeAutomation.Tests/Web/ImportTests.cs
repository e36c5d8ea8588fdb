/*
 * Posts Map-X style XML configurations to the running server's web API through WebFixture.Send,
 * then reads the data layer to see which groups and devices the import made. All tests share the
 * one Core started by the Server collection's fixture, so the database keeps rows between tests.
 * Each test therefore uses its own room and lamp names, and the constructor clears the web
 * engine's mapping first. ImportAndWait posts and then polls CheckReady, since the import finishes
 * on another thread after the answer.
 */
using Braroren.Open.Server.Engine.WebServerEngine;
using System.Linq;
using System.Threading;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using HomeAutomation.Tests.Devices.Engine;
using System.Collections.Generic;
using Xunit;

namespace HomeAutomation.Tests.Web
{
    /// <summary>Map-X and TXA100 configurations posted to the web server create groups and devices in the data layer.</summary>
    [Collection("Server")]
    public class ImportTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Clean runs before every test.
        /// </summary>
        public ImportTests()
        {
            // A first installation each time: no mapping file.
            ((WebServerEngine)Braroren.Open.Server.Core.Core.Instance["WebServerEngine"]).Clean();
        }

        /// <summary>
        /// Group 1 is the root (parent 0), group 2 sits under it and holds device 10, and device 10
        /// is a BinaryLight with TargetAddress 1/2/2.
        /// </summary>
        private static string Configuration(string room, string lamp)
        {
            return "<MapXConfiguration ContractID=\"C-1\" Version=\"1.0\">"
                + "<Group Id=\"1\" Name=\"My home\" Description=\"\" ParentId=\"0\" />"
                + "<Group Id=\"2\" Name=\"" + room + "\" Description=\"\" ParentId=\"1\"><DeviceID>10</DeviceID></Group>"
                + "<Device Id=\"10\" Name=\"" + lamp + "\" Description=\"\" BasicType=\"BinaryLight\"><GroupAddress Name=\"TargetAddress\" Value=\"1/2/2\" /></Device>"
                + "</MapXConfiguration>";
        }

        private static void ImportAndWait(string api, string configuration)
        {
            int status;
            // The POST must be answered OK with status 200 before polling begins; anything else
            // fails the test at once.
            string answer = WebFixture.Send("POST", api + "SendConfiguration", configuration, "text/xml", out status).Trim();
            Assert.Equal("OK", answer);
            Assert.Equal(200, status);
            // The import runs on its own thread; CheckReady answers OK once it is over.
            for (int i = 0; i < 100 && WebFixture.Send("GET", "API/MAPX/CheckReady", null, null, out status).Trim() != "OK"; i++)
                Thread.Sleep(100);
        }

        [Fact]
        public void MapXImportCreatesTheGroupAndTheDeviceInIt()
        {
            ImportAndWait("API/MAPX/", Configuration("Kitchen", "Kitchen lamp"));

            // Single fails on a missing or duplicate name.
            var group = DALAccessor.Instance.DataLayer.GetGroups().Single(g => g.Name == "Kitchen");
            var lamp = DALAccessor.Instance.DataLayer.GetDevices().Single(d => d.Name == "Kitchen lamp");
            // The device's parents hold the database id of its group, not the configuration's Id
            // 2.
            Assert.Contains(group.ID, lamp.ListParentID);
            Assert.Equal("Braroren.Open.Server.Devices.KnxDevices.KnxBinaryLight", lamp.DeviceType);
            // The group address 1/2/2 must appear in the stored configuration in its
            // four-hex-digit form 0A02.
            Assert.Contains("0A02", lamp.Configuration.OuterXml);

            // After the restart Map-X asks for, the light switches on the bus at 1/2/2.
            using (var knx = new CoreKnx())
            {
                // The Core restarts inside the CoreKnx block, so the bus double is already
                // listening when the devices load again.
                Braroren.Open.Server.Core.Core.Instance.Stop();
                Braroren.Open.Server.Core.Core.Instance.Start();
                // The urn is read back from the database after the restart.
                string urn = DALAccessor.Instance.DataLayer.GetDeviceByID(lamp.ID).Urn;
                // SetTarget with parameter 0 set to "1" switches the light on; WaitFor returns
                // null if the expected bus line never appears.
                CoreKnx.Engine.SendActions(new List<DeviceAction> { new DeviceAction(urn, "SetTarget", new Dictionary<int, string> { { 0, "1" } }) });
                Assert.NotNull(knx.Bus.WaitFor("> tdc($1203 $0A02 $00) $01"));
            }
        }

        [Fact]
        public void Txa100ImportCreatesTheGroupAndTheDevice()
        {
            ImportAndWait("API/TXA100/", Configuration("Garage", "Garage lamp"));

            Assert.Single(DALAccessor.Instance.DataLayer.GetGroups(), g => g.Name == "Garage");
            Assert.Single(DALAccessor.Instance.DataLayer.GetDevices(), d => d.Name == "Garage lamp");
        }

        [Fact]
        public void ATxa100UpdateSkipsANewDeviceOfAnUnconvertibleTypeAndCreatesTheNextOne()
        {
            ImportAndWait("API/TXA100/", Configuration("Loft", "Loft lamp"));
            // The second import adds device 11, a Ventilation type with no group address, before
            // device 12; device 12 must still be created.
            ImportAndWait("API/TXA100/", Configuration("Loft", "Loft lamp").Replace("</MapXConfiguration>",
                "<Device Id=\"11\" Name=\"Loft fan\" Description=\"\" BasicType=\"Ventilation\" />"
                + "<Device Id=\"12\" Name=\"Loft spot\" Description=\"\" BasicType=\"BinaryLight\"><GroupAddress Name=\"TargetAddress\" Value=\"1/2/3\" /></Device>"
                + "</MapXConfiguration>"));

            Assert.Single(DALAccessor.Instance.DataLayer.GetDevices(), d => d.Name == "Loft spot");
        }

        [Fact]
        public void ATxa100UpdateEndsWhenARemovedGroupIsAlreadyGoneFromTheDatabase()
        {
            ImportAndWait("API/TXA100/", Configuration("Attic", "Attic lamp"));
            // Removes the imported group straight from the database, behind the import's back.
            DALAccessor.Instance.DataLayer.RemoveGroup(DALAccessor.Instance.DataLayer.GetGroups().Single(g => g.Name == "Attic").ID);

            // This configuration drops group 2, so the update will try to remove the group deleted
            // above.
            ImportAndWait("API/TXA100/", "<MapXConfiguration ContractID=\"C-1\" Version=\"1.0\">"
                + "<Group Id=\"1\" Name=\"My home\" Description=\"\" ParentId=\"0\"><DeviceID>10</DeviceID></Group>"
                + "<Device Id=\"10\" Name=\"Attic lamp\" Description=\"\" BasicType=\"BinaryLight\"><GroupAddress Name=\"TargetAddress\" Value=\"1/2/2\" /></Device>"
                + "</MapXConfiguration>");

            int status;
            // ImportAndWait does not assert CheckReady, so the test checks here that the update
            // did finish.
            Assert.Equal("OK", WebFixture.Send("GET", "API/MAPX/CheckReady", null, null, out status).Trim());
        }

        [Fact]
        public void ATxa100UpdateStoresTheDevicesOfARemovedGroupUnderItsParent()
        {
            ImportAndWait("API/TXA100/", Configuration("Pantry", "Pantry lamp"));
            var lamp = DALAccessor.Instance.DataLayer.GetDevices().Single(d => d.Name == "Pantry lamp");
            lamp.Name = "Pantry light";   // edited on the server, so the next import leaves the device as it is
            DALAccessor.Instance.DataLayer.SetDevice(lamp);

            ImportAndWait("API/TXA100/", "<MapXConfiguration ContractID=\"C-1\" Version=\"1.0\">"
                + "<Group Id=\"1\" Name=\"My home\" Description=\"\" ParentId=\"0\"><DeviceID>10</DeviceID></Group>"
                + "<Device Id=\"10\" Name=\"Pantry lamp\" Description=\"\" BasicType=\"BinaryLight\"><GroupAddress Name=\"TargetAddress\" Value=\"1/2/2\" /></Device>"
                + "</MapXConfiguration>");

            // Group 2 is gone from the configuration, and the device's parent list must now be
            // exactly { 1 }.
            Assert.Equal(new[] { 1 }, DALAccessor.Instance.DataLayer.GetDeviceByID(lamp.ID).ListParentID);
        }

        [Fact]
        public void AConfigurationTheSchemaRefusesIsAnsweredWithBadXmlFormat()
        {
            int status;
            // A configuration with no ContractID and no groups must be refused by the schema with
            // status 400 and error code -101 in the answer.
            string answer = WebFixture.Send("POST", "API/MAPX/SendConfiguration", "<MapXConfiguration Version=\"1.0\" />", "text/xml", out status);
            Assert.Equal(400, status);
            Assert.Contains("<ErrorCode>-101</ErrorCode>", answer);
        }
    }
}
