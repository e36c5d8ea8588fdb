using System;
using System.Collections.Generic;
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
        public void SnapshotActionIsAskedOfTheController()
        {
            XmlDocument devices = new XmlDocument();
            devices.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "DeviceConfiguration.xml"));
            // The device templates are loaded first; the camera's model id is looked up in them.
            XmlDeviceSerializer.InitializeDictionaries(devices);
            CameraBOV4 bo = new CameraBOV4();
            bo.Name = "Porch";
            bo.AddressIP = "127.0.0.1";
            // Model 2 of the shipped Data/DeviceConfiguration.xml: a PTZ template.
            bo.CameraModelID = "2";
            // 7 is the device id; the urn is the one the action is addressed to.
            PTZCamera ptz = new PTZCamera(7, "urn:ptz", bo);

            List<CameraAction> asked = new List<CameraAction>();
            // The camera does not take the snapshot itself: it raises CameraActionEvent for the
            // controller.
            ptz.CameraActionEvent += (urn, action) => asked.Add(action);
            DeviceSendActionResult snapshot = ptz.SendAction(new DeviceAction(ptz.Urn, "TakeCameraSnapshot", new Dictionary<int, string>()));
            // Error code 0 means the action was accepted; exactly one TakeSnapshot request must be
            // raised.
            Assert.Equal(0, snapshot.ResultData.ErrorCode);
            Assert.Equal(CameraAction.TakeSnapshot, Assert.Single(asked));
        }
    }
}
