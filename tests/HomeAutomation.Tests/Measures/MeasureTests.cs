using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.HomeServer;
using Braroren.Open.Server.Engine.MeasuringEngine;
using HomeAutomation.Tests.Controllers;
using Xunit;
using EventingMode = Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.EventingMode;

namespace HomeAutomation.Tests.Measures
{
    /// <summary>
    /// The measuring engine in the server (Core): KNX devices on the SIM-KNX stand-in (the controller connected to it
    /// as the configurator does, KnxConnect), their measured properties recorded and read back by period by an Ice
    /// client (025's history servant), and the tariff the bus switches to recorded in the subscription.
    /// </summary>
    [Collection("Server")]
    public class MeasureTests : IDisposable
    {
        private readonly StandIn m_Bus;
        private readonly HomeServerDevice m_HomeServer = (HomeServerDevice)Braroren.Open.Server.Core.Core.Instance["HomeServer"];
        private readonly CommunicationManager m_Client = new CommunicationManager();

        public MeasureTests()
        {
            string link = "/tmp/knx-measures-" + Guid.NewGuid().ToString("N");
            m_Bus = new StandIn("knx/knxsim.py", "--link " + link);
            m_HomeServer.KnxConnect(link);
        }

        public void Dispose()
        {
            m_Client.Dispose();
            m_HomeServer.KnxDisconnect();
            m_Bus.Dispose();
        }

        private static void AddKnxDevice(string urn, string type, string addressName, string address)
        {
            var configuration = new XmlDocument();
            configuration.LoadXml("<Configuration><DeviceParameters><Parameter id=\"" + addressName + "\"><Value>" + address
                + "</Value></Parameter></DeviceParameters></Configuration>");
            DALAccessor.Instance.DataLayer.AddDevice(type, "", urn, configuration, "Braroren.Open.Server.Devices.KnxDevices.Knx" + type,
                new List<int> { 1 }, type, FieldBusType.KNX, "", 0);
            var devices = (IDeviceEngine)Braroren.Open.Server.Core.Core.Instance["DeviceEngine"];
            for (int i = 0; i < 100 && devices[urn] == null; i++)
                Thread.Sleep(100);
        }

        private static DevicePropertyBO Measure(string urn, string property, MeasureDataType dataType, MeasureSavePolicy policy)
        {
            return DALAccessor.Instance.DataLayer.AddDeviceProperty(property, dataType, urn, 0, false, 0, null, DateTime.Now, MeasureType.SlowCounter,
                TimeSpan.Zero, 1048576, true, TimeSpan.FromDays(365), DateTime.Now, null, policy, 0, 0);
        }

        private void Press(string telegram)
        {
            m_Bus.Input.WriteLine("press " + telegram);
            m_Bus.Input.Flush();
            Thread.Sleep(300);
        }

        /// <summary>The stored history data of the property for today, as the client reads it ("" while none is stored).</summary>
        private static string History(ClientSession session, int devicePropertyId)
        {
            return string.Concat(session.HistoryServant.GetMeasureHistoriesByDevicePropertyIdAndDates(devicePropertyId, DateTime.Today, DateTime.Now.AddHours(1))
                .Where(h => h.Id > 0).Select(h => session.HistoryServant.GetMeasureHistoryData(h.Id)));
        }

        [Fact]
        public void EnergyAndTemperatureAreRecordedAndReadBackByPeriodAndTheBusTariffIsApplied()
        {
            AddKnxDevice("urn:meter", "ElectricMeter", "ElectricalEnergyAddress", "0C01");
            AddKnxDevice("urn:living", "TemperatureSensor", "TemperatureIndicationAddress", "0C02");
            AddKnxDevice("urn:tariff", "ElectricalTariff", "ElectricalTariffAddress", "0C03");
            var dal = DALAccessor.Instance.DataLayer;
            SubscriptionBOV2 subscription = dal.AddSubscription("Home", MeasureDataType.ElectricalConsomation);
            TariffBO peak = dal.AddTariff("Peak", subscription.ID);
            peak.DeviceTariffId = 2;
            dal.SetTariff(peak, true);
            dal.SetSubscription(new SubscriptionBOV2(subscription.ID, "Home", "", "urn:tariff", 0, 0, subscription.SubscriptionDataType, Guid.Empty, false, false), true);
            DevicePropertyBO energy = Measure("urn:meter", "Energy", MeasureDataType.ElectricalConsomation, MeasureSavePolicy.Cumulation);
            DevicePropertyBO temperature = Measure("urn:living", "Temperature", MeasureDataType.Temperature, MeasureSavePolicy.Basic);
            Thread.Sleep(1000); // the device engine takes the engine's subscriptions on its own thread

            Press("0C03 01 02");            // tariff 2 (peak)
            Press("0C01 04 00 00 03 E8");   // 1000 Wh
            Press("0C01 04 00 00 05 DC");   // 1500 Wh: 500 consumed
            Press("0C02 02 0C 33");         // 21.5 °C
            ((MeasuringEngine)Braroren.Open.Server.Core.Core.Instance[MeasuringEngine.ENGINEID]).FlushAndCheck();

            ClientSession session = m_Client.CreateSession("127.0.0.1", EventingMode.RealTime, false);
            string energyHistory = "", temperatureHistory = "";
            for (int i = 0; i < 50 && (energyHistory == "" || temperatureHistory == ""); i++, Thread.Sleep(200))
            {
                energyHistory = History(session, energy.ID);
                temperatureHistory = History(session, temperature.ID);
            }
            Assert.Contains("|500", energyHistory);
            Assert.Contains("|21.5", temperatureHistory);
            Assert.Equal(peak.ID, session.HistoryServant.GetSubscriptionById(subscription.ID, false).CurrentTariffId);
            Assert.Contains(peak.ID.ToString(), session.HistoryServant.GetSubscriptionTariffHistory(subscription.ID));
        }
    }
}
