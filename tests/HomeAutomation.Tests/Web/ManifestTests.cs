using System.IO;
using Braroren.Framework.Updater.SoftwareUpdater;
using Braroren.Open.Common.Update.UpdateLauncher;
using Xunit;

namespace HomeAutomation.Tests.Web
{
    [Collection("Server")]
    public class ManifestTests
    {
        [Fact]
        public void TheClientsUpdateCheckReadsTheShippedManifestAndOffersNoUpdate()
        {
            // As 012's UpdateService checks the server: 047's launcher on the server's base URL, with the client's version.
            Launcher launcher = new Launcher(new UpdateConfiguration
            {
                BaseTargetPath = WebFixture.BaseUrl, MediaType = UpdateMediaType.HTTP, ManifestPath = "manifest.xml",
                ProductId = "9f0c6f43-5d67-4bd4-9a4c-2f3d1b8a7e10", LocalPath = Path.GetTempPath(), GetFileTimeout = 5000,
                CurrentVersion = typeof(Braroren.Open.Server.Core.Core).Assembly.GetName().Version.ToString()
            });
            UpdateAvailability availability = launcher.GetUpdateInfo();

            Assert.NotNull(availability);
            Assert.False(availability.UpdateAvailable);
        }
    }
}
