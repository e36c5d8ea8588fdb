/*
 * Buffers measures produced by per-measure meters, writes them on a background thread into zipped
 * XML history entries through the data layer, and also maintains zipped subscription and tariff
 * histories and trims stored data by size and age. Raw values enter through StoreMeasures,
 * StoreMeasure or StoreLastMeasures, are turned into Measure objects by the matching meter and are
 * appended to m_MeasureBuffer by ProcessMeasure. Once an id holds 100 unflushed measures,
 * FlushMeasures queues it, starts the flushing thread if none is running and signals it.
 * SaveMeasures then copies the queued unflushed measures, appends them to the latest history entry
 * or opens a new one, and marks them flushed. Flushed measures stay in the buffer, so
 * GetCachedMeasures can read them, until they are older than two hours. Each shared collection is
 * guarded by a lock on itself.
 */
using Braroren.Framework.IO.Compression;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.MeasuringEngine.DataSerialization;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    /// <summary>
    /// Perform all measures operations : buffering, saving, and locating in buffer...
    /// </summary>
    class MeasuringDataManager
    {
        /// <summary>
        /// Min historic size (in KB) before the flush is done
        /// Files weight calculation :
        ///     Measure xml entry size (when consistent data assumption enabled) = 39b
        ///     10240b / 39b = 262 measures
        ///     262 measures * 100 period = 26200s / 3600 = 7.2h of measure
        ///     
        ///     When consistent data assumption disabled, the entry is twice a
        ///     normal one, that makes 39 * 2 = 78b
        ///     10240b / 78b = 131 measures
        ///     131 measures * 100 period = 13100s / 3600 = 3.6 hours
        ///     
        ///     If we add value in specific attribute in the xml entry, such as
        ///     a moveaTariffId in rank 3 to an electrical consumption in balance...
        ///     (after a full domovea installation)
        ///     4 * (charMultiplicator sequence ('0' <=> '?')(8) + 2 number characters (&lt; 100 cf multiplier) + tariffId sequence (&lt; 20) + multiplier bitfield )
        ///     ~4 * 45 = 180, with a mix of normal and inconsistent entries we have about 99 57 measures * 100 period = 5700s = 95min
        ///     
        ///     100 historics * 50 = 5000 ko = 5 Mo
        /// </summary>
        private const Int32 NUMBER_OF_MEASURES_BEFORE_FLUSH = 100;
        /// <summary>
        /// Upper bound on the stored size of the latest history entry: SaveMeasures only appends to
        /// that entry while its MeasuresSize is below this value, otherwise it opens a new entry.
        /// </summary>
        private const Int32 MAX_MEASURE_SIZE = 1024 * 10; // Max history entry size : 10 KB
        private const Int32 MAX_SUBSCRIPTION_HISTORY_SIZE = 102400; // Min history size in KB
        private const Int32 MAX_TARIFF_HISTORY_SIZE = 102400; // Min history size in KB
        /// <summary>
        /// 1024 * 1024 * 60 = 62,914,560 bytes, the total measure history size used by the global
        /// CheckDataBaseSize.
        /// </summary>
        private const Int32 MAX_DATABASE_SIZE = 1024 * 1024 * 60; // 60 Mo
        /// <summary>
        /// Applied as 95 / 100.0 = 0.95, so the global check triggers above 59,768,832 bytes and
        /// the per-measure check above 95% of the configuration's MaxSize.
        /// </summary>
        private const Int32 MAX_OCCUPATION_PERCENT = 95; // Max database occupation of a measure before cleaning
        /// <summary>
        /// Number of oldest history entries passed to RemoveOldestMeasure each time a size check
        /// triggers.
        /// </summary>
        private const Int32 NB_OF_MEASURES_ENTRIES_TO_REMOVE = 2; // 2 x MAX_MEASURE_SIZE
        /// <summary>
        /// Used by the parameterless RemoveBufferOldValues: flushed measures dated more than 120
        /// minutes before now are dropped from memory.
        /// </summary>
        private const Int32 BUFFER_DATA_ALIVE_PERIOD = 120;  // Minutes  => 2 hours before cleaning
        
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.MeasuringEngine");
        private static readonly ILog SYSTEM_LOGGER = LogManager.GetLogger("SystemInfoLogger");

        /// <summary>
        /// Starts unsignaled; each Set releases one WaitOne in FlushData, and several Sets made
        /// before the thread waits again still release it only once.
        /// </summary>
        private readonly AutoResetEvent m_RaiseFlushingThread = new AutoResetEvent(false);

        #region Attributes
        /// <summary>
        /// Recreated by CheckAndStartFlushingThread whenever it is null or has already ended, so a
        /// thread that left its loop is replaced on the next flush request.
        /// </summary>
        private Thread m_DataFlushingThread;
        /// <summary>
        /// Ids the next SaveMeasures pass must write; FlushMeasures and the FlushAll methods
        /// replace the whole list rather than appending to it, and SaveMeasures clears it once it
        /// has taken its copy.
        /// </summary>
        private List<int> m_MeasureIdQueue;
        /// <summary>
        /// Set by FlushAllDataAndKillThread; makes FlushData leave its loop after a pass that ends
        /// with an empty queue.
        /// </summary>
        private bool m_KillAfterFlush;
        /// <summary>
        /// Cleared by StopFlushingThread so FlushData leaves its loop after its next wake-up.
        /// </summary>
        private bool m_ContinueFlushingThread = true;
        // measureId, List of Measures (contain all value with the same id) <--> Id's dictionary
        // A list of Measure is the description of a transaction (row, entry)
        private readonly Dictionary<Int32, List<Measure>> m_MeasureBuffer;
        // measure configontainers
        // The cache containing all measure configuration (key is measure id, value is MeasureConfiguration)
        private readonly Dictionary<Int32, MeasureConfiguration> m_Measures;
        /// <summary>
        /// id Measure <--> IMeasureMeter
        /// </summary>
        private readonly Dictionary<int, IMesureMeter> m_MesureMeters;
        #endregion

        #region Initialization
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="measures">measures configurations</param>
        internal MeasuringDataManager(Dictionary<Int32, MeasureConfiguration> measures)
        {
            m_MeasureBuffer = new Dictionary<int, List<Measure>>();
            m_MeasureIdQueue = new List<int>();
            // The configuration dictionary is kept by reference, not copied, so RemoveMeter's
            // removals also change the caller's dictionary.
            m_MesureMeters = new Dictionary<int, IMesureMeter>();
            // Retrieve all measure configurations
            m_Measures = measures;
        }
        #endregion
        #region Storing
        /// <summary>
        /// Stores a measure submitted by a device
        /// </summary>
        /// <param name="measures">measures data received from a device</param>
        internal void StoreMeasures(Dictionary<Int32, object> measures)
        {
            // A null dictionary does nothing; ids without a registered meter are skipped, and all
            // ids that reach the flush threshold during this call are queued together in one
            // FlushMeasures call at the end.
            if (measures != null)
            {
                List<Int32> measuresToFlush = new List<int>();

                foreach (Int32 measureId in measures.Keys)
                {
                    // Retrieve measure buffer
                    List<Measure> measure;
                    lock (m_MeasureBuffer) { m_MeasureBuffer.TryGetValue(measureId, out measure); }

                    // Retrieve measure configuration
                    IMesureMeter mesureMeter;
                    lock (m_MesureMeters) { m_MesureMeters.TryGetValue(measureId, out mesureMeter); }

                    if (mesureMeter != null)
                    {
                        // The meter converts the device's raw value into a Measure; a null result
                        // is ignored by ProcessMeasure.
                        Measure measureToStore = mesureMeter.GetMesure(measures[measureId]);
                        ProcessMeasure(measureToStore, mesureMeter, measuresToFlush);
                    }
                }
                if (measuresToFlush.Count > 0)
                {
                    FlushMeasures(measuresToFlush);
                }
            }
        }

        /// <summary>
        /// Formats the value, appends the measure to its id's buffer list (creating the list on
        /// first use) and adds the id to measuresToFlush when the list holds 100 or more unflushed
        /// measures, e.g. 99 pending plus this one gives 100 and queues it. Null measure or meter
        /// does nothing.
        /// </summary>
        private void ProcessMeasure(Measure measure, IMesureMeter meter, List<Int32> measuresToFlush)
        {
            if (measure != null && meter != null)
            {
                List<Measure> dataList;
                Int32 count;
                // The buffer lock covers the list too, so the flushing thread never enumerates
                // it while a measure is added.
                lock (m_MeasureBuffer)
                {
                    m_MeasureBuffer.TryGetValue(meter.MesureCfg.Id, out dataList);
                    measure.Value = SerializerTools.FormatData(measure.Value);
                    if (dataList == null)
                    {
                        dataList = new List<Measure>();
                        m_MeasureBuffer.Add(meter.MesureCfg.Id, dataList);
                    }
                    dataList.Add(measure);

                    // Store measure if it has directly a timestamp for wich we can save it (like consumption counter)
                    count = dataList.FindAll(delegate(Measure m) { return m.Flushed == false; }).Count;
                }
                // The count is taken inside the lock but compared outside it, so the flush
                // decision uses the state right after this measure was added.
                if (count >= NUMBER_OF_MEASURES_BEFORE_FLUSH)
                {
                    measuresToFlush.Add(meter.MesureCfg.Id);
                }
            }
        }

        /// <summary>
        /// Asks every meter for its measure at the given time and buffers each non-null result; the
        /// meters lock is held for the whole loop, so meters cannot be added or removed while this
        /// runs.
        /// </summary>
        internal void StoreLastMeasures(DateTime time)
        {
            List<Int32> measuresToFlush = new List<int>();
            lock (m_MesureMeters)
            {
                foreach (IMesureMeter meter in m_MesureMeters.Values)
                {
                    Measure mesure = meter.GetLastMeasure(time);
                    ProcessMeasure(mesure, meter, measuresToFlush);
                }
            }
            if (measuresToFlush.Count > 0)
            {
                FlushMeasures(measuresToFlush);
            }
        }

        /// <summary>
        /// Stores a measure submitted by a device
        /// </summary>
        /// <param name="measures">measures data received from a device</param>
        internal void StoreMeasure(Int32 measureConfigurationId, object value)
        {
            // Single-value form of StoreMeasures: ids of zero or below and null values are
            // ignored, and a flush is requested only when this one measure reaches the threshold.
            if (measureConfigurationId > 0 && value != null)
            {
                List<Int32> measuresToFlush = new List<int>();

                // Retrieve measure configuration
                IMesureMeter mesureMeter = null;
                lock (m_MesureMeters) { m_MesureMeters.TryGetValue(measureConfigurationId, out mesureMeter); }

                if (mesureMeter != null)
                {
                    Measure measureToStore = mesureMeter.GetMesure(value);
                    ProcessMeasure(measureToStore, mesureMeter, measuresToFlush);

                    if (measuresToFlush.Count > 0)
                    {
                        FlushMeasures(measuresToFlush);
                    }
                }
            }
        }
        #region Subscription and Tariff history

        /// <summary>
        /// Records the subscription change with the current local time.
        /// </summary>
        internal void StoreSubscription(int subscriptionId, object value)
        {
            StoreSubscription(subscriptionId, value, DateTime.Now);
        }

        /// <summary>
        /// True while the flushing thread exists and has not ended, since Join(0) returns false for
        /// a running thread and true for a finished one.
        /// </summary>
        public Boolean Check()
        {
            return m_DataFlushingThread != null && !m_DataFlushingThread.Join(0);
        }

        /// <summary>
        /// Reads the zipped history for the subscription, appends one change dated date (or creates
        /// a new history when none is stored), then zips and writes the whole history back. Ids of
        /// zero or below do nothing.
        /// </summary>
        internal void StoreSubscription(int subscriptionId, object value, DateTime date)
        {
            if (subscriptionId > 0)
            {
                // Retrieve stored subscription history
                byte[] data = DALAccessor.Instance.DataLayer.GetSubscriptionTariffHistory(subscriptionId);
                SubscriptionSerializer serializer = null;
                SubscriptionTariffChange tariffChange = new SubscriptionTariffChange(date, value);
                if (data != null)
                {
                    // Serialize data and add the new one
                    byte[] dataUnzip = Braroren.Framework.IO.Compression.DataZipper.UnzipData(data);
                    serializer = new SubscriptionSerializer(dataUnzip);
                    // If the data history is too large, we delete the old one
                    if (data.Length > 1024 * 95)
                    {
                        serializer.CleanData();
                    }
                    serializer.AddDataToXml(new List<SubscriptionTariffChange>() { tariffChange });
                }
                else
                {
                    // Data are empty for this subscription, so create them and add an entry
                    serializer = new SubscriptionSerializer();
                    // A new history is created with the subscription id and the single change as
                    // its first entry.
                    serializer.CreateTariffHistory(subscriptionId, new List<SubscriptionTariffChange>() { tariffChange });
                }

                // Store the data
                byte[] serializedData = serializer.GetSubscriptionData();
                {
                    byte[] zipData = Braroren.Framework.IO.Compression.DataZipper.ZipData(serializedData);
                    DALAccessor.Instance.DataLayer.SetSubscriptionTariffHistory(subscriptionId, zipData);
                }
            }
        }

        /// <summary>
        /// Stores a value submitted by a device
        /// </summary>
        /// <param name="data">data received from the device</param>
        internal void StoreTariff(int tariffId, object value)
        {
            // Same read, append or create, zip and write cycle as StoreSubscription, for a
            // tariff's cost history, always dated with the current local time.
            if (tariffId > 0)
            {
                // Retrieve stored tariff history
                byte[] data = DALAccessor.Instance.DataLayer.GetTariffCostHistory(tariffId);
                TariffSerializer serializer;
                TariffChange tariffChange = new TariffChange(DateTime.Now, value);
                if (data != null)
                {
                    // Serialize data and add the new one
                    byte[] dataUnzip = Braroren.Framework.IO.Compression.DataZipper.UnzipData(data);
                    serializer = new TariffSerializer(dataUnzip);
                    // If the data history is too large, we delete the old one
                    if (data.Length > 1024 * 95)
                    {
                        serializer.CleanData();
                    }
                    serializer.AddDataToXml(new List<TariffChange>() { tariffChange });
                }
                else
                {
                    // Data are empty for this tariff, so create them and add an entry
                    serializer = new TariffSerializer();
                    serializer.CreateTariffCostHistory(tariffId, new List<TariffChange>() { tariffChange });
                }

                // Store the data
                byte[] serializedData = serializer.GetTariffCostHistoryData();
                {
                    byte[] zipData = DataZipper.ZipData(serializedData);
                    DALAccessor.Instance.DataLayer.SetTariffCostHistory(tariffId, zipData);
                }
            }
        }
        #endregion
        #endregion
        #region Flush

        /// <summary>
        /// Flush all buffered data for all measures
        /// </summary>
        internal void FlushAllMeasures()
        {
            // Queues every id currently in the buffer, starts a background flushing thread if
            // needed and wakes it; the write itself happens later on that thread.
            List<Int32> measuresId;
            lock (m_MeasureBuffer)
            {
                // A copy of the keys is taken so the buffer lock is released before the queue lock
                // is taken.
                measuresId = new List<Int32>(m_MeasureBuffer.Keys);
            }
            lock (m_MeasureIdQueue)
            {
                m_MeasureIdQueue = measuresId;
            }
            CheckAndStartFlushingThread(true);
            m_RaiseFlushingThread.Set();
        }

        /// <summary>
        /// Clean measures buffer data for all measures
        /// </summary>
        internal void CleanMeasures()
        {
            // Drops all buffered measures, including ones not yet written to the database.
            lock (m_MeasureBuffer)
            {
                m_MeasureBuffer.Clear();
            }
        }

        /// <summary>
        /// Clean measures buffer data for given measure
        /// </summary>
        internal void CleanMeasures(Int32 measureId)
        {
            // Drops the buffered measures of one id, written or not; unknown ids do nothing.
            lock (m_MeasureBuffer)
            {
                if (m_MeasureBuffer.ContainsKey(measureId))
                {
                    m_MeasureBuffer.Remove(measureId);
                }
            }
        }

        /// <summary>
        /// Same as FlushAllMeasures, except the caller chooses whether a newly started thread is a
        /// background thread.
        /// </summary>
        internal void FlushAllData(bool backgroundAction)
        {
            List<Int32> measuresId;
            lock (m_MeasureBuffer)
            {
                measuresId = new List<Int32>(m_MeasureBuffer.Keys);
            }
            lock (m_MeasureIdQueue)
            {
                m_MeasureIdQueue = measuresId;
            }
            CheckAndStartFlushingThread(backgroundAction);
            m_RaiseFlushingThread.Set();
        }

        /// <summary>
        /// Flush all buffered data
        /// </summary>
        internal void FlushAllDataAndKillThread()
        {
            // The flag must be set before the flush so the thread ends after its pass; a
            // foreground thread is requested so a new thread is not ended early as a background
            // thread would be at process exit.
            m_KillAfterFlush = true;
            FlushAllData(false);
            try
            {
                // Flush, then stop: the thread ends once its pass has emptied the queue.
                m_DataFlushingThread.Join();
                // Join returns only once the thread ended, so the queued data has been written
                // before StopFlushingThread clears the queue and the buffer.
                StopFlushingThread();
            }
            catch (Exception ex)
            {
                LOGGER.Error("Cannot stop flushing thread: ", ex);
            }
        }

        /// <summary>
        /// Retrieve a local copy of measure history un memory
        /// </summary>
        /// <param name="measureId">Measure id</param>
        /// <param name="start">From</param>
        /// <param name="end">To</param>
        internal Braroren.Open.Common.BusinessLayer.BusinessObjects.MeasureHistoryBO GetCachedMeasures(Int32 measureId, DateTime start, DateTime end, Boolean excludeStoredData)
        {
            // Serves in-memory measures of one id dated in [start, end), optionally only those not
            // yet written, as a zipped serialized MeasureHistoryBO with ID -1, dated start, whose
            // size is the zipped length. Returns null for ids of zero or below, unknown ids or no
            // match.
            Braroren.Open.Common.BusinessLayer.BusinessObjects.MeasureHistoryBO history = null;
            List<Measure> foundMeasureList = null;
            if (measureId > 0)
            {
                #region Search in measures awaiting for flush
                lock (m_MeasureBuffer)
                {
                    if (m_MeasureBuffer.ContainsKey(measureId))
                    {
                        if (!excludeStoredData)
                        {
                            // The end bound is exclusive: a measure dated exactly at end is left
                            // out.
                            foundMeasureList = m_MeasureBuffer[measureId].Where(measure => (measure.Date >= start && measure.Date < end)).ToList<Measure>();
                        }
                        else
                        {
                            foundMeasureList = m_MeasureBuffer[measureId].Where(measure => (measure.Date >= start && measure.Date < end && !measure.Flushed)).ToList<Measure>();
                        }
                    }
                }
                #endregion
                if (foundMeasureList != null && foundMeasureList.Count > 0)
                {
                    #region Create MeasureHistoryBO
                    MeasuresSerializer measureSerializer = new MeasuresSerializer();
                    measureSerializer.CreateMeasure(measureId, foundMeasureList);
                    byte[] serializedMeasure = measureSerializer.GetMeasuresData();
                    serializedMeasure = DataZipper.ZipData(serializedMeasure);
                    history = new Common.BusinessLayer.BusinessObjects.MeasureHistoryBO(-1, measureId, start, serializedMeasure.Length, serializedMeasure, true);
                    #endregion
                }
            }
            return history;
        }
        #endregion
        #region Measure meters
        /// <summary>
        /// Creates and registers a meter for a new configuration; an id that already has a meter is
        /// left unchanged. HourlyWithMinMaxMeter and ExtremaMeter meters are seeded from the last
        /// stored measure, or null when none is stored.
        /// </summary>
        internal void AddNewMeter(MeasureConfiguration measureConfiguration)
        {
            if (measureConfiguration != null)
            {
                lock (m_MesureMeters)
                {
                    if (!m_MesureMeters.ContainsKey(measureConfiguration.Id))
                    {
                        IMesureMeter mesureMeter = MeterFactory.CreateMeter(measureConfiguration);
                        if (mesureMeter is HourlyWithMinMaxMeter || mesureMeter is ExtremaMeter)
                        {
                            mesureMeter.Reset(GetLastMeasure(measureConfiguration.Id, mesureMeter.GetType()));
                        }
                        m_MesureMeters.Add(measureConfiguration.Id, mesureMeter);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the configuration's meter, its entry in the configuration dictionary and its
        /// buffered measures, including any not yet written.
        /// </summary>
        internal void RemoveMeter(MeasureConfiguration measureConfiguration)
        {
            if (measureConfiguration != null)
            {
                lock (m_MesureMeters)
                {
                    if (m_MesureMeters.ContainsKey(measureConfiguration.Id))
                    {
                        m_MesureMeters.Remove(measureConfiguration.Id);
                    }
                }
                lock (m_Measures)
                {
                    if (m_Measures.ContainsKey(measureConfiguration.Id))
                    {
                        m_Measures.Remove(measureConfiguration.Id);
                    }
                }
                lock (m_MeasureBuffer)
                {
                    if (m_MeasureBuffer.ContainsKey(measureConfiguration.Id))
                    {
                        m_MeasureBuffer.Remove(measureConfiguration.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the last stored measure of an id from its latest history entry, as an
        /// HourlyWithMinMaxMeasure or ExtremaMeasure depending on meterType. Returns null when no
        /// entry or data exists, when the size is zero, or for any other meter type.
        /// </summary>
        internal Measure GetLastMeasure(Int32 measureId, Type meterType)
        {
            MeasureHistoryBO historyBO = DALAccessor.Instance.DataLayer.GetMeasureLastHistory(measureId, true);
            if (historyBO == null || historyBO.Values == null || historyBO.MeasuresSize == 0)
            {
                return null;
            }
            byte[] dataUnZip = DataZipper.UnzipData(historyBO.Values);
            MeasuresSerializer measureSerializer = new MeasuresSerializer(dataUnZip);
            DateTime datetime;
            // The serializer returns the attributes of the last measure in the entry and passes
            // its date out, which becomes the rebuilt measure's date.
            List<XAttribute> attributes = measureSerializer.GetLastMeasureAttributes(out datetime);
            if (meterType == typeof(HourlyWithMinMaxMeter))
            {
                HourlyWithMinMaxMeasure lastMesure = new HourlyWithMinMaxMeasure(datetime, null);
                lastMesure.ReadAttributes(attributes);
                return lastMesure;
            }
            else if (meterType == typeof(ExtremaMeter))
            {
                ExtremaMeasure lastMesure = new ExtremaMeasure(datetime, null);
                lastMesure.ReadAttributes(attributes);
                return lastMesure;
            }
            return null;
        }

        /// <summary>
        /// Resets every HourlyWithMinMaxMeter and ExtremaMeter with null; other meters keep their
        /// state.
        /// </summary>
        internal void ResetHourlyMeters()
        {
            lock (m_MesureMeters)
            {
                foreach (IMesureMeter meter in m_MesureMeters.Values)
                {
                    if (meter is HourlyWithMinMaxMeter || meter is ExtremaMeter)
                    {
                        meter.Reset(null);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the configuration whose DeviceUrn and PropertyName both match and resets its meter
        /// with meterValue; when several match, the last one enumerated wins, and no match does
        /// nothing.
        /// </summary>
        internal void ResetMeter(String deviceUrn, String propertyName, Object meterValue)
        {
            MeasureConfiguration configuration = null;
            lock (m_Measures)
            {
                foreach (Int32 id in m_Measures.Keys)
                {
                    if (m_Measures[id].DeviceUrn == deviceUrn && m_Measures[id].PropertyName == propertyName)
                    {
                        configuration = m_Measures[id];
                    }
                }
            }
            if (configuration != null)
            {
                IMesureMeter mesureMeter;
                lock (m_MesureMeters)
                {
                    m_MesureMeters.TryGetValue(configuration.Id, out mesureMeter);
                }

                if (mesureMeter != null)
                {
                    mesureMeter.Reset(meterValue);
                }
            }
        }
        #endregion
        #region Synchonization and Multi-threading

        /// <summary>
        /// Body of the flushing thread: waits for a signal, runs one SaveMeasures pass, and repeats
        /// until m_ContinueFlushingThread is cleared or a kill was requested and the queue is
        /// empty. An exception ends the thread after being logged, and the next flush request
        /// starts a new one.
        /// </summary>
        private void FlushData()
        {
            try
            {
                while (m_ContinueFlushingThread)
                {
                    m_RaiseFlushingThread.WaitOne();
                    SaveMeasures();
                    // SaveMeasures has just cleared the queue, so with the kill flag set the loop
                    // normally ends after the first pass.
                    if (m_KillAfterFlush && m_MeasureIdQueue.Count == 0)
                    {
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                LOGGER.Error("An error occured in the flushing thread (MeasuringDataManager.FlushData)", ex);
            }
        }

        /// <summary>
        /// Takes the queued ids, copies each id's unflushed measures and writes them per id into
        /// the measure history, then drops flushed measures older than two hours from memory.
        /// </summary>
        private void SaveMeasures()
        {
            if (LOGGER.IsDebugEnabled) LOGGER.Debug("Save Measures");
            Dictionary<Int32, List<Measure>> measures = null;
            List<Int32> measureIdQueue = null;

            #region Lock queue and retrieve reference to measures buffer
            lock (m_MeasureIdQueue)
            {
                // The queue is copied so the buffer can be read and the queue cleared without
                // holding the queue lock.
                measureIdQueue = new List<Int32>(m_MeasureIdQueue);
            }
            if (measureIdQueue != null)
            {
                lock (m_MeasureBuffer)
                {
                    measures = new Dictionary<Int32, List<Measure>>();
                    measureIdQueue.ForEach(measureId =>
                    {
                        if (m_MeasureBuffer.ContainsKey(measureId))
                        {
                            // Where never yields null, so an id with no pending measures gets an
                            // empty list, which the write loop skips.
                            IEnumerable<Measure> toFlush = m_MeasureBuffer[measureId].Where(measure => measure.Flushed == false);
                            if (toFlush != null)
                            {
                                // The list is new but holds the same Measure objects as the
                                // buffer, so setting Flushed on them later also marks them in the
                                // buffer.
                                measures.Add(measureId, new List<Measure>(toFlush));
                            }
                        }
                    });
                    m_MeasureIdQueue.Clear();
                }
            }
            #endregion

            foreach (Int32 measureId in measures.Keys)
            {
                if (measures[measureId] != null && measures[measureId].Count > 0)
                {
                    #region Get VALUE
                    MeasureHistoryBO lastMeasureHistory = DALAccessor.Instance.DataLayer.GetMeasureLastHistory(measureId, true);
                    MeasuresSerializer serializer = null;
                    Boolean fillMeasure = true;
                    // The latest entry is reused only if it is under 10,240 bytes and has the same
                    // year and month as the first pending measure, e.g. an 8 KB March entry takes
                    // March measures, while an April measure or a 10 KB entry leads to a new
                    // entry.
                    if (lastMeasureHistory != null && lastMeasureHistory.MeasuresSize < MAX_MEASURE_SIZE && lastMeasureHistory.HistoryDate.Year == measures[measureId][0].Date.Year && lastMeasureHistory.HistoryDate.Month == measures[measureId][0].Date.Month)
                    {   // WE CAN FILL AN EXISTING ENTRY
                        byte[] dataUnzip = DataZipper.UnzipData(lastMeasureHistory.Values);
                        serializer = new MeasuresSerializer(dataUnzip);
                        serializer.AddDataToXml(measures[measureId]);
                        fillMeasure = false;
                        if (LOGGER.IsDebugEnabled) LOGGER.Debug("Update entry");
                    }
                    if (fillMeasure)
                    {   // WE MUST CREATE A NEW ENTRY
                        // HISTORY ENTRY  - CREATE an History Entry
                        lastMeasureHistory = DALAccessor.Instance.DataLayer.AddMeasureHistory(measureId, measures[measureId][0].Date);
                        // Creating a new entry also drops every flushed buffered measure dated before
                        // this first date, for all ids. Measures already queued in the local copy are
                        // unaffected, because they were copied into new lists.
                        RemoveBufferOldValues(measures[measureId][0].Date);
                        // XML ENTRY  - CREATE an xml entry string with all measures
                        //Create data string from Measure object list                      
                        serializer = new MeasuresSerializer();
                        // The new entry's XML holds only the pending measures copied for this
                        // pass.
                        serializer.CreateMeasure(measureId, measures[measureId]);
                        if (LOGGER.IsDebugEnabled) LOGGER.Debug("Create entry");
                    }
                    #endregion

                    #region SAVE
                    if (serializer != null)
                    {
                        // Zip the new data
                        byte[] serializedData = serializer.GetMeasuresData();
                        // The whole entry is rewritten each time: existing content plus the new
                        // measures are zipped and stored together.
                        byte[] zipData = DataZipper.ZipData(serializedData);

                        // Update the values of the history entry
                        DALAccessor.Instance.DataLayer.SetMeasureHistoryData(lastMeasureHistory.ID, zipData);

                        //Change flushed flag for measure saved
                        measures[measureId].ForEach(measure => measure.Flushed = true);
                        //Clean database oldest measures history if needed
                        CheckDataBaseSize(measureId);
                    }
                    #endregion
                }
            }
            //Clean memory from too old measures if needed
            RemoveBufferOldValues();
        }

        /// <summary>
        /// Kills all the background processes
        /// </summary>
        internal void StopFlushingThread()
        {
            // Ends the flushing loop and discards every queued id and buffered measure, written or
            // not; the Set calls wake the thread so it can see the cleared flag and exit.
            m_ContinueFlushingThread = false;
            if (m_RaiseFlushingThread != null)
            {
                m_RaiseFlushingThread.Set();
            }
            lock (m_MeasureIdQueue)
            {
                m_MeasureIdQueue.Clear();
            }
            lock (m_MeasureBuffer)
            {
                m_MeasureBuffer.Clear();
            }
            m_RaiseFlushingThread.Set();
        }

        /// <summary>
        /// Replaces the queue with the given ids, starts a background thread if none is running and
        /// wakes it; null or empty lists do nothing.
        /// </summary>
        private void FlushMeasures(List<Int32> measuresId)
        {
            if (measuresId != null && measuresId.Count > 0)
            {
                lock (m_MeasureIdQueue)
                {
                    m_MeasureIdQueue = measuresId;
                }
                CheckAndStartFlushingThread(true);
                m_RaiseFlushingThread.Set();
            }
        }

        /// <summary>
        /// Join(0) returns true only for a thread that has ended, so a running thread is reused and
        /// at most one is started here per call.
        /// </summary>
        private void CheckAndStartFlushingThread(bool backgroundAction)
        {
            if (m_DataFlushingThread == null || m_DataFlushingThread.Join(0))
            {
                m_DataFlushingThread = new Thread(this.FlushData);
                m_DataFlushingThread.IsBackground = backgroundAction;
                m_DataFlushingThread.Name = "Measures flushing thread";
                m_DataFlushingThread.Start();
            }
        }
        #endregion
        #region DataBase cleaning might be changed for trigger usage
        /// <summary>
        /// If the total measure history exceeds 95% of 60 MB, removes the two oldest entries for
        /// every device property returned by the data layer. Returns true only when the size was
        /// over the limit and at least one property was processed.
        /// </summary>
        internal bool CheckDataBaseSize()
        {
            Boolean cleanDone = false;
            Int32 measureHistorySize = DALAccessor.Instance.DataLayer.GetMeasuresSize();
            if (measureHistorySize > MAX_OCCUPATION_PERCENT / 100.0 * MAX_DATABASE_SIZE)
            {
                List<Braroren.Open.Common.BusinessLayer.BusinessObjects.DevicePropertyBO> deviceProperties =
                    DALAccessor.Instance.DataLayer.GetDeviceProperties(false);
                deviceProperties.ForEach(delegate(Braroren.Open.Common.BusinessLayer.BusinessObjects.DevicePropertyBO deviceProperty)
                {
                    LOGGER.Error("Remove oldest measures " + deviceProperty.ID + " " + deviceProperty.DeviceUrn + " nb to remove " + NB_OF_MEASURES_ENTRIES_TO_REMOVE);
                    #region Remove old entry
                    DALAccessor.Instance.DataLayer.RemoveOldestMeasure(deviceProperty.ID, NB_OF_MEASURES_ENTRIES_TO_REMOVE);
                    #endregion
                    cleanDone = true;
                });
            }
            return cleanDone;
        }

        /// <summary>
        /// Removes the two oldest history entries of one measure when its stored size exceeds 95%
        /// of its configuration's MaxSize, e.g. MaxSize 1,000,000 gives a limit of 950,000. An id
        /// without configuration is never cleaned.
        /// </summary>
        internal bool CheckDataBaseSize(Int32 measureId)
        {
            Boolean cleanDone = false;
            Int32 measureSize = DALAccessor.Instance.DataLayer.GetMeasureSize(measureId);
            MeasureConfiguration configuration = null;
            lock (m_Measures)
            {
                m_Measures.TryGetValue(measureId, out configuration);
            }
            if (configuration != null && measureSize > MAX_OCCUPATION_PERCENT / 100.0 * configuration.MaxSize)
            {
                if (LOGGER.IsDebugEnabled) LOGGER.Debug("Remove oldest measures " + configuration.Id + " " + configuration.DeviceUrn + " nb to remove " + NB_OF_MEASURES_ENTRIES_TO_REMOVE);
                #region Remove old entry
                DALAccessor.Instance.DataLayer.RemoveOldestMeasure(configuration.Id, NB_OF_MEASURES_ENTRIES_TO_REMOVE);
                #endregion
                cleanDone = true;
            }
            return cleanDone;
        }
        #endregion
        #region Buffer cleaning
        /// <summary>
        /// Uses a deadline of now minus 120 minutes, e.g. at 14:00 flushed measures dated before
        /// 12:00 are dropped.
        /// </summary>
        internal void RemoveBufferOldValues()
        {
            // Calculate a deadline : If a measure is older than the deadline, it is deleted
            DateTime deadLine = DateTime.Now - TimeSpan.FromMinutes(BUFFER_DATA_ALIVE_PERIOD);
            RemoveBufferOldValues(deadLine);
        }

        /// <summary>
        /// Only flushed measures dated strictly before the deadline are removed. Ids whose list
        /// becomes empty are collected and removed after the loop, because removing keys while
        /// enumerating the dictionary would throw.
        /// </summary>
        internal void RemoveBufferOldValues(DateTime deadLine)
        {
            lock (m_MeasureBuffer)
            {
                List<Int32> unusedIdList = new List<int>();
                foreach (Int32 measureId in m_MeasureBuffer.Keys)
                {
                    List<Measure> measures = m_MeasureBuffer[measureId];
                    // Only measures already written are dropped; unflushed ones wait for their flush.
                    List<Measure> oldMeasure = measures.Where(measure => measure.Date < deadLine && measure.Flushed).ToList();
                    m_MeasureBuffer[measureId].RemoveAll(measure => oldMeasure.Contains(measure));
                    // Check if it's empty and get an id for removal
                    if (m_MeasureBuffer[measureId].Count == 0)
                    {
                        unusedIdList.Add(measureId);
                    }
                }
                // Remove all meausre from buffer
                unusedIdList.ForEach(idToRemove => m_MeasureBuffer.Remove(idToRemove));
            }
        }
        #endregion
        #region Garbage
        /// <summary>
        /// For each configured measure, deletes stored history older than its GarbagePeriodicity;
        /// the current time is read once, so every measure is compared with the same reference
        /// time.
        /// </summary>
        internal void GarbageMeasures()
        {
            DateTime currentTime;
            lock (m_Measures)
            {
                currentTime = DateTime.Now;
                foreach (Int32 measureId in m_Measures.Keys)
                {
                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug("GarbageMeasures " + m_Measures[measureId].Id + " " + m_Measures[measureId].DeviceUrn + " GarbagePeriodicity " + m_Measures[measureId].GarbagePeriodicity);
                    }
                    DALAccessor.Instance.DataLayer.RemoveMeasureHistory(measureId, currentTime - m_Measures[measureId].GarbagePeriodicity);
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds a tariff split string and buffers it as a CumulationMeasure under attribute t,
        /// dated now. Errors are logged, not thrown, and ids of zero or below, a null list or a
        /// missing meter do nothing.
        /// </summary>
        internal void StoreTariffAttributes(Int32 measureId, List<ElectricalDeviceTariff> electricalTariffs)
        {
            try
            {
                if (measureId > 0 && electricalTariffs != null)
                {
                    IMesureMeter mesureMeter = null;
                    lock (m_MesureMeters) { m_MesureMeters.TryGetValue(measureId, out mesureMeter); }

                    if (mesureMeter != null)
                    {
                        String tariffString = String.Empty;
                        Double otherEnergy = 0;
                        electricalTariffs.ForEach(delegate(ElectricalDeviceTariff electricalTariff)
                        {
                            if (electricalTariff.IsDomoveaTariff)
                            {
                                // Each tariff with IsDomoveaTariff set adds "id|energy;", while
                                // all other tariffs are only summed into otherEnergy.
                                tariffString += electricalTariff.DomoveaTariffId + "|" + electricalTariff.Energy + ";";
                            }
                            else
                            {
                                otherEnergy += electricalTariff.Energy;
                            }
                        });
                        if (otherEnergy > 0)
                        {
                            // The trailing separator left by the loop joins the sum, e.g. tariffs
                            // 2 with 1.5, 3 with 2 and other energy 4 give "2|1.5;3|2;-1|4", and
                            // without other energy "2|1.5;3|2" after trimming.
                            tariffString += -1 + "|" + otherEnergy;
                        }
                        else if(!String.IsNullOrEmpty(tariffString))
                        {
                            tariffString = tariffString.TrimEnd(';');
                        }
                        // The measure is dated with the current local time and carries the tariff
                        // string as its only specific attribute.
                        CumulationMeasure measure = new CumulationMeasure(DateTime.Now, new Dictionary<XAttribute, SpecificAttributeOperation>() { {new XAttribute("t", tariffString), SpecificAttributeOperation.None}});

                        // Retrieve measure buffer
                        List<Measure> measureBuffer = null;
                        lock (m_MeasureBuffer)
                        {
                            m_MeasureBuffer.TryGetValue(measureId, out measureBuffer);

                            if (measureBuffer == null)
                            {
                                measureBuffer = new List<Measure>();
                                m_MeasureBuffer.Add(measureId, measureBuffer);
                            }
                            // Added straight to the buffer, so unlike ProcessMeasure its value is
                            // not formatted and it does not count toward an immediate flush.
                            measureBuffer.Add(measure);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOGGER.Error("StoreTariffAttributes failed", ex);
            }
        }
    }
}
