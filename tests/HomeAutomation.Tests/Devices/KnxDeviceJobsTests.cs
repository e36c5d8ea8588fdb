/*
 * Builds KNX devices straight from (id, urn, name, configuration XML) and checks their bus traffic
 * both ways. Actions and property sets must come out as telegram strings on the configured group
 * addresses. Status telegrams fed into KNXFieldBusMessage must update the device's properties.
 * Config turns id/value pairs into the configuration document, Capture subscribes to the outgoing
 * KnxMessage event before the action, and Send wraps a method call as a DeviceAction that must
 * return error code 0. Each test builds its own devices, so tests share no state.
 */
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.KnxDevices;
using Xunit;

namespace HomeAutomation.Tests.Devices
{
    /// <summary>
    /// The KNX devices as the device controller creates them: (id, urn, name, configuration).
    /// </summary>
    public class KnxDeviceJobsTests
    {
        private static XmlDocument Config(params string[] idValues)
        {
            // Arguments are read as id, value pairs, so an odd count indexes past the end of the
            // array; values go into the XML as raw text, unescaped.
            string xml = "<Configuration>";
            for (int i = 0; i < idValues.Length; i += 2)
            {
                xml += "<Parameter id=\"" + idValues[i] + "\"><Value>" + idValues[i + 1] + "</Value></Parameter>";
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml + "</Configuration>");
            return doc;
        }

        private static List<string> Capture(IKnxDevice device)
        {
            List<string> sent = new List<string>();
            // The returned list stays attached to the event and fills as the device sends, so
            // Capture must run before the action whose telegrams are checked.
            device.KnxMessage += message => sent.Add(message.ToString());
            return sent;
        }

        private static void Send(IBasicDevice device, string method, params string[] parameters)
        {
            // Parameters are keyed by their position from 0, in the order given.
            Dictionary<int, string> p = new Dictionary<int, string>();
            for (int i = 0; i < parameters.Length; i++)
            {
                p[i] = parameters[i];
            }
            // A non-zero ErrorCode fails the test at the call itself, before any telegram is
            // compared.
            Assert.Equal(0, device.SendAction(new DeviceAction(device.Urn, method, p)).ResultData.ErrorCode);
        }

        [Fact]
        public void ActionsBecomeTelegramsOnTheConfiguredGroupAddresses()
        {
            // The target address is configured as "a01" but expected as $0A01, so this also checks
            // that an address is written as four upper-case hex digits.
            KnxBinaryOutput output = new KnxBinaryOutput(1, "urn:switch", "Switch", Config("TargetAddress", "a01", "StatusAddress", "0A11"));
            List<string> switched = Capture(output);
            Send(output, "SetTarget", "1");
            Assert.Equal(new[] { "tds($0A01 $00) $01" }, switched);

            KnxDimmableLight dimmer = new KnxDimmableLight(2, "urn:dimmer", "Dimmer", Config("LoadLevelTargetAddress", "0A02"));
            List<string> dimmed = Capture(dimmer);
            // Setting the property alone must send; 50 percent comes out as the byte 80 hex, 128
            // of 255.
            dimmer.LoadLevelTarget = 50;
            Assert.Equal(new[] { "tds($0A02 $01) $80 " }, dimmed);

            KnxShutter shutter = new KnxShutter(3, "urn:shutter", "Shutter", Config("UpDownAddress", "0A03"));
            List<string> moved = Capture(shutter);
            shutter.Close();
            Assert.Equal(new[] { "tds($0A03 $00) $01" }, moved);

            KnxHeatingCoolingThermostat thermostat = new KnxHeatingCoolingThermostat(4, "urn:heating", "Heating", Config("TargetComfortSetpointAddress", "0A04"));
            List<string> heated = Capture(thermostat);
            // The unit is passed as the enum's number. 21.5 °C is expected as the KNX two-byte
            // float 0C 33: exponent 1, mantissa 0x433 = 1075, and 0.01 × 1075 × 2 = 21.5.
            Send(thermostat, "SetTargetComfortSetpoint", ((int)TemperatureUnits.Celsius).ToString(), "21.5");
            Assert.Equal(new[] { "tds($0A04 $02) $0C $33 " }, heated);
        }

