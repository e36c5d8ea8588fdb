using System;
using System.IO;
using Braroren.Framework.Updater.SoftwareUpdater;
using Xunit;

namespace HomeAutomation.Tests.Web
{
    [Collection("Server")]
    public class ManifestTests
    {
        [Fact]
        public void TheUpdaterReadsTheManifestTheServerServes()
        {
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "www", "manifest.xml"),
                "<?xml version=\"1.0\"?><Manifest id=\"server\"><Products><Product id=\"9f0c6f43-5d67-4bd4-9a4c-2f3d1b8a7e10\" version=\"2.1.0.0\" /></Products></Manifest>");
            ManifestResult result = new ManifestManager(FileAccessorFactory.CreateInstance(UpdateMediaType.HTTP, WebFixture.BaseUrl))
                .GetManifest("manifest.xml", string.Empty, string.Empty, 5000);
            Assert.NotNull(result.Manifest);
            Assert.Equal("server", result.Manifest.Id);
            Assert.Equal("2.1.0.0", result.Manifest.Products[0].Version);
        }
    }
}
