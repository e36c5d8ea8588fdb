/*
 * Covers the server's resources from a client's side. Icons and backgrounds are created through
 * the resource engine in Core or uploaded over the socket configuration host, then listed, fetched
 * and deleted through the Ice session's resource servant. Camera snapshots are taken with a device
 * action, then archives are polled for and listed by count or by time. Each test opens its own
 * session in the constructor and closes it in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using HomeAutomation.Tests.Controllers;
using Xunit;
using EventingMode = Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.EventingMode;
using ResourceType = Braroren.Open.Common.Enumerations.ResourceType;

namespace HomeAutomation.Tests.Resources
{
    /// <summary>
    /// The server's resources (087) as a client sees them over Ice (025): a custom icon stored through the engine, and an icon
    /// and a background uploaded by the configurator (socket configuration host, which also reads the icon's file back),
    /// then listed, fetched and deleted; camera snapshots archived and listed (all, or those since a date).
    /// </summary>
    [Collection("Server")]
    public class ResourceTests : IDisposable
    {
        private readonly CommunicationManager m_Client = new CommunicationManager();
        private readonly ClientSession m_Session;

        public ResourceTests()
        {
            m_Session = m_Client.CreateSession("127.0.0.1", EventingMode.RealTime, false);
        }

        public void Dispose()
        {
            m_Client.Dispose();
        }

        [Fact]
        public void CustomIconsAndBackgroundsStoredOrUploadedAreListedFetchedAndDeleted()
        {
            // The resource engine is looked up in Core by name and used directly, without the
            // client.
            var engine = (IResourceTransferEngine)Braroren.Open.Server.Core.Core.Instance["ResourceTransferEngine"];
            byte[] icon = { 1, 2, 3, 4, 5 };
            // This CustomResourceInfo is the engine's business object, not the contract type the
            // servant lists, so it is fully qualified.
            var info = new Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.CustomResourceInfo
                { FriendlyName = "lamp.png", Guid = Guid.NewGuid().ToString(), ResourceType = ResourceType.Icon, Size = icon.Length };
            // The returned resource has a writable Data stream; an error code of 0 is the success
            // the test expects.
            var created = engine.CreateResource(info);
            Assert.Equal(0, created.Result.ErrorCode);
            created.Resource.Data.Write(icon, 0, icon.Length);
            // The bytes written to Data are only expected to be listed after CloseResource is
            // called.
            engine.CloseResource(new ResourceState(TransferType.Request, true, created.Resource));
            // The configurator uploads through the configuration host.
            using (var configurator = new SocketClient("127.0.0.1", 4506))
            {
                var resources = configurator.CreateChannel<IResourceServiceContract>("HomeServerConfiguration/configurateur");
                var uploaded = resources.AddResource(new MemoryStream(icon), ResourceType.Icon, "switch.png").Resource;
                var stream = new MemoryStream();
                // Reading the uploaded icon back through the configuration host checks that the
                // stored file holds the five bytes sent.
                resources.GetResourceStream(uploaded.ID).Resource.CopyTo(stream);
                Assert.Equal(icon, stream.ToArray());
                resources.AddResource(new MemoryStream(icon), ResourceType.Background, "wall.jpg");
            }

            var servant = m_Session.ResourceTransferServant;
            // Each name, whichever way it was stored, must appear once across icons and
            // backgrounds, report a size of 5, return the same bytes, and be gone after deletion.
            foreach (string name in new[] { "lamp.png", "switch.png", "wall.jpg" })
            {
                // Single fails if the name is missing or listed twice.
                var listed = servant.GetAllIcons().Concat(servant.GetAllBackgrounds()).Single(r => r.FriendlyName == name);
                Assert.Equal(icon.Length, listed.ResourceSize);
                Assert.Equal(icon, servant.GetResource(listed).Data);

                servant.DeleteResource(listed);
                Assert.DoesNotContain(servant.GetAllIcons().Concat(servant.GetAllBackgrounds()), r => r.FriendlyName == name);
            }
        }

        [Fact]
        public void AnUnknownResourceStreamIsAnsweredWithNotFound()
        {
            using (var configurator = new SocketClient("127.0.0.1", 4506))
            {
                var resources = configurator.CreateChannel<IResourceServiceContract>("HomeServerConfiguration/configurateur");
                // int.MaxValue is used as an ID that no resource has, and the answer must be an
                // ObjectNotFound error.
                Assert.Equal(Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract.ErrorCode.ObjectNotFound, resources.GetResourceStream(int.MaxValue).Error.ErrorCode);
            }
        }

        [Fact]
        public void ACameraSnapshotIsArchivedAndListed()
        {
            using (var camera = new StandIn("camera/camerasim.py", "--port 0"))
            {
                // The camera script chose its port and reports it after "ready " in a URI. The
                // port goes into the URN so each test's camera differs.
                int port = new Uri(camera.Ready.Substring("ready ".Length)).Port;
                string urn = "urn:garden" + port;
                DALAccessor.Instance.DataLayer.AddCamera("Garden", "", "1", urn, "127.0.0.1", port, "", "", false, new List<int> { 1 }, "", "", "", "", "",
                    false, false, false, 0, false, false, "", "", "http://127.0.0.1:" + port + "/image.jpg", "", 0, new List<CameraPresetBO>(),
                    "", "IPCamera", false, Guid.Empty, "", 0, 0, 0, 0);

                m_Session.DeviceServant.SendAction(new DeviceAction(urn, "TakeCameraSnapshot", new Dictionary<int, string>()));

                List<Braroren.Open.Common.CommunicationLayer.ContractsV2.CameraArchiveInfo> archives = null;
                // Snapshots are archived asynchronously: up to 100 polls, with the 200 ms sleep in
                // the loop's step, allow about 20 seconds.
                for (int i = 0; i < 100 && (archives == null || archives.Count == 0); i++, Thread.Sleep(200))
                    archives = m_Session.ResourceTransferServant.GetCameraArchivesFromCamera(urn, 1);
                var archive = Assert.Single(archives);
                Assert.Equal(urn, archive.CameraURN);
                // An archive taken now is after one hour ago and before one hour from now, so the
                // first query returns it alone and the second returns nothing.
                Assert.Equal(archive.Id, Assert.Single(m_Session.ResourceTransferServant.GetCameraArchivesSince(urn, DateTime.Now.AddHours(-1))).Id);
                Assert.Empty(m_Session.ResourceTransferServant.GetCameraArchivesSince(urn, DateTime.Now.AddHours(1)));
                // JPEG data starts with the byte 0xFF, so the fetched archive holds image bytes.
                Assert.Equal(0xFF, m_Session.ResourceTransferServant.GetResource(archive).Data[0]);
            }
        }

        [Fact]
        public void OnlyTheLastArchivesOfACameraAreListedUpToTheCountAsked()
        {
            using (var camera = new StandIn("camera/camerasim.py", "--port 0"))
            {
                int port = new Uri(camera.Ready.Substring("ready ".Length)).Port;
                string urn = "urn:porch" + port;
                DALAccessor.Instance.DataLayer.AddCamera("Porch", "", "1", urn, "127.0.0.1", port, "", "", false, new List<int> { 1 }, "", "", "", "", "",
                    false, false, false, 0, false, false, "", "", "http://127.0.0.1:" + port + "/image.jpg", "", 0, new List<CameraPresetBO>(),
                    "", "IPCamera", false, Guid.Empty, "", 0, 0, 0, 0);

                var servant = m_Session.ResourceTransferServant;
                List<Braroren.Open.Common.CommunicationLayer.ContractsV2.CameraArchiveInfo> archives = null;
                // Each snapshot is followed by polling until the archive count reaches the shot
                // number, then by a wait of over a second that keeps the two snapshots' times
                // apart.
                for (int shot = 1; shot <= 2; shot++)
                {
                    m_Session.DeviceServant.SendAction(new DeviceAction(urn, "TakeCameraSnapshot", new Dictionary<int, string>()));
                    for (int i = 0; i < 100 && (archives == null || archives.Count < shot); i++, Thread.Sleep(200))
                        archives = servant.GetCameraArchivesSince(urn, DateTime.Now.AddHours(-1));
                    Thread.Sleep(1100);
                }
                Assert.Equal(2, archives.Count);
                // With two archives stored, asking for one returns only the archive with the
                // highest numeric Id.
                Assert.Equal(archives.Max(a => int.Parse(a.Id)), int.Parse(Assert.Single(servant.GetCameraArchivesFromCamera(urn, 1)).Id));
            }
        }
    }
}
