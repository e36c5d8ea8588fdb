using System.Xml.Linq;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;
using Xunit;

namespace HomeAutomation.Tests.Engine
{
    public class MessageFactoryTests
    {
        [Fact]
        public void DeviceActionElementBuildsALoadedDeviceActionMessage()
        {
            var message = MessageFactory.CreateMessage(XElement.Parse(
                "<DeviceAction deviceID='urn:light1' isBlocking='true'><Id>urn:light1</Id><Id>urn:light2</Id></DeviceAction>"));

            var action = Assert.IsType<DeviceActionMessage>(message);
            Assert.Equal("urn:light1", action.DeviceId);
            Assert.True(action.IsBlocking);
            Assert.Equal(new[] { "urn:light1", "urn:light2" }, action.DevicesId);
        }

        [Fact]
        public void ElementNamesMapToTheirMessageTypes()
        {
            // Camera reads reuse the device read message and take the camera id as device id.
            var read = Assert.IsType<DeviceReadMessage>(MessageFactory.CreateMessage(XElement.Parse("<CameraRead cameraID='cam1'/>")));
            Assert.Equal("cam1", read.DeviceId);
            Assert.IsType<HouseStatusReadMessage>(MessageFactory.CreateMessage(XElement.Parse("<HomeStatusRead/>")));
            Assert.IsType<DeviceSubscribeMessage>(MessageFactory.CreateMessage(XElement.Parse("<CameraEvent/>")));
            Assert.Null(MessageFactory.CreateMessage(XElement.Parse("<deviceaction/>")));
            Assert.Null(MessageFactory.CreateMessage(null));
        }
    }
}
