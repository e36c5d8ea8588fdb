/*
 * Stores and maintains measurement history rows in a SQL Server Compact table. Each row holds a
 * month, an owning device property id, a byte count and an optional binary blob. Reads turn reader
 * rows into MeasureHistoryBO objects through CreateMeasureHistoriesBOList. The methods here that
 * build their own SqlCeCommand run on the shared SqlCeConnectionInstance inside lock (this), the
 * same monitor the synchronized event accessors take. Adds, updates and deletes that succeed
 * notify MeasureHistoryChanged subscribers, and the per-property deletes also stamp the property's
 * last-garbage date and raise MeasureHistoryRemoved. Deletes that need per-row events read the
 * affected rows first, because afterwards those rows can no longer be fetched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using log4net;
using System.Runtime.CompilerServices;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// Implementation of IDAL interface, with SQL CE access methods
    /// </summary>
    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive, IDALContactInfo, IDALServer,
                                           IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy, IDALNotifier, IDALFavorite, IDALGroup,
                                           IDALProfile, IDALProfileExtension, IDALResource, IDALPortal, IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder,
                                           IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {
        /// <summary>
        /// event raised when a measure history is changed : removed or updated
        /// </summary>
        public event DataSourceChangedEventHandler<MeasureHistoryBO> MeasureHistoryChanged
        {
            // Synchronized on an instance accessor takes this object's monitor, the same one the
            // lock (this) blocks below use. Subscribing or unsubscribing therefore waits while a
            // locked database operation is running, including any event that operation raises
            // inside the lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnMeasureHistoryChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnMeasureHistoryChanged -= value; }
        }

        /// <summary>
        /// event raised when measureHistory are removed
        /// </summary>
        public event Action<int, DateTime> MeasureHistoryRemoved
        {
            // Uses the same locking as MeasureHistoryChanged. Subscribers receive the device
            // property id and a date: the oldest remaining month after a trim, or the current time
            // when no row remains or the whole property was cleared.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnMeasureHistoryRemoved += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnMeasureHistoryRemoved -= value; }
        }

        /// <summary>
        /// Gets the last MeasureHistory
        /// </summary>
        /// <param name="devicePropertyId">devicePropertyId (must be > 0)</param>
        /// <param name="includeHistory">if true the measureHistoryBO properties Values and PeriodValues are set</param>
        /// <returns></returns>
        public MeasureHistoryBO GetMeasureLastHistory(int devicePropertyId, bool includeHistory)
        {
            // Ids start at 1, so zero or negative ids are rejected before any SQL runs.
            if (devicePropertyId < 1)
                throw new DALExceptionInvalidParameter("GetMeasureLastHistory invalid parameter devicePropertyId < 1");

            string getCommand = null;
            // The two queries differ only in whether the history blob column is selected. Leaving
            // it out keeps the read small when only date and size are needed, and the same flag is
            // passed on so CreateMeasureHistoriesBOList reads the blob only when it is selected.
            if (includeHistory)
            {
                // The inner TOP (1) with ORDER BY month DESC picks the id of this property's row
                // with the latest month, and the outer query loads that row. If two rows share the
                // latest month, only one is chosen, and the query does not fix which one.
                getCommand = @"SELECT measurehistory.id,
                                      measurehistory.month,
                                      measurehistory.devicepropertyid,
                                      measurehistory.size,
                                      measurehistory.history
                               FROM measurehistory
                                    WHERE id IN
                                            ((SELECT TOP (1) id 
                                                  FROM measurehistory 
                                                  WHERE (devicepropertyid=@devicepropertyid) 
                                                  ORDER BY month DESC))";
            }
            else
            {
                getCommand = @"SELECT measurehistory.id,
                                      measurehistory.month,
                                      measurehistory.devicepropertyid,
                                      measurehistory.size
                               FROM measurehistory
                                    WHERE id IN
                                            ((SELECT TOP (1) id 
                                                  FROM measurehistory 
                                                  WHERE (devicepropertyid=@devicepropertyid) 
                                                  ORDER BY month DESC))";
            }

            List<MeasureHistoryBO> measureHistories =
                CreateMeasureHistoriesBOList(getCommand, includeHistory, new SqlCeParameter[]{new SqlCeParameter("@devicepropertyid", devicePropertyId)});
            // A property with no history yields an empty list and so null. Any count other than
            // one also returns null rather than an arbitrary row.
            if (measureHistories.Count != 1) return null;
            return measureHistories[0];
        }

        /// <summary>
        /// Gets the first MeasureHistory
        /// </summary>
        /// <param name="devicePropertyId">devicePropertyId (must be > 0)</param>
        /// <param name="includeHistory">if true the measureHistoryBO properties Values and PeriodValues are set</param>
        /// <returns></returns>
        public MeasureHistoryBO GetMeasureFirstHistory(int devicePropertyId, bool includeHistory)
        {
            // Same id rule as GetMeasureLastHistory: ids below 1 are rejected before querying.
            if (devicePropertyId < 1)
                throw new DALExceptionInvalidParameter("GetMeasureFirstHistory invalid parameter devicePropertyId < 1");

            string getCommand = null;
            if (includeHistory)
            {
                // ORDER BY month ASC picks the earliest month: for rows dated January, February
                // and March, the January row is returned. RemoveOldestMeasure and
                // RemoveMeasureHistory call this after deleting to report the oldest remaining
                // month.
                getCommand = @"SELECT measurehistory.id,
                                      measurehistory.month,
                                      measurehistory.devicepropertyid,
                                      measurehistory.size,
                                      measurehistory.history
                               FROM measurehistory
                                    WHERE id IN
                                            ((SELECT TOP (1) id 
                                                  FROM measurehistory 
                                                  WHERE (devicepropertyid=@devicepropertyid) 
                                                  ORDER BY month ASC))";
            }
            else
            {
                getCommand = @"SELECT measurehistory.id,
                                      measurehistory.month,
                                      measurehistory.devicepropertyid,
                                      measurehistory.size
                               FROM measurehistory
                                    WHERE id IN
                                            ((SELECT TOP (1) id 
                                                  FROM measurehistory 
                                                  WHERE (devicepropertyid=@devicepropertyid) 
                                                  ORDER BY month ASC))";
            }

            List<MeasureHistoryBO> measureHistories =
                CreateMeasureHistoriesBOList(getCommand, includeHistory, new SqlCeParameter[]{new SqlCeParameter("@devicepropertyid", devicePropertyId)});
            // An empty result, for a property without history, gives null, as in
            // GetMeasureLastHistory.
            if (measureHistories.Count != 1) return null;
            return measureHistories[0];
        }


        /// <summary>
        /// Runs a query that selects id, month, devicepropertyid and size, plus history when
        /// getReferenceModes is true, and builds one MeasureHistoryBO per row. The flag makes it
        /// read the history column, so true should only be passed with a query that selects that
        /// column.
        /// </summary>
        private List<MeasureHistoryBO> CreateMeasureHistoriesBOList(string command, bool getReferenceModes, params SqlCeParameter[] optionalParameter)
        {
            if (command == null) throw new DALExceptionInvalidParameter("CreateMeasureHistoriesBOList command NULL");
            var measureHistoryList = new List<MeasureHistoryBO>();
            // The lock serializes use of the shared connection with every other locked method of
            // this instance. The reader is fully read and disposed before the lock is released.
            lock (this)
            {
                using (SqlCeCommand sqlCeCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        // optionalParameter may be null, in which case the command runs without
                        // parameters; a null command was already rejected above.
                        if (optionalParameter != null) sqlCeCommand.Parameters.AddRange(optionalParameter);
                        using (SqlCeDataReader reader = sqlCeCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                int measureHistoryId = GetColumnValue<int>(reader, "id", 0);
                                int dpId = GetColumnValue<int>(reader, "devicepropertyid", 0);
                                DateTime histDate = GetColumnValue<DateTime>(reader, "month", DateTime.Now);
                                int size = GetColumnValue<int>(reader, "size", 0);
                                // The blob is requested only when getReferenceModes is true.
                                // Otherwise the object is built with a null history, which matches
                                // the history-free query texts.
                                byte[] history = (getReferenceModes ? GetColumnValue<byte[]>(reader, "history", null) : null);

                                measureHistoryList.Add(new MeasureHistoryBO(measureHistoryId, dpId, histDate, size, history));
                            }
                        }
                    }
                    catch (InvalidOperationException iOEx) { ExceptionManager(iOEx, "CreateMeasureHistoriesBOList error"); }
                    catch (SqlCeException sqlcx) { ExceptionManager(sqlcx, "CreateMeasureHistoriesBOList error"); }
                }
            }
            // Reader and database errors are handed to ExceptionManager. If that call returns
            // instead of throwing, the rows read so far are returned, possibly an empty list.
            return measureHistoryList;
        }

        /// <summary>
        /// Add Measure History element 
        /// </summary>
        /// <param name="devicePropertyId">devicePropertyId of MeasureHistoryBO element</param>
        /// <param name="startDate">startDate of MeasureHistoryBO element</param>
        /// <returns>returns a new MeasureHistoryBO</returns>
        public MeasureHistoryBO AddMeasureHistory(int devicePropertyId, DateTime startDate)
        {
            // Non-positive property ids and dates outside the MINSQLDATETIME to MAXSQLDATETIME
            // range are rejected with an exception before anything is written.
            if (devicePropertyId < 1 ||
                startDate < MINSQLDATETIME ||
                startDate > MAXSQLDATETIME) 
                throw new DALExceptionInvalidParameter("AddMeasureHistory invalid parameter measureConfigurationId < 1");

            if (startDate < MINSQLDATETIME) startDate = MINSQLDATETIME;
            else if (startDate > MAXSQLDATETIME) startDate = MAXSQLDATETIME;

            // Only month and devicepropertyid are inserted. The object built below gets a size of
            // 0 and no history, and SetMeasureHistoryData or SetMeasureHistory can store a blob
            // afterwards.
            string command = @"INSERT INTO measurehistory (month,
                                                           devicepropertyid) 
                               VALUES  (@month,
                                        @devicepropertyid)";

            MeasureHistoryBO newMeasureHistory = null;
            // The insert, the id lookup and the Add event all happen under one lock, so no other
            // locked operation on this connection can insert between ExecuteNonQuery and
            // GetInsertedId. Handlers run while the monitor is held. They may call back into this
            // instance on the same thread because Monitor locks are reentrant, but other threads
            // wait until they finish.
            lock (this)
            {
                int res = 0;
                using (SqlCeCommand sqlCeCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        // The parameters are declared with explicit SQL types and the command is
                        // prepared before values are assigned, so the date is sent as DateTime and
                        // the id as Int.
                        sqlCeCommand.Parameters.Add("@month", SqlDbType.DateTime);
                        sqlCeCommand.Parameters.Add("@devicepropertyid", SqlDbType.Int);
                        sqlCeCommand.Prepare();
                        sqlCeCommand.Parameters["@month"].Value = startDate;
                        sqlCeCommand.Parameters["@devicepropertyid"].Value = devicePropertyId;

                        // ADO.NET treats a parameter whose Value is null as not supplied, so nulls
                        // are replaced with DBNull.Value to send SQL NULL instead.
                        foreach (SqlCeParameter parameter in sqlCeCommand.Parameters)
                        {
                            if (parameter.Value == null) parameter.Value = DBNull.Value;
                        }
                        res = sqlCeCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // Any failure, including a prepare or type error, is rethrown as
                        // DALExceptionRequestFailed. It carries the command text and the original
                        // exception, leaves the lock and raises no event.
                        throw new DALExceptionRequestFailed("SQLCeDAL AddMeasureConfiguration Failed Command : " + command, ex);
                    }
                }

                // Exactly one affected row is required. Any other count leaves newMeasureHistory
                // null, so the caller gets null and no Add event is raised.
                if (res == 1)
                {
                    int newMeasureHistoryId = GetInsertedId();
                    newMeasureHistory = new MeasureHistoryBO(newMeasureHistoryId, devicePropertyId, startDate, 0);
                    // raises event
                    if (OnMeasureHistoryChanged != null) OnMeasureHistoryChanged(ChangeActionEvent.Add,
                                       newMeasureHistory);
                }
            }
            return newMeasureHistory;
        }

        /// <summary>
        /// Set Measure History element 
        /// </summary>
        /// <param name="measureHistory">new MeasureHistoryBO</param>
        /// <param name = "ignoreByteArray"></param>
        /// <returns></returns>
        public void SetMeasureHistory(MeasureHistoryBO measureHistory, bool ignoreByteArray)
        {
            // A null object cannot be written, so it is rejected before any date handling.
            if (measureHistory == null)
            {
                throw new DALExceptionInvalidParameter("SetMeasureHistory invalid parameter measureHistory is null");
            }
            // The date is clamped on the caller's own object. The stored date, the date the caller
            // sees afterwards and the date in the Update event are therefore the same: a date
            // before MINSQLDATETIME becomes MINSQLDATETIME in all three.
            if (measureHistory.HistoryDate < MINSQLDATETIME) measureHistory.HistoryDate = MINSQLDATETIME;
            else if (measureHistory.HistoryDate > MAXSQLDATETIME) measureHistory.HistoryDate = MAXSQLDATETIME;
            string command = string.Empty;
            // With ignoreByteArray true, only month and owner change and the stored size and blob
            // stay as they were. A caller can thus move a row's date without resending a possibly
            // large blob. With false, both are overwritten from Values.
            if (ignoreByteArray)
            {
                command = @"UPDATE measurehistory SET month=@month, 
                                                      devicepropertyid=@devicepropertyid                                                              
                               WHERE id=@measurehistoryid";
            }
            else
            {
                command = @"UPDATE measurehistory SET month=@month, 
                                                         devicepropertyid=@devicepropertyid,  
                                                         size=@size, 
                                                         history=@history                                                                
                               WHERE id=@measurehistoryid";
            }
            int res = 0;
            lock (this)
            {
                using (SqlCeCommand sqlCeCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        sqlCeCommand.Parameters.Add("@month", SqlDbType.DateTime);
                        sqlCeCommand.Parameters.Add("@devicepropertyid", SqlDbType.Int);
                        // The @size and @history parameters appear only in the second command
                        // text, so they are added only when that text is used.
                        if (!ignoreByteArray)
                        {
                            sqlCeCommand.Parameters.Add("@size", SqlDbType.Int);
                            sqlCeCommand.Parameters.Add("@history", SqlDbType.Image);
                        }
                        sqlCeCommand.Parameters.Add("@measurehistoryid", SqlDbType.Int);
                        sqlCeCommand.Prepare();
                        sqlCeCommand.Parameters["@month"].Value = measureHistory.HistoryDate;
                        sqlCeCommand.Parameters["@devicepropertyid"].Value = measureHistory.DevicePropertyId;
                        if (!ignoreByteArray)
                        {
                            // Size comes from the array, not from the object: a 2048-byte Values
                            // stores 2048. A null Values stores a NULL history with size 0, which
                            // keeps the sums in GetMeasuresSize and GetMeasureSize in step with
                            // the blobs.
                            sqlCeCommand.Parameters["@history"].Value = measureHistory.Values;
                            sqlCeCommand.Parameters["@size"].Value = measureHistory.Values == null ? 0 :measureHistory.Values.Length;
                        }
                        sqlCeCommand.Parameters["@measurehistoryid"].Value = measureHistory.ID;

                        foreach (SqlCeParameter parameter in sqlCeCommand.Parameters)
                        {
                            if (parameter.Value == null) parameter.Value = DBNull.Value;
                        }
                        res = sqlCeCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // If ExceptionManager returns instead of throwing, res is still 0 and the
                        // check below turns the failure into DALExceptionRequestFailed.
                        ExceptionManager(ex, "SetMeasureHistory " + command);
                    }
                }
                // When no row has measureHistory.ID, no row is affected; this is logged and
                // thrown, not ignored. The Update event is raised only after a row changed, and
                // still inside the lock.
                if (res < 1)
                {
                    logger.Error("SQLCeDAL SetMeasureHistory error res<1, Command : " + command);
                    throw new DALExceptionRequestFailed("SQLCeDAL SetMeasureHistory Failed Command : " + command);
                }
                // raises event
                if (OnMeasureHistoryChanged != null) OnMeasureHistoryChanged(ChangeActionEvent.Update, measureHistory);
            }
        }

        /// <summary>
        /// Remove Measure History element
        /// </summary>
        /// <param name="measureHistoriesId">measureHistoriesId</param>
        /// <returns></returns>
        public void RemoveMeasureHistory(List<int> measureHistoriesId)
        {
            // An empty list is rejected as well as null, so the delete always has at least one id
            // to filter on.
            if (measureHistoriesId == null || measureHistoriesId.Count < 1)
            {
                throw new DALExceptionInvalidParameter("RemoveMeasureHystory invalid parameter measureHistoriesId is null or count = 0");
            }
            // NonQueryRequestWithListFilter runs the delete filtered on the id column against the
            // given list. This method takes no lock of its own around the delete or the events
            // that follow.
            int res = NonQueryRequestWithListFilter("DELETE FROM measurehistory",
                                                    "id", 
                                                    SqlDbType.Int,
                                                    measureHistoriesId);
            // Once at least one row is deleted, an event goes out for every requested id,
            // including ids that matched nothing. For ids 5 and 9 with only 5 present, res is 1
            // and both ids are reported. Each event carries an object built from the id alone,
            // with property id 0, DateTime.MinValue and size 0, so handlers can rely only on ID.
            if (res > 0)
            {
                // raises event
                if (OnMeasureHistoryChanged != null) 
                    measureHistoriesId.ForEach(measureHistoryId => OnMeasureHistoryChanged(ChangeActionEvent.Remove,
                                                                      new MeasureHistoryBO(measureHistoryId,0,DateTime.MinValue,0)));
            }
        }

        /// <summary>
        /// Remove Measure History element
        /// </summary>
        /// <param name="devicePropertyId">devicePropertyId element to be removed</param>
        /// <returns></returns>
        public void RemoveMeasureHistoryByDevicePropertyId(int devicePropertyId)
        {
            // Ids below 1 are rejected before anything is read or deleted.
            if (devicePropertyId < 1)
            {
                throw new DALExceptionInvalidParameter("RemoveMeasureHystory invalid parameter measureConfigurationId < 1");
            }
            // The rows are read before the delete, without blobs, because afterwards they can no
            // longer be fetched and the Remove events need their ids, dates and sizes.
            List<MeasureHistoryBO> measureHistories = GetMeasureHistoriesByDevicePropertyId(devicePropertyId,false);
            // Passing the property id as a one-element list reuses the list-filter delete to
            // remove every history row of that property.
            int res = NonQueryRequestWithListFilter("DELETE FROM measurehistory",
                                                    "devicepropertyid", 
                                                    SqlDbType.Int,
                                                    new List<int>{devicePropertyId});
            // When nothing was deleted, no event fires and the garbage date stays unchanged.
            // Otherwise each row read earlier gets a Remove event, the last-garbage date is set
            // and MeasureHistoryRemoved reports the current time. DateTime.Now is read separately
            // for the two calls, so the values can differ slightly.
            if (res>0)
            {
                // raises event
                if (OnMeasureHistoryChanged != null) measureHistories.ForEach(measureHistory => OnMeasureHistoryChanged(ChangeActionEvent.Remove, measureHistory));
                UpdateLastGarbageDate(devicePropertyId, DateTime.Now);
                // raises events
                if (OnMeasureHistoryRemoved != null) OnMeasureHistoryRemoved(devicePropertyId, DateTime.Now);
            }
        }

        /// <summary>
        /// save or update a measureHistory in database
        /// </summary>
        /// <param name="measureId">measureId is the primary key of a measure</param>
        /// <param name="measureHistory"></param>
        public void SetMeasureHistoryData(int measureId, byte[] measureHistory)
        {
            // Ids below 1 are rejected before the blob is touched.
            if (measureId < 1)
            {
                throw new DALExceptionInvalidParameter("SetMeasureHistory invalid parameter measureId < 1");
            }
            // Writes the blob and its byte count in one statement, so size matches the stored
            // array: a 1024-byte array stores size 1024.
            const string command = @"UPDATE measurehistory SET history=@history,
                                                         size=@size 
                               WHERE measurehistory.id=@measureid";
            // SetByteArrayInTable throws when no row has this id, so updating a missing history
            // row surfaces as an exception.
            SetByteArrayInTable(command,
                                new SqlCeParameter("@history", measureHistory),
                                new SqlCeParameter("@measureid", measureId),
                                new SqlCeParameter("@size",measureHistory.Length));
        }

        /// <summary>
        /// get measures BLOB (byte [])
        /// </summary>
        /// <param name="measureId">measure-id</param>
        public byte[] GetMeasureHistoryData(int measureId)
        {
            // Ids below 1 are rejected before querying.
            if (measureId < 1)
            {
                throw new DALExceptionInvalidParameter("GetMeasureHistory invalid parameter measureId < 1");
            }
            string command = @"SELECT measurehistory.history 
                                FROM measurehistory
                                WHERE measurehistory.id=@measurehistoryid";
            // Only the history column is selected; GetByteArrayInTable runs the query and returns
            // the blob.
            return GetByteArrayInTable(command, new SqlCeParameter("@measurehistoryid", measureId));
        }

        /// <summary>
        /// gets measure size
        /// </summary>
        /// <returns></returns>
        public int GetMeasuresSize()
        {
            // Sums the stored byte counts over every device property: rows with sizes 100 and 250
            // give 350.
            string command = @"SELECT SUM(size)
                               FROM measurehistory";
            // -1 stays the result when SUM yields NULL, which SQL does for an empty table. It also
            // stays when ExceptionManager returns after an error, so -1 means no total is
            // available.
            int result = -1;
            lock (this)
            {
                using (SqlCeCommand sqlCeCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader sqlCeReader = sqlCeCommand.ExecuteReader())
                        {
                            // These checks guard the single aggregate value: a missing row, an
                            // unexpected column count or a NULL sum all leave the -1 default.
                            if (sqlCeReader.Read() && sqlCeReader.FieldCount == 1 && sqlCeReader[0] != DBNull.Value)
                            {
                                result = (int)(sqlCeReader[0]);
                            }
                        }
                    }
                    catch (InvalidOperationException iOEx) { ExceptionManager(iOEx, "GetMeasuresSize error"); }
                    catch (SqlCeException sqlcx) { ExceptionManager(sqlcx, "GetMeasuresSize error"); }
                }
            }
            return result;
        }

        /// <summary>
        /// gets measure size
        /// </summary>
        /// <param name="devicePropertyId">record primary key(ID)</param>
        /// <returns></returns>
        public int GetMeasureSize(int devicePropertyId)
        {
            if (devicePropertyId < 1)
            {
                throw new DALExceptionInvalidParameter("GetMeasureSize invalid parameter devicePropertyId < 1");
            }
            // Same aggregate, limited to one property. A property without history rows gives NULL
            // and therefore -1, not 0.
            string command = @"SELECT SUM(measurehistory.size)
                               FROM measurehistory 
                               WHERE measurehistory.devicepropertyid = @devicepropertyid";
            int result = -1;
            lock (this)
            {
                using (SqlCeCommand sqlCeCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    // The parameter is added before the try, so only execution and reading errors
                    // reach ExceptionManager.
                    sqlCeCommand.Parameters.Add(new SqlCeParameter("@devicepropertyid", devicePropertyId));
                    try
                    {
                        using (SqlCeDataReader sqlCeReader = sqlCeCommand.ExecuteReader())
                        {
                            if (sqlCeReader.Read() && sqlCeReader.FieldCount == 1 && sqlCeReader[0] != DBNull.Value)
                            {
                                result = (int)(sqlCeReader[0]);
                            }
                        }
                    }
                    catch (InvalidOperationException iOEx) { ExceptionManager(iOEx, "GetMeasureSize error"); }
                    catch (SqlCeException sqlcx) { ExceptionManager(sqlcx, "GetMeasureSize error"); }
                }
            }
            return result;
        }
		
        /// <summary>
        /// removes number of datas from old measures
        /// </summary>
        /// <param name="devicePropertyId">primary key(ID) of a device property</param>
        /// <param name="nbOfItems">number of items to remove.</param>
        public void RemoveOldestMeasure(int devicePropertyId, int nbOfItems)
        {
            // nbOfItems may be 0 here, but TOP (0) deletes nothing, so the check on res below then
            // throws.
            if (devicePropertyId < 1 || nbOfItems < 0)
            {
                throw new DALExceptionInvalidParameter("GetMeasureSize invalid parameter devicePropertyId < 1, or nbOfItems < 0");
            }
            // The subquery picks this property's nbOfItems rows with the earliest months, and the
            // outer DELETE removes them by id. For rows dated January, February and March with
            // nbOfItems 2, January and February are deleted. No MeasureHistoryChanged events are
            // raised for these rows.
            string command = @"DELETE FROM measurehistory 
                                    WHERE id IN
                                            ((SELECT TOP (@nbofitems) id 
                                                  FROM measurehistory 
                                                  WHERE (devicepropertyid=@devicepropertyid) 
                                                  ORDER BY month ASC))";
            int res = NonQueryRequest(command,
                                      new SqlCeParameter("@devicepropertyid", devicePropertyId),
                                      new SqlCeParameter("@nbofitems", nbOfItems));
            // Zero deleted rows, for a property with no history or an nbOfItems of 0, is treated
            // as failure and thrown before the garbage date or events are touched.
            if (res == 0)
            {
                throw new DALExceptionRequestFailed("RemoveOldestMeasure FAILED");
            }
            // After every successful trim, the last-garbage date is stamped with the current time.
            UpdateLastGarbageDate(devicePropertyId, DateTime.Now);
            // raises event
            if (OnMeasureHistoryRemoved != null)
            {
                // The oldest remaining row supplies the date reported to subscribers: with only
                // March left, March is reported, and when nothing remains the current time is
                // used. This extra query runs only when someone is subscribed.
                MeasureHistoryBO measureHistoryBO = GetMeasureFirstHistory(devicePropertyId, false);
                OnMeasureHistoryRemoved(devicePropertyId, measureHistoryBO == null ? DateTime.Now : measureHistoryBO.HistoryDate);
            }
        }

        /// <summary>
        /// Remove Measure History element
        /// </summary>
        /// <param name="devicePropertyId">devicePropertyId element to be removed</param>
        /// <param name="dateTime">dateTime</param>
        /// <returns>returns number of rows affected</returns>
        public int RemoveMeasureHistory(int devicePropertyId, DateTime dateTime)
        {
            // Non-positive ids and dates outside the MINSQLDATETIME to MAXSQLDATETIME range are
            // rejected before any read or delete.
            if (devicePropertyId < 1 ||
                dateTime < MINSQLDATETIME || 
                dateTime > MAXSQLDATETIME)
            {
                throw new DALExceptionInvalidParameter("RemoveMeasureHistory invalid parameter devicePropertyId < 1");
            }
            if (dateTime < MINSQLDATETIME) dateTime = MINSQLDATETIME;
            else if (dateTime > MAXSQLDATETIME) dateTime = MAXSQLDATETIME;
            // The rows are read before the delete so the ones about to go can still be reported
            // one by one.
            List<MeasureHistoryBO> measureHistories = GetMeasureHistoriesByDevicePropertyId(devicePropertyId,
                                                                                            false);
            // The comparison is strict, so rows dated exactly dateTime are kept. With rows on
            // January 1, February 1 and March 1 and a dateTime of February 1, only January is
            // deleted and res is 1.
            const string command = @"DELETE FROM measurehistory
                                WHERE devicepropertyid=@devicepropertyid AND month<@month";
            int res = NonQueryRequest(command,
                                      new SqlCeParameter("@devicepropertyid", devicePropertyId),
                                      new SqlCeParameter("@month", dateTime));
            if (res > 0)
            {
                // The rows read earlier are filtered with the same strict comparison as the SQL,
                // so only the deleted rows are reported as removed.
                if (OnMeasureHistoryChanged != null)
                measureHistories.FindAll(measure => measure.HistoryDate < dateTime)
                                .ForEach(measureHistory => 
                                        OnMeasureHistoryChanged(ChangeActionEvent.Remove, measureHistory));
                //update lastgarbage datetime
                UpdateLastGarbageDate(devicePropertyId, DateTime.Now);
            }
            // raises event
            if (OnMeasureHistoryRemoved != null)
            {
                // MeasureHistoryRemoved is raised even when nothing was deleted. It reports the
                // oldest remaining month, February 1 in the example above, or the current time
                // when the property has no rows left.
                MeasureHistoryBO measureHistoryBO = GetMeasureFirstHistory(devicePropertyId, false);
                OnMeasureHistoryRemoved(devicePropertyId, measureHistoryBO == null ? DateTime.Now : measureHistoryBO.HistoryDate);
            }
            // The affected-row count is returned as is, 0 included, without throwing.
            return res;
        }

        /// <summary>
        /// Remove Measure History element
        /// </summary>
        /// <param name="dateTime">dateTime; measureHistories after dateTime will be removed</param>
        /// <returns></returns>
        public int RemoveMeasureHistoriesAfter(DateTime dateTime)
        {
            // Dates outside the MINSQLDATETIME to MAXSQLDATETIME range are rejected before the
            // delete.
            if (dateTime < MINSQLDATETIME ||
                dateTime > MAXSQLDATETIME)
            {
                throw new DALExceptionInvalidParameter("RemoveMeasureHistoriesAfter invalid parameter check if dateTime is not out of bounds");
            }
            if (dateTime < MINSQLDATETIME) dateTime = MINSQLDATETIME;
            else if (dateTime > MAXSQLDATETIME) dateTime = MAXSQLDATETIME;
            // Deletes rows of every device property with a month strictly after dateTime. No
            // change events are raised and no garbage date is updated, so subscribers are not told
            // about these rows.
            const string command = @"DELETE FROM measurehistory
                                WHERE month>@month";
            int res= NonQueryRequest(command,
                                     new SqlCeParameter("@month", dateTime));
            // Returns the number of deleted rows, 0 when no row was newer than dateTime.
            return res;
        }

        /// <summary>
        /// update DeviceProperty in database
        /// </summary>
        /// <param name="devicePropertyId">primary key of deviceProperty</param>
        /// <param name="garbageDateTime"></param>
        private void UpdateLastGarbageDate(int devicePropertyId, DateTime garbageDateTime)
        {
            // Non-positive ids are skipped without an exception, so callers can pass any id
            // through this step.
            if (devicePropertyId > 0)
            {
                // The date is clamped into the MINSQLDATETIME to MAXSQLDATETIME range before it is
                // written.
                if (garbageDateTime < MINSQLDATETIME) garbageDateTime = MINSQLDATETIME;
                else if (garbageDateTime > MAXSQLDATETIME) garbageDateTime = MAXSQLDATETIME;
                string command = @"UPDATE deviceproperty SET measurelastgarbage = @measurelastgarbage 
                                   WHERE id = @devicepropertyid";
                // The return value of NonQueryRequest is not used here.
                NonQueryRequest(command,
                    new SqlCeParameter("@devicepropertyid", devicePropertyId),
                    new SqlCeParameter("@measurelastgarbage", garbageDateTime));
            }
        }

        /// <summary>
        /// executes an update command storing a byte array in a table
        /// </summary>
        /// <param name="command">sql command</param>
        /// <param name="parameters">command parameters</param>
        /// <returns>true when at least one row was updated</returns>
        private bool SetByteArrayInTable(string command, params SqlCeParameter[] parameters)
        {
            // An empty or null command is rejected before the lock is taken.
            if (string.IsNullOrEmpty(command))
            {
                throw new DALExceptionInvalidParameter("SetByteArrayInTable invalid parameter command is null or empty");
            }
            int res = 0;
            // The row count is checked and a failure logged while the lock is still held.
            lock (this)
            {
                using (SqlCeCommand sqlCeCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        // Caller-supplied parameters are attached as given, without explicit SQL
                        // types, so the provider infers each type from its value.
                        if (parameters != null && parameters.Length > 0) sqlCeCommand.Parameters.AddRange(parameters);

                        foreach (SqlCeParameter parameter in sqlCeCommand.Parameters)
                        {
                            if (parameter.Value == null) parameter.Value = DBNull.Value;
                        }
                        res = sqlCeCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager(ex, "SetByteArrayInTable " + command);
                    }
                }
                // Errors that ExceptionManager does not rethrow leave res at 0 and end here as
                // well. A missing row and such an error therefore both surface as
                // DALExceptionRequestFailed.
                if (res < 1)
                {
                    logger.Error("SQLCeDAL SetByteArrayInTable error res<1, Command : " + command);
                    throw new DALExceptionRequestFailed("SQLCeDAL SetByteArrayInTable Failed Command : " + command);
                }
            }
            // Reachable only after at least one row changed, so the method returns true whenever
            // it returns at all.
            return true;
        }
    }
}
