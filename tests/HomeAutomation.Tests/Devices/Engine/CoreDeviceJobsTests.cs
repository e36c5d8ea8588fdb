/*
 * Drives the server's device engine and home-server device end to end. Each test adds KNX devices
 * through the shared CoreKnx fixture, sends actions by URN or group ID through the Send helper,
 * and then checks one of four outcomes: the telegrams on the fixture's bus, the security status,
 * pushes to a client, or replies on the message gateway. One CoreKnx instance is built for the
 * whole class, so devices added by one test stay in the engine for the others. The "Server"
 * collection keeps these tests from running alongside other classes that touch the same Core
 * instance and static engine settings.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.Enumerations;
using EventingMode = Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.EventingMode;
using HouseStatus = Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.HouseStatus;
using Braroren.Open.Server.Core;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using HomeAutomation.Tests.Scheduling;
using Xunit;

namespace HomeAutomation.Tests.Devices.Engine
{
    /// <summary>
    /// DeviceEngine and HomeServerDevice as Core creates them, with KNX devices on the SIM-KNX stand-in.
    /// </summary>
    [Collection("Server")]
    public class CoreDeviceJobsTests : IClassFixture<CoreKnx>
    {
        /// <summary>
        /// Shared fixture: its Bus is read to wait for telegrams and its Add builds devices, while
        /// the engine and home server come from CoreKnx's static properties.
        /// </summary>
        private readonly CoreKnx m_Knx;

        public CoreDeviceJobsTests(CoreKnx knx)
        {
            m_Knx = knx;
        }

        /// <summary>
        /// Wraps one action on one target into the single-item list that SendActions takes.
        /// Parameters are keyed by position, so Send(urn, "Set", "A", "B") sends {0:"A", 1:"B"}.
        /// The urn may also be a group ID in text form, as the group test passes.
        /// </summary>
        private static SendActionsResult Send(string urn, string method, params string[] parameters)
        {
            var values = new Dictionary<int, string>();
            for (int i = 0; i < parameters.Length; i++)
                values[i] = parameters[i];
            return CoreKnx.Engine.SendActions(new List<DeviceAction> { new DeviceAction(urn, method, values) });
        }

        [Fact]
        public void DimmerShutterAndHeatingActionsReachTheBus()
        {
            // Each device gets only the address parameter that its action below needs, and the
            // empty group list leaves it outside every room.
            m_Knx.Add("urn:dimmer", "KnxDimmableLight", BasicType.DimmableLight, new List<int>(), "LoadLevelTargetAddress", "0A02");
            m_Knx.Add("urn:shutter", "KnxShutter", BasicType.Shutter, new List<int>(), "UpDownAddress", "0A03");
            m_Knx.Add("urn:heating", "KnxHeatingCoolingThermostat", BasicType.HeatingCoolingThermostat, new List<int>(), "TargetComfortSetpointAddress", "0A04");

            // ErrorCode 0 is the engine's acceptance of the action; whether the device really
            // wrote to the bus is checked separately below.
            Assert.Equal(0, Send("urn:dimmer", "SetLoadLevelTarget", "50").ActionResult.ErrorCode);
            Assert.Equal(0, Send("urn:shutter", "Close").ActionResult.ErrorCode);
            // The thermostat takes the unit as its first parameter, as the enum's integer value,
            // and the setpoint as the second.
            Assert.Equal(0, Send("urn:heating", "SetTargetComfortSetpoint", ((int)TemperatureUnits.Celsius).ToString(), "21.5").ActionResult.ErrorCode);

            // Each expected line names the group address configured above (0A02, 0A03, 0A04), so a
            // telegram is tied to its device; a null from WaitFor means that line never came.
            Assert.NotNull(m_Knx.Bus.WaitFor("> tdc($1203 $0A02 $01) $80"));
            Assert.NotNull(m_Knx.Bus.WaitFor("> tdc($1203 $0A03 $00) $01"));
            Assert.NotNull(m_Knx.Bus.WaitFor("> tdc($1203 $0A04 $02) $0C $33"));
        }

        [Fact]
        public void AnActionOnAGroupReachesTheDevicesInIt()
        {
            // The room's ID is looked up by name after creation; Single also fails the test if two
            // groups carry that name.
            CoreKnx.HomeServer.CreateContainer("Living room", "L0_A_A_0001", "", ContainerType.Group);
            int room = CoreKnx.HomeServer.GetAllGroups().Single(g => g.Group.Name == "Living room").Group.ID;
            m_Knx.Add("urn:room-heating", "KnxHeatingCoolingThermostat", BasicType.HeatingCoolingThermostat, new List<int> { room }, "TargetHVACModeAddress", "0A06");

            // Checks that the engine maps the room to the device before acting, so a failure below
            // points at the action path rather than at group membership.
            Assert.Contains(CoreKnx.Engine.GetDevicesByGroup(room), d => d.Urn == "urn:room-heating");
            // The group's ID, turned into text, goes where a URN would go, and the mode is sent as
            // the enum's integer.
            Assert.Equal(0, Send(room.ToString(), "SetTargetMode", ((int)HVACMode.Economy).ToString()).ActionResult.ErrorCode);

            Assert.NotNull(m_Knx.Bus.WaitFor("> tdc($1203 $0A06 $01) $03"));
        }

        [Fact]
        public void AlarmActionsPassOnlyWithTheServerCodeAndWrongCodesCountDown()
        {
            // No UseServerGlobalCode or Code parameter is given, and the test expects the server's
            // global code set below to be the one checked.
            m_Knx.Add("urn:alarm", "KnxGlobalAlarmControl", BasicType.GlobalAlarmControl, new List<int>(), "AlarmOnOffG1", "0A05", "AlarmStateG1", "True", "CodeClientSource", "LocalAndRemote");
            var statuses = new BlockingCollection<SecurityStatusDataContract>();
            CoreKnx.Engine.SecurityStatusChanged += statuses.Add;
            // The first code of a new database is set through the settings service.
            CoreKnx.HomeServer.SetServerSecurityGlobalCode("1234");

            // A wrong code raises SecurityStatusChanged and drops the attempts left from 5 to 4.
            Send("urn:alarm", "SetAlarmTarget", "9999", "1");
            SecurityStatusDataContract status;
            // Waits up to 10 seconds for that event, so the count is read only after the engine
            // has updated it.
            Assert.True(statuses.TryTake(out status, 10000), "no SecurityStatusChanged");
            Assert.Equal(4, CoreKnx.Engine.GetSecurityStatus().NumberOfAttempts);

            // The right code both writes to the alarm's address and puts the attempts back to 5.
            Send("urn:alarm", "SetAlarmTarget", "1234", "1");
            Assert.NotNull(m_Knx.Bus.WaitFor("> tdc($1203 $0A05 $00) $01"));
            Assert.Equal(5, CoreKnx.Engine.GetSecurityStatus().NumberOfAttempts);
        }

        [Fact]
        public void WrongOldCodesCountDownAndABlockedSystemKeepsTheCodes()
        {
            m_Knx.Add("urn:zone", "KnxAlarmZone", BasicType.AlarmZone, new List<int>(), "TargetAddress", "0A07", "UseServerGlobalCode", "False", "Code", "2468");
            m_Knx.Add("urn:local-alarm", "KnxGlobalAlarmControl", BasicType.GlobalAlarmControl, new List<int>(), "AlarmOnOffG1", "0A08", "UseServerGlobalCode", "False", "Code", "8642");
            m_Knx.Add("urn:global-zone", "KnxAlarmZone", BasicType.AlarmZone, new List<int>(), "TargetAddress", "0A09");
            CoreKnx.HomeServer.SetServerSecurityGlobalCode("1234");
            var statuses = new BlockingCollection<SecurityStatusDataContract>();
            Action<SecurityStatusDataContract> listener = statuses.Add;
            CoreKnx.Engine.SecurityStatusChanged += listener;
            // BLOCKING_TIMEOUT is static and shared by the whole process. It is shortened to one
            // second so the block below ends quickly, and the finally block restores it and
            // removes the listener even when an assert fails.
            TimeSpan blocking = SecurityDeviceManager.BLOCKING_TIMEOUT;
            SecurityDeviceManager.BLOCKING_TIMEOUT = TimeSpan.FromSeconds(1);
            try
            {
                // Five wrong old codes are spread over the three devices by left % 3. Left 4 hits
                // urn:local-alarm, 3 urn:zone, 2 urn:global-zone, 1 urn:local-alarm and 0
                // urn:zone. After each attempt the count left equals left, ending at 0.
                for (int left = 4; left >= 0; left--)
                {
                    Assert.Equal(ChangeCodeResult.OldCodeInvalid, ChangeCode(new[] { "urn:zone", "urn:local-alarm", "urn:global-zone" }[left % 3], "1111", "1357"));
                    Assert.Equal(left, CoreKnx.Engine.GetSecurityStatus().NumberOfAttempts);
                }
                // With no attempts left the system is blocked, so even each device's right old
                // code is refused: its own Code, or the server's 1234 for the zone without one.
                Assert.Equal(ChangeCodeResult.OldCodeInvalid, ChangeCode("urn:zone", "2468", "1357"));
                Assert.Equal(ChangeCodeResult.OldCodeInvalid, ChangeCode("urn:local-alarm", "8642", "1357"));
                Assert.Equal(ChangeCodeResult.OldCodeInvalid, ChangeCode("urn:global-zone", "1234", "1234"));

                // The block ends after the blocking time; then the codes can be changed.
                SecurityStatusDataContract status;
                // Drains status events until one reports 5 attempts again, which marks the end of
                // the block. It also stops when no event arrives within 10 seconds, and the assert
                // below then fails.
                while (statuses.TryTake(out status, 10000) && status.NumberOfAttempts != 5)
                {
                }
                Assert.Equal(5, CoreKnx.Engine.GetSecurityStatus().NumberOfAttempts);
                // After the block the same right codes succeed, showing that blocking left each
                // code unchanged.
                Assert.Equal(ChangeCodeResult.Success, ChangeCode("urn:zone", "2468", "1357"));
                Assert.Equal(ChangeCodeResult.Success, ChangeCode("urn:local-alarm", "8642", "1357"));
                Assert.Equal(ChangeCodeResult.Success, ChangeCode("urn:global-zone", "1234", "1234"));
            }
            finally
            {
                SecurityDeviceManager.BLOCKING_TIMEOUT = blocking;
                CoreKnx.Engine.SecurityStatusChanged -= listener;
            }
        }

        /// <summary>
        /// Sends ChangeCode and unpacks the response: Assert.Single requires exactly one result,
        /// which is cast to ChangeCodeMethodResult to read the outcome.
        /// </summary>
        private static ChangeCodeResult ChangeCode(string urn, string oldCode, string newCode)
        {
            return ((ChangeCodeMethodResult)Assert.Single(Send(urn, "ChangeCode", oldCode, newCode).ActionResponse.Results)).Result;
        }

        [Fact]
        public void HouseStatusChangeReachesTheIceClients()
        {
            // Opens a real client session over loopback in real-time eventing mode; the using
            // block disposes the manager at the end.
            using (var client = new CommunicationManager())
            {
                ClientSession session = client.CreateSession("127.0.0.1", EventingMode.RealTime, false);
                var statuses = new BlockingCollection<HouseStatus>();
                session.AutomationServant.HouseStatusChanged += (s, e) => statuses.Add(e.Data);

                // The change must reach the client both as a pushed HouseStatusChanged event and
                // through a direct GetHouseStatus read.
                CoreKnx.HomeServer.SetHouseStatus((int)HouseStatusState.Night);

                HouseStatus status;
                Assert.True(statuses.TryTake(out status, 10000), "no HouseStatusChanged pushed to the client");
                Assert.Equal(HouseStatus.Night, status);
                Assert.Equal(HouseStatus.Night, session.AutomationServant.GetHouseStatus());
            }
        }

        [Fact]
        public void APropertyListReadNamingARemovedDeviceIsAnswered()
        {
            // The probe is attached to the core's message gateway and collects response messages
            // of the given type.
            var probe = new Probe(typeof(DevicePropertyListReadResponseMessage));
            Core.Instance.MessageGateway.Attach(probe);
            try
            {
                // As the measuring engine asks for a measured device that has since been removed.
                probe.FireMessage(new DevicePropertyListReadMessage("urn:removed-meter", "VolumeCount"));
                // Polls up to 100 times at 100 ms each, about 10 seconds, and stops as soon as
                // anything arrives.
                for (int i = 0; i < 100 && probe.Received.Count == 0; i++)
                    Thread.Sleep(100);
                // Reads the received list under a lock on it. Assert.Single requires exactly one
                // reply, whose value list for the unknown URN must be empty.
                lock (probe.Received)
                    Assert.Empty(((DevicePropertyListReadResponseMessage)Assert.Single(probe.Received)).DevicePropertyValues["urn:removed-meter"]);
            }
            finally
            {
                // Detaching and stopping in finally keeps the probe from receiving on the shared
                // gateway after this test.
                Core.Instance.MessageGateway.Detach(probe);
                probe.Stop();
            }
        }
    }
}
