using Xunit;

namespace HomeAutomation.Tests.Web
{
    /// <summary>The REST API under /API/Config/V1/ (HttpManager's processors behind the web server's handlers).</summary>
    [Collection("Web")]
    public class RestApiTests
    {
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
