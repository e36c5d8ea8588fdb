/*
 * Tests the REST API under API/Config/V1 by sending requests through WebFixture. Data is seeded
 * straight into DALAccessor's data layer, then read back as JSON. The Json helper asserts a 200
 * status and parses the answer, so most tests only inspect tokens. The error tests call WebFixture
 * directly because they expect status 400. The time program test runs create, read, update and
 * delete in order, and each step uses the ids returned by the one before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Newtonsoft.Json.Linq;
using Xunit;

namespace HomeAutomation.Tests.Web
{
    /// <summary>The REST API under /API/Config/V1/ (HttpManager's processors behind the web server's handlers).</summary>
    [Collection("Server")]
    public class RestApiTests
    {
        [Fact]
        public void SequencesAreListed()
        {
            // The sequence goes in through the data layer, and the listing must include it by
            // name.
            DALAccessor.Instance.DataLayer.AddSequence("Good night", "L0_S_A_0001", "all off", true, true, string.Empty, string.Empty,
                new List<int> { 1 }, SequenceMode.Manu, 0);
            int status;
            string answer = WebFixture.Send("GET", "API/Config/V1/sequences", null, "application/json", out status);
            Assert.Equal(200, status);
            Assert.Contains("\"Good night\"", answer);
        }

        [Fact]
        public void AMalformedTimeProgramBodyIsAnswered400WithTheErrorInJson()
        {
            int status;
            // A truncated XML body still gets an answer, with status 400 and the exception type in
            // the body.
            string answer = WebFixture.Send("POST", "API/Config/V1/timeprograms", "<ArrayOfTimeProgramHttpBO><TimeProgram", "application/xml", out status);
            Assert.Equal(400, status);
            Assert.Contains("InvalidOperationException", answer);
        }

        [Fact]
        public void ARequestWithoutContentTypeOrForAnUnknownProcessorIs400()
        {
            int status;
            // A request without a content type is refused with 400 even for a known path.
            WebFixture.Send("GET", "API/Config/V1/timeprograms", null, null, out status);
            Assert.Equal(400, status);
            // An unknown path segment also gives 400, and the answer names KeyNotFoundException.
            string answer = WebFixture.Send("GET", "API/Config/V1/nothing", null, "application/json", out status);
            Assert.Equal(400, status);
            Assert.Contains("KeyNotFoundException", answer);
        }

        /// <summary>Sends JSON, expects 200 and returns the answer parsed (null for an empty answer).</summary>
        private static JToken Json(string method, string path, string body = null)
        {
            int status;
            string answer = WebFixture.Send(method, "API/Config/V1/" + path, body, "application/json", out status);
            // The answer is the assertion message, so a failure shows the server's error body.
            Assert.True(status == 200, answer);
            // An empty body gives null instead of a parse error.
            return answer.Length == 0 ? null : JToken.Parse(answer);
        }

        [Fact]
        public void GroupsAndDevicesAreListedAndDevicesByGroup()
        {
            // Parent id 1 is what the groups listing is checked against below.
            GroupBO group = DALAccessor.Instance.DataLayer.AddGroup("Cellar", 1, "L0_A_A_0001", "", "");
            XmlDocument configuration = new XmlDocument();
            // The configuration has exactly one parameter, which is expected as
            // Metadata[0].Values[0].Key of the device.
            configuration.LoadXml("<Configuration><DeviceParameters><Parameter id=\"TargetAddress\"><Value>1/2/3</Value></Parameter></DeviceParameters></Configuration>");
            DALAccessor.Instance.DataLayer.AddDevice("Cellar lamp", "L0_B_A_000_2", "urn:cellar-lamp", configuration,
                "Braroren.Open.Server.Devices.KnxDevices.KnxBinaryLight", new List<int> { group.ID }, "BinaryLight", FieldBusType.Knx, "", 0);

            Assert.Contains(Json("GET", "groups"), g => (string)g["Name"] == "Cellar" && (int)g["ParentId"] == 1);
            JToken lamp = Json("GET", "devices").Single(d => (string)d["Urn"] == "urn:cellar-lamp");
            Assert.Equal(new[] { group.ID }, lamp["GroupIds"].Select(id => (int)id));
            Assert.Equal("TargetAddress", (string)lamp["Metadata"][0]["Values"][0]["Key"]);
            // The group is new, so the lamp is its only device and Single fits.
            Assert.Equal("urn:cellar-lamp", (string)Json("GET", "groups/" + group.ID + "/devices").Single()["Urn"]);
        }

        [Fact]
        public void HouseStatusesAreListed()
        {
            // The engine's order follows the changes other jobs made to the statuses.
            Assert.Equal(new[] { "AtHome", "DoNotDisturb", "Guest", "LongAbsence", "Manual", "Night", "ShortAbsence", "Watching" },
                Json("GET", "housestatuses").Select(h => (string)h["Name"]).OrderBy(n => n, StringComparer.Ordinal));
        }

        [Fact]
        public void ATimeProgramAndItsStepAreCreatedReadChangedAndDeleted()
        {
            // POST takes and returns an array. Single picks the one created item and its Id.
            int program = (int)Json("POST", "timeprograms", "[{\"Name\":\"Heating\",\"Description\":\"weekdays\",\"Icon\":\"L0_T_A_0001\",\"State\":1,\"RecordingMode\":0,\"StepIds\":[]}]").Single()["Id"];
            // Hour is an ISO 8601 duration: PT7H30M is 7 h 30 min.
            int step = (int)Json("POST", "timeprograms/" + program + "/steps", "[{\"Hour\":\"PT7H30M\",\"Mode\":1,\"State\":1,\"StepActions\":["
                + "{\"Method\":\"SetTarget\",\"Param\":\"1\",\"State\":1,\"Target\":\"urn:light\",\"Type\":1}]}]").Single()["Id"];
            // A step posted under timeprograms/{id}/steps ends up as the program's only step id.
            Assert.Equal(step, (int)Json("GET", "timeprograms/" + program).Single()["StepIds"].Single());

            // PUT sends the whole object, including Id and StepIds, so the step stays linked.
            Json("PUT", "timeprograms/" + program, "[{\"Id\":" + program + ",\"Name\":\"Heating 2\",\"Description\":\"all days\",\"Icon\":\"L0_T_A_0001\",\"State\":2,\"RecordingMode\":0,\"StepIds\":[" + step + "]}]");
            Json("PUT", "steps/" + step, "[{\"Id\":" + step + ",\"Hour\":\"PT8H15M\",\"Mode\":1,\"State\":1,\"StepActions\":[]}]");
            JToken changed = Json("GET", "timeprograms/" + program).Single();
            Assert.Equal("Heating 2", (string)changed["Name"]);
            Assert.Equal(2, (int)changed["State"]);
            Assert.Equal("PT8H15M", (string)Json("GET", "timeprograms/" + program + "/steps").Single()["Hour"]);

            Json("DELETE", "steps/" + step);
            Json("DELETE", "timeprograms/" + program);
            // After a delete, a read by id still answers 200, with an empty array.
            Assert.Empty(Json("GET", "timeprograms/" + program));
            Assert.Empty(Json("GET", "steps/" + step));
        }

        [Fact]
        public void EphemerisFollowsTheServersPlaceAndTheDates()
        {
            // Paris: long summer days, short winter days.
            ServerBOV4 server = DALAccessor.Instance.DataLayer.GetExDServer();
            // The coordinates are stored on the server record before any ephemeris request reads
            // them.
            server.Latitude = 48.85;
            server.Longitude = 2.35;
            DALAccessor.Instance.DataLayer.SetExDServer(server);

            // A single date gives an array with one entry.
            JToken summer = Json("GET", "ephemeris?date=2026-06-21").Single();
            TimeSpan day = (DateTime)summer["SunsetDate"] - (DateTime)summer["SunriseDate"];
            Assert.InRange(day.TotalHours, 16, 16.5);
            // The range includes both end dates, so three days give three entries, and winter[1]
            // is the middle one.
            JToken winter = Json("GET", "ephemeris?sincedate=2026-12-20&todate=2026-12-22");
            Assert.Equal(3, winter.Count());
            day = (DateTime)winter[1]["SunsetDate"] - (DateTime)winter[1]["SunriseDate"];
            Assert.InRange(day.TotalHours, 8, 8.5);
        }

        [Fact]
        public void CustomResourcesAreListedByType()
        {
            ResourceBO icon = DALAccessor.Instance.DataLayer.AddResource(120, ResourceType.Icon, "lamp.png");
            JToken listed = Json("GET", "resources?type=icon").Single(r => (int)r["Id"] == icon.ID);
            Assert.Equal("Data/Resources/Icons/" + icon.Path, (string)listed["Path"]);
            Assert.Equal((int)ResourceKind.User, (int)listed["Kind"]);
            Assert.DoesNotContain(Json("GET", "resources?type=background"), r => (int)r["Id"] == icon.ID);
        }

        [Fact]
        public void HouseStatusesArePagedAndReadById()
        {
            // count alone limits the list to its first entries.
            Assert.Equal(2, Json("GET", "housestatuses?count=2").Count());
            JToken all = Json("GET", "housestatuses");
            // index is a zero-based offset: index=1&count=2 must give the same ids as
            // Skip(1).Take(2) of the full list.
            Assert.Equal(all.Skip(1).Take(2).Select(h => (int)h["Id"]), Json("GET", "housestatuses?index=1&count=2").Select(h => (int)h["Id"]));
            int id = (int)all.Last["Id"];
            Assert.Equal(id, (int)Json("GET", "housestatuses/" + id).Single()["Id"]);
        }

        [Fact]
        public void TheVersionIsTheHashOfTheHouseConfiguration()
        {
            string version = (string)Json("GET", "version")["Id"];
            // The version is 32 uppercase hex digits, that is 16 bytes.
            Assert.Matches("^[0-9A-F]{32}$", version);
            // Not the hash of an empty configuration.
            Assert.NotEqual("D41D8CD98F00B204E9800998ECF8427E", version);
        }
    }
}
