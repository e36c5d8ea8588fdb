using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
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
            string answer = WebFixture.Send("POST", "API/Config/V1/timeprograms", "<ArrayOfTimeProgramHttpBO><TimeProgram", "application/xml", out status);
            Assert.Equal(400, status);
            Assert.Contains("InvalidOperationException", answer);
        }

        [Fact]
        public void ARequestWithoutContentTypeOrForAnUnknownProcessorIs400()
        {
            int status;
            WebFixture.Send("GET", "API/Config/V1/timeprograms", null, null, out status);
            Assert.Equal(400, status);
            string answer = WebFixture.Send("GET", "API/Config/V1/nothing", null, "application/json", out status);
            Assert.Equal(400, status);
            Assert.Contains("KeyNotFoundException", answer);
        }
    }
}
