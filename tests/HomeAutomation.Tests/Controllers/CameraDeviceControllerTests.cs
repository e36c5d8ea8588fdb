using System;
using System.IO;
using System.Threading;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.CameraDevices;
using Xunit;

namespace HomeAutomation.Tests.Controllers
{
    /// <summary>
    /// 010's controller builds the PTZ camera model of the shipped DeviceConfiguration.xml, pointed at the camera
    /// stand-in (stubs/camera) on 127.0.0.1; the device's move and the controller's snapshot reach the camera.
    /// </summary>
    [Collection("DALAccessor")]
    public class CameraDeviceControllerTests : IDisposable
    {
        /// <summary>
        /// The camera script is started with port 0 and the same login and password as m_Bo; the
        /// address it listens on is read back from its ready line in the constructor.
        /// </summary>
        private readonly StandIn m_Camera = new StandIn("camera/camerasim.py", "--port 0 --user admin --password secret");
        private readonly CameraDeviceController m_Controller = new CameraDeviceController();
        /// <summary>
        /// Port and StillImageURL are left out here because the port is only known once the camera
        /// has printed its ready line.
        /// </summary>
        private readonly CameraBOV4 m_Bo = new CameraBOV4 { Name = "Porch", AddressIP = "127.0.0.1", Login = "admin", Password = "secret", Authenticate = true, CameraModelID = "2" };
        private IBasicDevice m_Device;

        public CameraDeviceControllerTests()
        {
            XmlDocument metadata = new XmlDocument();
            metadata.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "DeviceConfiguration.xml"));
            XmlDeviceSerializer.InitializeDictionaries(metadata);
            m_Bo.Port = new Uri(m_Camera.Ready.Substring("ready ".Length)).Port;
            m_Bo.StillImageURL = "http://127.0.0.1:" + m_Bo.Port + "/image.jpg";
            // Every data-layer call other than GetCameraByUrn returns null.
            DataLayerFake.Install(method => method == "GetCameraByUrn" ? m_Bo : null);

            // Subscribed before CreateDevice so the created device is captured; the tests read
            // m_Device directly, so they assume the event has fired by the end of construction.
            m_Controller.DeviceCreated += (device, bo) => m_Device = device;
            m_Controller.Start();
            m_Controller.CreateDevice(m_Bo);
        }

        public void Dispose()
        {
            m_Controller.Stop();
            m_Controller.Dispose();
            m_Camera.Dispose();
        }

        [Fact]
        public void PtzMoveReachesTheCamera()
        {
            Assert.True(((PTZCamera)m_Device).Move(PanTiltZoomAction.Left));

            // The camera prints "order " plus each request path it receives; WaitFor gives null
            // after 10 s without one, failing the assertion.
            Assert.NotNull(m_Camera.WaitFor("order /ptz?move=left"));
        }

        [Fact]
        public void SnapshotForTheArchiveComesFromTheCamera()
        {
            var archived = new ManualResetEvent(false);
            // Replaces the data layer with one that also signals on AddCameraArchive while still
            // answering GetCameraByUrn with the same object.
            DataLayerFake.Install(method => { if (method == "AddCameraArchive") archived.Set(); return method == "GetCameraByUrn" ? m_Bo : null; });
            m_Controller.TakeCameraSnapshot(m_Device.Urn, Guid.Empty);

            Assert.NotNull(m_Camera.WaitFor("snapshot /image.jpg"));
            // Archiving is awaited separately, since the camera's "snapshot" line only shows the
            // image was requested, not that it was stored.
            Assert.True(archived.WaitOne(10000), "the snapshot was not archived");
        }
    }
}