        [Fact]
        public void ThermostatsSendHeatingEnableOnTheTargetAddressAndRegisterTheStatusAddress()
        {
            XmlDocument config = Config("TargetAddress", "0A06", "StatusAddress", "0B06");
            // All three thermostat types share one configuration document, and each must send the
            // same telegram and list StatusAddress as its only address to register.
            foreach (IKnxDevice thermostat in new IKnxDevice[] { new KnxMixedCommandThermostat(10, "urn:mixed-command", "Heating", config),
                new KnxMixedThermostat(11, "urn:mixed", "Heating", config), new KnxHeatingCoolingThermostat(12, "urn:heating-cooling", "Heating", config) })
            {
                List<string> sent = Capture(thermostat);
                Send((IBasicDevice)thermostat, "SetTarget", "1");
                Assert.Equal(new[] { "tds($0A06 $00) $01" }, sent);
                Assert.Equal(new[] { "0B06" }, thermostat.ListOfAddressToRegister);
            }
        }

        [Fact]
        public void AFourBitModeThermostatTakesTheModeSetTo1AndNotTheModesSwitchedOff()
        {
            KnxMixedCommandThermostat thermostat = new KnxMixedCommandThermostat(13, "urn:four-bit", "Heating",
                Config("ComfortModeAddress", "0B21", "EconomyModeAddress", "0B22", "StandByModeAddress", "0B23", "BuildingProtectionModeAddress", "0B24"));
            foreach (string address in new[] { "0B21", "0B22", "0B23", "0B24" })
            {
                // Only the economy address reports 1; standby and building protection report 0
                // after it, so a mode switched off later must not replace the mode already set.
                byte value = (byte)(address == "0B22" ? 1 : 0);
                thermostat.KNXFieldBusMessage(new KnxMessage("1.1.7", address, new byte[] { value }, false, 0) { MessageType = FieldBusMessageType.Status });
            }
            Assert.Equal(HVACMode.Economy, thermostat.StatusHVACMode);
        }

        [Fact]
        public void StatusTelegramsUpdateTheDeviceProperties()
        {
            KnxDimmableLight dimmer = new KnxDimmableLight(5, "urn:dimmer2", "Dimmer", Config("LoadLevelStatusAddress", "0B01"));
            List<string> changed = new List<string>();
            dimmer.PropertyChanged += (sender, name, value, type) => changed.Add(name + "=" + value + "/" + type);
            // This is the inverse of the dimmer case above: 0x80, 128 of 255, reads back as
            // LoadLevel 50, and the change is reported with Status as its type.
            KnxMessage status = new KnxMessage("1.1.2", "0B01", new byte[] { 0x80 }, false, 0) { MessageType = FieldBusMessageType.Status };
            dimmer.KNXFieldBusMessage(status);
            Assert.Equal(50, dimmer.LoadLevel);
            Assert.Contains("LoadLevel=50/Status", changed);

            KnxTemperatureSensor sensor = new KnxTemperatureSensor(6, "urn:temp", "Temperature", Config("TemperatureIndicationAddress", "0B02"));
            // This telegram has no MessageType set, yet the sensor must still take the value.
            sensor.KNXFieldBusMessage(new KnxMessage("1.1.3", "0B02", new byte[] { 0x0C, 0x33 }, false, 0));
            Assert.Equal(21.5, sensor.Temperature, 2);
        }

        [Fact]
        public void StepUpWithoutADeltaStepParameterMovesTheDimmerByTwenty()
        {
            KnxDimmableLight dimmer = new KnxDimmableLight(7, "urn:dimmer3", "Dimmer", Config("LoadLevelTargetAddress", "0A02", "LoadLevelStatusAddress", "0B01"));
            // Status 0x80 puts the current level at 50 before the step.
            dimmer.KNXFieldBusMessage(new KnxMessage("1.1.2", "0B01", new byte[] { 0x80 }, false, 0) { MessageType = FieldBusMessageType.Status });
            List<string> stepped = Capture(dimmer);
            Send(dimmer, "StepUp");

            // A second dimmer set to 70 gives the expected telegram, which is 50 plus the default
            // step of 20.
            KnxDimmableLight reference = new KnxDimmableLight(8, "urn:dimmer4", "Dimmer", Config("LoadLevelTargetAddress", "0A02"));
            List<string> expected = Capture(reference);
            reference.LoadLevelTarget = 70;
            Assert.Equal(expected, stepped);
        }

