using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Xunit;

namespace HomeAutomation.Tests.Devices.Engine
{
    /// <summary>
    /// Rooms (groups) of the running server holding KNX lights, a dimmer, shutters and a thermostat on the SIM-KNX
    /// stand-in: an action sent to the room reaches the bus, and the room's state follows its devices.
    /// </summary>
    [Collection("Server")]
    public class CoreRoomJobsTests : IClassFixture<CoreKnx>
    {
        private readonly CoreKnx m_Knx;

        public CoreRoomJobsTests(CoreKnx knx)
        {
            m_Knx = knx;
        }

        /// <summary>
        /// Each name must be unique, since the id is looked up by name with Single on a shared
        /// server.
        /// </summary>
        private static int NewRoom(string name)
        {
            CoreKnx.HomeServer.CreateContainer(name, "L0_A_A_0001", "", ContainerType.Group);
            return CoreKnx.HomeServer.GetAllGroups().Single(g => g.Group.Name == name).Group.ID;
        }

        private static int Send(int room, string method, params string[] parameters)
        {
            var values = new Dictionary<int, string>();
            for (int i = 0; i < parameters.Length; i++)
                values[i] = parameters[i];
            // The room id stands as the urn of the action.
            return CoreKnx.Engine.SendActions(new List<DeviceAction> { new DeviceAction(room.ToString(), method, values) }).ActionResult.ErrorCode;
        }

        private void Press(string address, string value)
        {
            m_Knx.Bus.Input.WriteLine("press " + address + " 00 " + value);
            m_Knx.Bus.Input.Flush();
        }

        /// <summary>The room's property (as the number clients read) once it has the value (10 s at most).</summary>
        private static int RoomProperty(int room, string property, int value)
        {
            // If the value never shows up, the last value read is returned so the assertion shows
            // it.
            int current = -1;
            for (DateTime end = DateTime.Now.AddSeconds(10); current != value && DateTime.Now < end; Thread.Sleep(100))
                current = Convert.ToInt32(CoreKnx.Engine[room.ToString()].DeviceProperties.Properties[property]);
            return current;
        }

        [Fact]
        public void ARoomSwitchesItsLightAndDimmerAndIsOnWhileOneOfThemIs()
        {
            int room = NewRoom("Room of lights");
            // Separate target and status addresses: sending writes to the first, presses on the
            // second change the device's state.
            m_Knx.Add("urn:room-light", "KnxBinaryLight", BasicType.BinaryLight, new List<int> { room }, "TargetAddress", "0A11", "StatusAddress", "0B11");
            m_Knx.Add("urn:room-dimmer", "KnxDimmableLight", BasicType.DimmableLight, new List<int> { room }, "TargetAddress", "0A12", "StatusAddress", "0B12");
            // Stored under the type's own name, which the house configuration sorts by (not under a name that aliases it).
            Assert.Equal("BinaryLight", DALAccessor.Instance.DataLayer.GetDeviceByUrn("urn:room-light").BaseType);

            // One action on the room switches both devices.
            Assert.Equal(0, Send(room, "SetTarget", "1"));
            Assert.NotNull(m_Knx.Bus.WaitFor("> tdc($1203 $0A11 $00) $01"));
            Assert.NotNull(m_Knx.Bus.WaitFor("> tdc($1203 $0A12 $00) $01"));

            Press("0B11", "01");
            Assert.Equal(1, RoomProperty(room, "PowerState", 1));
            Press("0B12", "01");
            Press("0B11", "00");
            // The pause gives a wrong PowerState time to show; the room must stay on while the
            // dimmer is on.
            Thread.Sleep(1000);
            Assert.Equal(1, RoomProperty(room, "PowerState", 1));
            Press("0B12", "00");
            // The room is off only once both devices are off.
            Assert.Equal(0, RoomProperty(room, "PowerState", 0));
        }

        [Fact]
        public void ARoomClosesItsShuttersAndIsClosingWhileOneIsClosed()
        {
            int room = NewRoom("Room of shutters");
            // Only this shutter has a state address, so its state alone drives the room's state.
            m_Knx.Add("urn:room-shutter", "KnxShutter", BasicType.Shutter, new List<int> { room }, "UpDownAddress", "0A13", "StateAddress", "0B13");
            // The shutter a Map-X import makes.
            m_Knx.Add("urn:room-mixed-shutter", "KnxMixedShutter", BasicType.MixedShutter, new List<int> { room }, "UpDownAddress", "0A14");

            Assert.Equal(0, Send(room, "Close"));
            Assert.NotNull(m_Knx.Bus.WaitFor("> tdc($1203 $0A13 $00) $01"));
            Assert.NotNull(m_Knx.Bus.WaitFor("> tdc($1203 $0A14 $00) $01"));

            // While one shutter is closed, the room reports Closing.
            Press("0B13", "02"); // closed
            Assert.Equal((int)ShutterState.Closing, RoomProperty(room, "CurrentState", (int)ShutterState.Closing));
            Press("0B13", "01"); // opened
            Assert.Equal((int)ShutterState.Open, RoomProperty(room, "CurrentState", (int)ShutterState.Open));
        }

        [Fact]
        public void ARoomSetsTheModeOfItsThermostat()
        {
            int room = NewRoom("Room of a thermostat");
            m_Knx.Add("urn:room-thermostat", "KnxThermostat", BasicType.Thermostat, new List<int> { room }, "TargetHVACModeAddress", "0A15");

            Assert.Equal(0, Send(room, "SetTargetMode", ((int)HVACMode.Economy).ToString()));
            Assert.NotNull(m_Knx.Bus.WaitFor("> tdc($1203 $0A15 $01) $03"));
        }

        [Fact]
        public void ARoomMovedToTheTopAndBackUnderItsFloorIsSwitchedWithTheFloorAgain()
        {
            int floor = NewRoom("Floor of a moved room");
            int room = NewRoom("Moved room");
            m_Knx.Add("urn:moved-room-light", "KnxBinaryLight", BasicType.BinaryLight, new List<int> { room }, "TargetAddress", "0A16");
            // Under the floor, to the top level (parent 0), then back under the floor.
            foreach (int parent in new[] { floor, 0, floor })
            {
                var group = DALAccessor.Instance.DataLayer.GetGroupByID(room);
                group.ParentID = parent;
                CoreKnx.HomeServer.SetGroup(group);
            }

            // After the moves, an action on the floor must still reach the room's light.
            Assert.Equal(0, Send(floor, "SetTarget", "1"));
            Assert.NotNull(m_Knx.Bus.WaitFor("> tdc($1203 $0A16 $00) $01"));
        }
    }
}
