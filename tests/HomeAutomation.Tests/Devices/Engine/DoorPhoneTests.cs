using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Devices.CameraDevices;
using Braroren.Open.Server.Engine.DeviceEngine;
using uPLibrary.Networking.M2Mqtt;
using Xunit;

namespace HomeAutomation.Tests.Devices.Engine
{
    /// <summary>
    /// Shares the KNX module collection: the tests that set the global data layer run one at a time.
    /// A door-phone event published over MQTT (mosquitto on 127.0.0.1:1883) reaches DeviceEngine, which registers at
    /// the broker of its SIP door-phone camera as soon as the camera controller reports the camera.
    /// </summary>
    [Collection("KNX module")]
    public class DoorPhoneTests : IDisposable
    {
        private readonly Process m_Broker;

        public DoorPhoneTests()
        {
            EmptyDataLayer.Install();
            try
            {
                new TcpClient("127.0.0.1", MqttClient.MQTT_BROKER_DEFAULT_PORT).Close();
            }
            catch (SocketException)
            {
                m_Broker = Process.Start(new ProcessStartInfo("mosquitto", "-p " + MqttClient.MQTT_BROKER_DEFAULT_PORT) { UseShellExecute = false });
                Thread.Sleep(500);
            }
        }

        public void Dispose()
        {
            if (m_Broker != null)
            {
                m_Broker.Kill();
                m_Broker.WaitForExit();
            }
        }

        [Fact]
        public void FinishedCallPublishedOverMqttMarksTheDoorPhoneCallMissed()
        {
            var cameraBO = new CameraBOV4 { Name = "Porch", AddressIP = "127.0.0.1", IsSipDoorphone = true, SipDoorphoneNumber = 12 };
            var camera = new IPCamera(cameraBO);
            var engine = new DeviceEngine(null);
            engine.OnDeviceCreatedByController(camera, cameraBO);
            try
            {
                var publisher = new MqttClient(IPAddress.Loopback);
                publisher.Connect("doorphone-test");
                byte[] finished = Encoding.UTF8.GetBytes("{\"CallerId\":\"12\",\"CalleeId\":\"1\",\"Reason\":\"BUSY\"}");
                // The engine registers from its own thread; publish until its subscription delivers.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (!camera.MissedCall && DateTime.Now < end)
                {
                    publisher.Publish("/ISS/FinishedCall", finished, 1, false);
                    Thread.Sleep(200);
                }
                publisher.Disconnect();

                Assert.True(camera.MissedCall);
                Assert.False(camera.CallInProgress);
            }
            finally
            {
                engine.UnregisterIssNotifications();
            }
        }

        [Fact]
        public void CallMessagesWithANonNumericCallerIdAreSkippedAndTheNextCallIsStillHeard()
        {
            var cameraBO = new CameraBOV4 { Name = "Gate", AddressIP = "127.0.0.1", IsSipDoorphone = true, SipDoorphoneNumber = 14 };
            var camera = new IPCamera(cameraBO);
            var engine = new DeviceEngine(null);
            engine.OnDeviceCreatedByController(camera, cameraBO);
            try
            {
                var publisher = new MqttClient(IPAddress.Loopback);
                publisher.Connect("doorphone-test-anonymous");
                byte[] finished = Encoding.UTF8.GetBytes("{\"CallerId\":\"14\",\"CalleeId\":\"1\",\"Reason\":\"BUSY\"}");
                // Once the engine hears the door phone, the missed call flag falls back after a second.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (!camera.MissedCall && DateTime.Now < end)
                {
                    publisher.Publish("/ISS/FinishedCall", finished, 1, false);
                    Thread.Sleep(200);
                }
                Assert.True(camera.MissedCall);
                for (end = DateTime.Now.AddSeconds(5); camera.MissedCall && DateTime.Now < end; )
                    Thread.Sleep(50);

                // A call from a caller shown by name, then the door phone's own call, published once each.
                publisher.Publish("/ISS/Call", Encoding.UTF8.GetBytes("{\"CallerId\":\"anonymous\",\"CalleeId\":\"1\"}"), 1, false);
                publisher.Publish("/ISS/FinishedCall", Encoding.UTF8.GetBytes("{\"CallerId\":\"anonymous\",\"CalleeId\":\"1\",\"Reason\":\"BUSY\"}"), 1, false);
                publisher.Publish("/ISS/FinishedCall", finished, 1, false);
                for (end = DateTime.Now.AddSeconds(5); !camera.MissedCall && DateTime.Now < end; )
                    Thread.Sleep(50);
                publisher.Disconnect();

                Assert.True(camera.MissedCall);
            }
            finally
            {
                engine.UnregisterIssNotifications();
            }
        }
    }
}
