/*
 * Drives KnxTapko over a serial port opened on the KNX simulator's pseudo-terminal and checks
 * start-up queries, confirmed group writes, incoming telegrams, cached reads and read retries. The
 * KnxModule field is built first so its link and data layer exist when the constructor creates the
 * driver. Every message the driver raises is queued in m_Received, and Next takes the oldest with
 * a 3 s timeout. If the port did not open, the constructor disposes everything itself before
 * failing, since an instance whose constructor throws is never handed back for disposal.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Xunit;

namespace HomeAutomation.Tests.Controllers
{
    /// <summary>
    /// 074's driver (over 063's serial port) against the SIM-KNX stand-in (stubs/knx) on a pseudo-terminal.
    /// </summary>
    [Collection("DALAccessor")]
    public class KnxTapkoTests : IDisposable
    {
        private readonly KnxModule m_Module = new KnxModule();
        private readonly KnxTapko m_Driver;
        private readonly BlockingCollection<IKnxMessage> m_Received = new BlockingCollection<IKnxMessage>();

        public KnxTapkoTests()
        {
            m_Driver = new KnxTapko(true);
            m_Driver.ReceiveMessage += message => m_Received.Add((IKnxMessage)message);
            if (!m_Driver.IsOpen)
            {
                Dispose();
                // Assert.Fail throws, ending the constructor after the cleanup above.
                Assert.Fail("the pseudo-terminal did not open: run with LD_PRELOAD=stubs/knx/libptyshim.so");
            }
        }

        public void Dispose()
        {
            m_Driver.Disconnect();
            m_Driver.Dispose();
            m_Module.Dispose();
        }

        private IKnxMessage Next()
        {
            IKnxMessage message;
            Assert.True(m_Received.TryTake(out message, 3000), "no message from the driver");
            return message;
        }

        [Fact]
        public void StartUpQueriesGiveAddressAndVersion()
        {
            Assert.True(m_Driver.PingTapko());
            Assert.Equal("1.2.16", m_Driver.Version);
            // Both start-up exchanges must appear in the bus log, each within WaitFor's 10 s; on
            // failure every printed line is shown, joined by " | ".
            Assert.True(m_Module.Bus.WaitFor("< dts 7") != null && m_Module.Bus.WaitFor("> $1203") != null, string.Join(" | ", m_Module.Bus.Lines));
            // The physical address is polled for up to 3 s until it is no longer empty, as it may
            // be filled after PingTapko returns.
            SpinWait.SpinUntil(() => m_Driver.PhysicalAddress != "", 3000);
            Assert.Equal("1.2.3", m_Driver.PhysicalAddress);
        }

        [Fact]
        public void GroupWritesAreConfirmed()
        {
            // One write with a single value and one with a byte array; their confirmations are
            // expected back in sending order.
            m_Driver.Send(new KnxMessage("0A01", 1, true, 0));
            m_Driver.Send(new KnxMessage("0A02", new byte[] { 0x0C, 0x1A }, 0));

            IKnxMessage shortForm = Next();
            // A confirmed write comes back as a Command carrying the physical address "1203".
            Assert.Equal(new object[] { FieldBusMessageType.Command, "0A01", "1203" }, new object[] { shortForm.MessageType, shortForm.GroupAddress, shortForm.PhysicalAddress });
            Assert.Equal(new byte[] { 0x01 }, shortForm.MessageObjects);
            IKnxMessage longForm = Next();
            Assert.Equal("0A02", longForm.GroupAddress);
            Assert.Equal(new byte[] { 0x0C, 0x1A }, longForm.MessageObjects);
        }

        [Fact]
        public void TelegramFromTheBusReachesTheDriver()
        {
            m_Module.Press("0A03 00 01");

            IKnxMessage message = Next();
            // A pressed telegram comes from the bus's sender address "1102", unlike the "1203" of
            // confirmed writes.
            Assert.Equal(new object[] { FieldBusMessageType.Command, "0A03", "1102" }, new object[] { message.MessageType, message.GroupAddress, message.PhysicalAddress });
            Assert.Equal(new byte[] { 0x01 }, message.MessageObjects);
        }

        [Fact]
        public void GroupReadIsAnsweredThenServedFromTheCache()
        {
            // The first read, passing true, goes to the bus and is answered with 01, the value
            // KnxModule gave group 0B01 at start.
            m_Driver.Read("0B01", true);
            IKnxMessage answer = Next();
            Assert.Equal(new object[] { FieldBusMessageType.Status, "0B01", "1101" }, new object[] { answer.MessageType, answer.GroupAddress, answer.PhysicalAddress });
            Assert.Equal(new byte[] { 0x01 }, answer.MessageObjects);

            // The second read, passing false, gets the same value without another request, so the
            // bus logs "< trs($0B01)" only once.
            m_Driver.Read("0B01", false);
            Assert.Equal(new byte[] { 0x01 }, Next().MessageObjects);
            Assert.Single(m_Module.Bus.Lines.FindAll(line => line == "< trs($0B01)"));
        }

        [Fact]
        public void ReadOfAnUnknownGroupIsTriedThreeTimesWithoutAnswer()
        {
            // Group 0C01 has no value on the simulator, so the bus never answers the read.
            m_Driver.Read("0C01", true);

            IKnxMessage message;
            // The 1.5 s wait also gives the driver time to send all its tries before they are
            // counted.
            Assert.False(m_Received.TryTake(out message, 1500));
            Assert.Equal(3, m_Module.Bus.Lines.FindAll(line => line == "< trs($0C01)").Count);
        }

    }
}
