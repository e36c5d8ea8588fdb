/*
 * Runs the live server's measuring engine against KNX devices on a bus process. Wall-switch
 * presses are written to the bus until the engine has cached a measure; the buffer is then flushed
 * and a client session reads the stored history back. The CoreKnx fixture is shared by the whole
 * class and adds the devices, while each test gets its own CommunicationManager, disposed after
 * it. Every property is created in DALAccessor's data layer, which both the engine and the
 * client's history servant read. Two tests reach the engine's private data manager by reflection
 * to drive its buffer cleaning and its flushing thread directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Engine.MeasuringEngine;
using HomeAutomation.Tests.Devices.Engine;
using Xunit;
using EventingMode = Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.EventingMode;

namespace HomeAutomation.Tests.Measures
{
    /// <summary>
    /// The measuring engine in the server (Core): KNX devices on the SIM-KNX stand-in (CoreKnx), their measured properties recorded and read back by period by an Ice
    /// client (025's history servant), and the tariff the bus switches to recorded in the subscription; the measures still buffered
    /// when the server stops are stored by the stop.
    /// </summary>
    [Collection("Server")]
    public class MeasureTests : IClassFixture<CoreKnx>, IDisposable
    {
        /// <summary>
        /// Shared by every test in the class. Tests in the Server collection run one at a time, and
        /// devices added by one test stay there for the later tests.
        /// </summary>
        private readonly CoreKnx m_Knx;
        /// <summary>
        /// A new manager for each test, released in Dispose.
        /// </summary>
        private readonly CommunicationManager m_Client = new CommunicationManager();

        public MeasureTests(CoreKnx knx)
        {
            m_Knx = knx;
        }

        public void Dispose()
        {
            m_Client.Dispose();
        }

        private static DevicePropertyBO Measure(string urn, string property, MeasureDataType dataType, MeasureSavePolicy policy)
        {
            // Adds the property directly to the data layer, starting now. Callers vary only the
            // urn, name, data type and save policy.
            return DALAccessor.Instance.DataLayer.AddDeviceProperty(property, dataType, urn, 0, false, 0, null, DateTime.Now, MeasureType.SlowCounter,
                TimeSpan.Zero, 1048576, true, TimeSpan.FromDays(365), DateTime.Now, null, policy, 0, 0);
        }

        /// <summary>Sends the telegrams from a wall switch until the server shows their effect (its subscriptions are taken on its own threads).</summary>
        private void PressUntil(Func<int, string> telegram, Func<bool> done)
        {
            // Sends at most 60 presses, 500 ms apart (30 s), and stops as soon as done returns
            // true; the index lets each press carry a different value.
            for (int i = 0; i < 60 && !done(); i++)
            {
                m_Knx.Bus.Input.WriteLine("press " + telegram(i));
                // The line is flushed so it reaches the bus process before the wait starts.
                m_Knx.Bus.Input.Flush();
                Thread.Sleep(500);
            }
        }

        /// <summary>The stored history data of the property for today, as the client reads it ("" while none is stored).</summary>
        private static string History(ClientSession session, int devicePropertyId)
        {
            // Reads the histories from midnight to one hour ahead, keeps only rows with a positive
            // Id, and joins their data strings.
            return string.Concat(session.HistoryServant.GetMeasureHistoriesByDevicePropertyIdAndDates(devicePropertyId, DateTime.Today, DateTime.Now.AddHours(1))
                .Where(h => h.Id > 0).Select(h => session.HistoryServant.GetMeasureHistoryData(h.Id)));
        }

        [Fact]
        public void EnergyAndTemperatureAreRecordedAndReadBackByPeriodAndTheBusTariffIsApplied()
        {
            // The addresses 0C01 to 0C03 match the telegrams pressed below.
            m_Knx.Add("urn:energy-meter", "KnxElectricMeter", BasicType.ElectricMeter, new List<int> { 1 }, "ElectricalEnergyAddress", "0C01");
            m_Knx.Add("urn:living-temperature", "KnxTemperatureSensor", BasicType.TemperatureSensor, new List<int> { 1 }, "TemperatureIndicationAddress", "0C02");
            m_Knx.Add("urn:tariff-switch", "KnxElectricalTariff", BasicType.ElectricalTariff, new List<int> { 1 }, "ElectricalTariffAddress", "0C03");
            var dal = DALAccessor.Instance.DataLayer;
            SubscriptionBOV2 subscription = dal.AddSubscription("Home", MeasureDataType.ElectricalConsomation);
            TariffBO peak = dal.AddTariff("Peak", subscription.ID);
            // The peak tariff is tied to tariff number 2, the number the switch reports.
            peak.DeviceTariffId = 2;
            dal.SetTariff(peak, true);
            // The subscription is rewritten with the tariff switch's urn, so tariff telegrams from
            // that device set its current tariff.
            dal.SetSubscription(new SubscriptionBOV2(subscription.ID, "Home", "", "urn:tariff-switch", 0, 0, subscription.SubscriptionDataType, Guid.Empty, false, false), true);
            // The meter uses Cumulation and the temperature uses Basic; the energy history is
            // checked for a step of 500, the temperature history for its value.
            DevicePropertyBO energy = Measure("urn:energy-meter", "Energy", MeasureDataType.ElectricalConsomation, MeasureSavePolicy.Cumulation);
            DevicePropertyBO temperature = Measure("urn:living-temperature", "Temperature", MeasureDataType.Temperature, MeasureSavePolicy.Basic);
            var engine = (MeasuringEngine)Braroren.Open.Server.Core.Core.Instance[MeasuringEngine.ENGINEID];
            // True once the engine holds a cached measure for the property today.
            Func<DevicePropertyBO, bool> cached = p => engine.GetCachedMeasures(p.ID, DateTime.Today, DateTime.Now.AddHours(1), false) != null;

            // Presses until the subscription's current tariff is the peak one.
            PressUntil(i => "0C03 01 02", () => dal.GetSubscription(subscription.ID, false).CurrentTariffId == peak.ID);   // tariff 2 (peak)
            // Each press raises the meter by 500. For i = 0, 1000 = 03E8 is sent as "03 E8"; for i
            // = 1, 1500 is sent as "05 DC". Four hex digits cover all 60 presses, up to 30500.
            PressUntil(i => "0C01 04 00 00 " + (1000 + 500 * i).ToString("X4").Insert(2, " "), () => cached(energy));   // 1000, 1500, ... Wh
            PressUntil(i => "0C02 02 0C 33", () => cached(temperature));   // 21.5 °C
            // Flushed before the client reads, so that the buffered measures reach storage.
            engine.FlushAndCheck();

            ClientSession session = m_Client.CreateSession("127.0.0.1", EventingMode.RealTime, false);
            string energyHistory = "", temperatureHistory = "";
            // Up to 100 reads 200 ms apart (20 s), until both histories show data.
            for (int i = 0; i < 100 && (energyHistory == "" || temperatureHistory == ""); i++, Thread.Sleep(200))
            {
                energyHistory = History(session, energy.ID);
                temperatureHistory = History(session, temperature.ID);
            }
            // The energy history must hold 500, the step between two presses, not a meter reading.
            Assert.Contains("|500", energyHistory);
            Assert.Contains("|21.5", temperatureHistory);
            Assert.Equal(peak.ID, session.HistoryServant.GetSubscriptionById(subscription.ID, false).CurrentTariffId);
            // The subscription's tariff history must include the peak tariff's id.
            Assert.Contains(peak.ID.ToString(), session.HistoryServant.GetSubscriptionTariffHistory(subscription.ID));
        }

        /// <summary>The engine's buffer of measures (its data manager is internal to the engine).</summary>
        private static object DataManager(MeasuringEngine engine)
        {
            // Looks the field up by its private name; if the field is renamed, GetField returns
            // null and GetValue throws.
            return typeof(MeasuringEngine).GetField("m_MeasuringDataManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine);
        }

        [Fact]
        public void AMeasureNotYetFlushedOutlivesTheBufferCleaningAndIsStored()
        {
            m_Knx.Add("urn:kitchen-temperature", "KnxTemperatureSensor", BasicType.TemperatureSensor, new List<int> { 1 }, "TemperatureIndicationAddress", "0C22");
            DevicePropertyBO temperature = Measure("urn:kitchen-temperature", "Temperature", MeasureDataType.Temperature, MeasureSavePolicy.Basic);
            var engine = (MeasuringEngine)Braroren.Open.Server.Core.Core.Instance[MeasuringEngine.ENGINEID];
            PressUntil(i => "0C22 02 0C 33", () => engine.GetCachedMeasures(temperature.ID, DateTime.Today, DateTime.Now.AddHours(1), false) != null);   // 21.5 °C

            // The buffer cleaning of another id's flush, two hours on: the measure is past its deadline.
            object manager = DataManager(engine);
            // Looked up by its single DateTime parameter. A cut-off one minute ahead makes the
            // measure just cached older than the limit.
            manager.GetType().GetMethod("RemoveBufferOldValues", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(DateTime) }, null)
                .Invoke(manager, new object[] { DateTime.Now.AddMinutes(1) });
            // The flush must still store the measure that the cleaning passed over.
            engine.FlushAndCheck();

            ClientSession session = m_Client.CreateSession("127.0.0.1", EventingMode.RealTime, false);
            string history = "";
            for (int i = 0; i < 50 && history == ""; i++, Thread.Sleep(200))
            {
                history = History(session, temperature.ID);
            }
            Assert.Contains("|21.5", history);
        }

        [Fact]
        public void MeasuresStoredWhileTheBufferIsFlushedLeaveTheFlushingThreadRunning()
        {
            var engine = (MeasuringEngine)Braroren.Open.Server.Core.Core.Instance[MeasuringEngine.ENGINEID];
            object manager = DataManager(engine);
            // StoreMeasure is invoked by reflection with (id, value). The room urns are never
            // added as devices, so their values come only through this call.
            MethodInfo store = manager.GetType().GetMethod("StoreMeasure", BindingFlags.NonPublic | BindingFlags.Instance);
            // Eight rooms' temperatures, each stored by its device's own thread.
            DevicePropertyBO[] rooms = Enumerable.Range(1, 8).Select(room => Measure("urn:room-" + room, "Temperature", MeasureDataType.Temperature, MeasureSavePolicy.Basic)).ToArray();
            foreach (DevicePropertyBO room in rooms)
            {
                // Stores 19.0 until the engine caches a measure for the room, at most 50 tries 100
                // ms apart.
                for (int i = 0; i < 50 && engine.GetCachedMeasures(room.ID, DateTime.Today, DateTime.Now.AddHours(1), false) == null; i++, Thread.Sleep(100))
                {
                    store.Invoke(manager, new object[] { room.ID, 19.0 });
                }
            }
            engine.FlushAndCheck();
            // The flushing thread is read after the flush so that the test can watch whether it
            // stays alive.
            Thread flushing = (Thread)manager.GetType().GetField("m_DataFlushingThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);

            // Values 20 and 21 in turn for three seconds: every hundred of a room ask the flushing thread for a save.
            var watch = System.Diagnostics.Stopwatch.StartNew();
            Thread[] devices = rooms.Select(room => new Thread(() =>
            {
                // Each thread also stops once the flushing thread has died, so a failure ends the
                // test quickly.
                for (int i = 0; watch.ElapsedMilliseconds < 3000 && flushing.IsAlive; i++)
                {
                    // i % 2 alternates the value between 20.0 and 21.0.
                    store.Invoke(manager, new object[] { room.ID, 20.0 + i % 2 });
                }
            })).ToArray();
            Array.ForEach(devices, device => device.Start());
            Array.ForEach(devices, device => device.Join());
            // The flushing thread must survive eight threads storing at once.
            Assert.True(flushing.IsAlive);
        }

        [Fact]
        public void MeasuresPressedJustBeforeAStopAreStoredByTheStop()
        {
            m_Knx.Add("urn:bedroom-temperature", "KnxTemperatureSensor", BasicType.TemperatureSensor, new List<int> { 1 }, "TemperatureIndicationAddress", "0C12");
            DevicePropertyBO temperature = Measure("urn:bedroom-temperature", "Temperature", MeasureDataType.Temperature, MeasureSavePolicy.Basic);
            var engine = (MeasuringEngine)Braroren.Open.Server.Core.Core.Instance[MeasuringEngine.ENGINEID];
            // Presses until the engine has cached the 21.5 °C measure.
            PressUntil(i => "0C12 02 0C 33", () => engine.GetCachedMeasures(temperature.ID, DateTime.Today, DateTime.Now.AddHours(1), false) != null);   // 21.5 °C

            // Stop must write the buffered measure, and Start brings the server back for later
            // tests in the collection.
            Braroren.Open.Server.Core.Core.Instance.Stop();
            Braroren.Open.Server.Core.Core.Instance.Start();

            // Read once, without polling, so the measure must already be stored when Stop returns.
            Assert.Contains("|21.5", History(m_Client.CreateSession("127.0.0.1", EventingMode.RealTime, false), temperature.ID));
        }
    }
}