        [Fact]
        public void AZeroMeterReadingIsNotBookedAsTheNextReadingsConsumption()
        {
            KnxElectricMeter meter = new KnxElectricMeter(9, "urn:meter", "Meter", Config("ElectricalEnergyAddress", "0C01"));
            foreach (int reading in new[] { 1000, 0, 1500 })
            {
                // Each reading is packed big-endian into four bytes; 1000 becomes 00 00 03 E8.
                byte[] value = { (byte)(reading >> 24), (byte)(reading >> 16), (byte)(reading >> 8), (byte)reading };
                meter.KNXFieldBusMessage(new KnxMessage("1.1.4", "0C01", value, false, 0));
            }
            double booked = 0;
            meter.EnergyHistories.ForEach(history => booked += history.Energy);
            // Only the step from 1000 to 1500 may be booked. Had the 0 counted as a reading, 1500
            // would be booked whole, or a drop of 1000 would be set against it.
            Assert.Equal(500, booked);
        }

        [Fact]
        public void TariffStatusIsStoredWithoutBeingSentBackOnTheTargetAddress()
        {
            KnxElectricalTariff tariff = new KnxElectricalTariff(7, "urn:tariff", "Tariff", Config("ElectricalTariffAddress", "0B03", "TargetElectricalTariffAddress", "0A05"));
            List<string> sent = Capture(tariff);
            // Value 2 arrives on the status address, and nothing may be echoed back onto the
            // target address.
            tariff.KNXFieldBusMessage(new KnxMessage("1.1.4", "0B03", new byte[] { 0x02 }, false, 0) { MessageType = FieldBusMessageType.Status });
            Assert.Equal(2, tariff.Tariff);
            Assert.Empty(sent);
        }

        [Fact]
        public void CoolingIndicationIsStoredAsTheHeatingCoolingMode()
        {
            KnxHeatingCoolingThermostat thermostat = new KnxHeatingCoolingThermostat(8, "urn:heating2", "Heating", Config("HeatingCoolingModeIndicationAddress", "0B04"));
            thermostat.KNXFieldBusMessage(new KnxMessage("1.1.5", "0B04", new byte[] { (byte)HeatingCoolingMode.Heating }, false, 0) { MessageType = FieldBusMessageType.Status });
            // The later indication must win, so the stored mode follows the bus instead of keeping
            // the first value.
            thermostat.KNXFieldBusMessage(new KnxMessage("1.1.5", "0B04", new byte[] { (byte)HeatingCoolingMode.Cooling }, false, 0) { MessageType = FieldBusMessageType.Status });
            Assert.Equal(HeatingCoolingMode.Cooling, thermostat.HeatingCoolingMode);
        }

        [Fact]
        public void ALevelStatusIsReportedAsTheNewVentilationSpeed()
        {
            // Value 1 arrives on the level-2 address and speed 2 is expected, so the level comes
            // from the address the status arrives on, not from its value.
            KnxVentilation fan = new KnxVentilation(9, "urn:fan", "Fan", Config("FanLevel2StatusAddress", "0B05"));
            List<string> changed = new List<string>();
            // The speed is reported on another thread after the delay, so the list is locked on
            // both sides.
            fan.PropertyChanged += (sender, name, value, type) => { lock (changed) changed.Add(name + "=" + value); };
            fan.KNXFieldBusMessage(new KnxMessage("1.1.6", "0B05", new byte[] { 0x01 }, false, 0) { MessageType = FieldBusMessageType.Status });
            // The level is evaluated one second after the last level status.
            System.Threading.Thread.Sleep(2000);
            lock (changed) Assert.Contains("VentilationSpeed=2", changed);
        }
    }
}
