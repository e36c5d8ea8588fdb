/*
 * Runs a KnxDeviceController on the KNX simulator's pseudo-terminal and checks both directions: an
 * action message becomes a group write the bus logs, and a telegram pressed on the bus comes back
 * as a read response to the gateway. Field initialisers run in order, so KnxModule starts the bus
 * and installs the data layer before the controller is built; the constructor then subscribes and
 * starts it. Messages for the gateway are queued in a BlockingCollection that the tests take from
 * with a timeout.
 */
using System;
using System.Collections.Concurrent;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Xunit;

namespace HomeAutomation.Tests.Controllers
{
    /// <summary>
    /// 066's controller, started as the server starts it, against the SIM-KNX stand-in.
    /// </summary>
    [Collection("DALAccessor")]
    public class KnxDeviceControllerTests : IDisposable
    {
        private readonly KnxModule m_Module = new KnxModule();
        private readonly KnxDeviceController m_Controller = new KnxDeviceController(true);
        private readonly BlockingCollection<IGatewayMessage> m_ToGateway = new BlockingCollection<IGatewayMessage>();

        public KnxDeviceControllerTests()
        {
            m_Controller.SendMessageToGateway += message => m_ToGateway.Add(message);
            m_Controller.Start();
        }

        public void Dispose()
        {
            m_Controller.Stop();
            m_Module.Dispose();
        }

        /// <summary>
        /// Builds a message of kind T with KNX as bus type and the group address, EIS1's integer
        /// code as text, and the expression as parameters.
        /// </summary>
        private static FieldBusActionMessage Knx<T>(string groupAddress, string expression) where T : FieldBusActionMessage, new()
        {
            T message = new T { FBType = FieldBusType.KNX };
            message.Parameters["groupAddress"] = groupAddress;
            message.Parameters["EIS"] = ((int)EIS.EIS1).ToString();
            message.Parameters["expr"] = expression;
            return message;
        }

        [Fact]
        public void ActionBecomesAConfirmedGroupWrite()
        {
            // The controller must have opened the port during Start before any message is sent.
            Assert.Equal(FieldBusConnectionState.Connected, m_Controller.GetControllerState());

            m_Controller.TreatFieldBusMessage(Knx<FieldBusActionMessage>("0A01", "true"));

            // The bus logs the write for group 0A01 with value 01; the line is matched as a prefix
            // by WaitFor.
            Assert.NotNull(m_Module.Bus.WaitFor("> tdc($1203 $0A01 $00) $01"));
        }

        [Fact]
        public void TelegramFromTheBusReachesTheSubscriber()
        {
            // Subscribing with no expression registers group 0A03, so a later telegram on that
            // group is forwarded to the gateway.
            m_Controller.TreatFieldBusMessage(Knx<FieldBusSubscribeMessage>("0A03", null));

            m_Module.Press("0A03 00 01");

            IGatewayMessage response;
            // TryTake waits up to 5 s; the data byte 01 is reported as the text "True" in the
            // value parameter.
            Assert.True(m_ToGateway.TryTake(out response, 5000), "no message to the gateway");
            Assert.IsType<FieldBusReadResponseMessage>(response);
            Assert.Equal("True", response.Parameters["value"]);
            Assert.Equal(FieldBusMessageType.Command, response.Parameters["MessageType"]);
        }
    }
}
