using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.CameraDevices;
using Xunit;

namespace HomeAutomation.Tests.Devices
{
    public class CameraDeviceJobsTests
    {
        [Fact]
        public void PtzMoveRequestsTheUrlBuiltFromTheCameraTemplateAndSnapshotIsAskedOfTheController()
        {
            XmlDocument devices = new XmlDocument();
            devices.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "DeviceConfiguration.xml"));
            XmlDeviceSerializer.InitializeDictionaries(devices);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener camera = new HttpListener();
            camera.Prefixes.Add("http://127.0.0.1:" + port + "/");
            camera.Start();
            try
            {
                CameraBOV4 bo = new CameraBOV4();
                bo.Name = "Porch";
                bo.AddressIP = "127.0.0.1";
                bo.Port = port;
                // Model 2 of the shipped Data/DeviceConfiguration.xml: a PTZ template whose pan/tilt
                // URL is http://{ADDRESS}:{PORT}/ptz?move={URLVALUE}.
                bo.CameraModelID = "2";
                PTZCamera ptz = new PTZCamera(7, "urn:ptz", bo);

                List<CameraAction> asked = new List<CameraAction>();
                ptz.CameraActionEvent += (urn, action) => asked.Add(action);
                DeviceSendActionResult snapshot = ptz.SendAction(new DeviceAction(ptz.Urn, "TakeCameraSnapshot", new Dictionary<int, string>()));
                Assert.Equal(0, snapshot.ResultData.ErrorCode);
                Assert.Equal(CameraAction.TakeSnapshot, Assert.Single(asked));

                var pending = camera.BeginGetContext(null, null);
                Assert.True(ptz.Move(PanTiltZoomAction.Up));
                Assert.True(pending.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(10)), "no PTZ request reached the camera");
                HttpListenerContext request = camera.EndGetContext(pending);
                Assert.Equal("/ptz?move=up", request.Request.RawUrl);
                request.Response.Close();
            }
            finally
            {
                camera.Close();
            }
        }
    }
}
