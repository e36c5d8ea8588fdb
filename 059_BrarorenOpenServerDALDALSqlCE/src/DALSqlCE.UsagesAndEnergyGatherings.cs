using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Linq;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// DALSqlCE implements IDAL interface by using a sqlCe database.
    /// If a method returns a null value, it is logically that a DALException was returned
    /// 
    /// Rule to add inheritance :
    /// step1 : Add interface inheritance (IDAL...)
    /// step2 : Implementation code (Get, Set, Add, Delete, Create methods and event and a declaration variable of type event 
    ///          with public EventAccessor that add a lock in the delegate list).
    /// step3 : Add lock funcationality with 'lock(this)', when some specific database applicative modification is made. 
    ///          This lock, prevent multiple simultaneously connection that could lock the database with an SqlExecption : 
    ///          "There is already an object named 'tablename' in the database"
    /// </summary>
    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive, IDALContactInfo, IDALServer, IDALSequence,
                                           IDALController, IDALDataBaseVersion, IDALEasy, IDALNotifier, IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension, 
                                           IDALResource, IDALPortal, IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder, IDALScheduler, IDALMeasuring,
                                            IDALETSInstallation, IDALCRUDAccessor
    {

        #region Regulation

        #region Tariff size
        /// <summary>
        /// Gets the tariff size given the tariff id
        /// </summary>
        /// <param name="tariffId">the tariff id.</param>
        /// <returns>the tariff size, or -1 if not found</returns>
        public int GetTariffSize(Int32 tariffId)
        {
            // Database ids start at 1, so 0 or a negative id is rejected before any query is run.
            if (tariffId < 1)
            {
                throw new DALExceptionInvalidParameter("GetMeasureSize invalid parameter tariffId < 1");
            }

            string readerQuery =
                @"SELECT tariff.size
                               FROM tariff 
                               WHERE tariff.id = @tariffid";


            // -1 is kept when no row matches or the size column is NULL, and also when the read
            // fails and ExceptionManager returns instead of throwing.
            int res = -1;
            // Reads take the same lock as writes so that only one command uses the shared
            // connection at a time.
            lock (this)
            {
                using (var cmdReader = new SqlCeCommand(readerQuery, SqlCeConnectionInstance))
                {
                    cmdReader.Parameters.Add(new SqlCeParameter("@tariffid", tariffId));
                    try
                    {
                        using (SqlCeDataReader reader = cmdReader.ExecuteReader())
                        {
                            // Only the first row is used; the id is expected to be unique.
                            if (reader.Read() && reader.FieldCount == 1)
                            {
                                if (reader[0] != DBNull.Value)
                                {
                                    res = (int)reader[0];
                                }
                            }
                        }
                    }
                    catch (InvalidOperationException exc)
                    {
                        ExceptionManager(exc, "GetTariffSize error");
                    }
                    catch (SqlCeException sqlExc)
                    {
                        ExceptionManager(sqlExc, "GetTariffSize error");
                    }
                }
            }

            return res;
        }
        #endregion
        #region Tariffs
        public event DataSourceChangedEventHandler<TariffBO> TariffChanged;

        #endregion

        #region Histories

        public event Action<Int32, byte[]> TariffHistoryChanged;

        /// <summary>
        /// The handler list is copied to a local first so that a subscriber removing itself on
        /// another thread between the null check and the call cannot cause a null reference.
        /// </summary>
        private void FireTariffHistoryChanged(int id, byte[] data)
        {
            Action<Int32, byte[]> tempEvent = TariffHistoryChanged;
            if (tempEvent != null) tempEvent(id, data);
        }


        #endregion

        #region Global tariff


        /// <summary>
        /// Initializes the default tariff for the subsriptions gas and water.
        /// </summary>
        private void InitializeDefaultTariffGasAndWater()
        {
            // Get all subscriptions
            List<SubscriptionBOV2> subscriptions = GetSubscriptions(false);
            // Both lists are loaded once and searched by fixed names, so the default assignment
            // depends on rows named exactly GASCONSO, WATERCONSO and WATERPROD, and on tariffs
            // named TARIFFGAS, TARIFFWATER and TARIFFWATERPROD.
            List<TariffBO> tariffs = GetTariffs(false);

            SubscriptionBOV2 subscriptionBaseGas = subscriptions.Find(t => t.Name == "GASCONSO");
            SubscriptionBOV2 subscriptionBaseWater = subscriptions.Find(t => t.Name == "WATERCONSO");
            SubscriptionBOV2 subscriptionBaseProd = subscriptions.Find(t => t.Name == "WATERPROD");

            // A CurrentTariffId of 0 means no tariff has been chosen; a subscription that already
            // has one is left as it is, so running this again changes nothing.
            if (subscriptionBaseGas != null && subscriptionBaseGas.CurrentTariffId == 0)
            {
                TariffBO tariffBase = tariffs.Find(t => t.Name == "TARIFFGAS");
                if (tariffBase != null)
                {
                    subscriptionBaseGas.CurrentTariffId = tariffBase.ID;
                    SetSubscription(subscriptionBaseGas, true);
                }
            }

            if (subscriptionBaseWater != null && subscriptionBaseWater.CurrentTariffId == 0)
            {
                TariffBO tariffBase = tariffs.Find(t => t.Name == "TARIFFWATER");
                if (tariffBase != null)
                {
                    subscriptionBaseWater.CurrentTariffId = tariffBase.ID;
                    SetSubscription(subscriptionBaseWater, true);
                }
            }

            // The WATERPROD subscription receives its own tariff, TARIFFWATERPROD, and not the
            // consumption water tariff.
            if (subscriptionBaseProd != null && subscriptionBaseProd.CurrentTariffId == 0)
            {
                TariffBO tariffBase = tariffs.Find(t => t.Name == "TARIFFWATERPROD");
                if (tariffBase != null)
                {
                    subscriptionBaseProd.CurrentTariffId = tariffBase.ID;
                    SetSubscription(subscriptionBaseProd, true);
                }
            }
        }

        #endregion
        #endregion
        #region DevicesMetaData

        #region Usage

        /// <summary>
        /// Gets the sql query to fetch usages with a where and order by condition.
        /// </summary>
        /// <param name="whereCondition">The where condition.</param>
        /// <param name="orderByCondition">The order by condition.</param>
        /// <returns>full query</returns>
        private string GetUsagesSQLQuery(string whereCondition, string orderByCondition)
        {
            // The where and order by parts are added as raw text, so callers must pass fixed
            // strings and put any value in a parameter; a null or empty part drops its keyword,
            // giving for example "FROM usage  " for GetUsages.
            const string sqlQuery = @"SELECT usage.id,
                                                                    usage.keyname,
                                                                    usage.energytype
                                                            FROM usage {0} {1}";

            if (!String.IsNullOrEmpty(whereCondition))
            {
                whereCondition = "WHERE " + whereCondition;
            }

            if (!String.IsNullOrEmpty(orderByCondition))
            {
                orderByCondition = "ORDER BY " + orderByCondition;
            }

            return String.Format(sqlQuery, whereCondition, orderByCondition);
        }



        /// <summary>
        /// Gets all usages
        /// </summary>
        /// <returns>a list of usage BO</returns>
        public List<UsageBO> GetUsages()
        {
            string command = GetUsagesSQLQuery(null, null);

            return CreateUsagesBOList(command);
        }

        /// <summary>
        /// Gets the usage by id.
        /// </summary>
        /// <param name="usageId">The usage id.</param>
        /// <returns>the usage if succeed, else null.</returns>
        public UsageBO GetUsageById(int usageId)
        {
            if (usageId < 1)
            {
                throw new DALExceptionInvalidParameter("GetEnergyGathering usageId inferior to 1");
            }

            string command = GetUsagesSQLQuery(" usage.id = @usageparameter", null);

            return CreateUsageBO(command, new SqlCeParameter("@usageparameter", usageId));
        }

        /// <summary>
        /// Gets the usage device total by measure data type.
        /// </summary>
        /// <param name="dataType">The measure data type.</param>
        /// <returns>the usage device total if succeed, else null</returns>
        public UsageBO GetUsageTotalByMeasureDataType(MeasureDataType dataType)
        {
            // The total usage for an energy type is the row whose keyname is USAGE_TOTAL; the enum
            // is bound as the parameter value.
            string command = GetUsagesSQLQuery("energytype = @energytype AND keyname = 'USAGE_TOTAL'", null);

            return CreateUsageBO(command, new SqlCeParameter("@energytype", dataType));
        }

        /// <summary>
        /// Creates a BO list fetching a select command.
        /// </summary>
        /// <param name="command">The command to execute..</param>
        /// <param name="parameters">The parameters</param>
        /// <returns>The BO list if sucess, else empty list BO</returns>
        private List<UsageBO> CreateUsagesBOList(string command, params SqlCeParameter[] parameters)
        {
            if (command == null)
            {
                throw new DALExceptionInvalidParameter("CreateUsagesBOList command NULL");
            }

            List<UsageBO> usagesBOList = new List<UsageBO>();

            lock (this)
            {
                using (var cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        // A call without parameters passes an empty array through params, so the
                        // length check skips AddRange in that case.
                        if (parameters != null && parameters.Length > 0)
                        {
                            cmd.Parameters.AddRange(parameters);
                        }

                        using (SqlCeDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The keyname column is read twice and given to both the second
                                // and third constructor arguments.
                                usagesBOList.Add(new UsageBO(
                                GetColumnValue<int>(reader, "id", 0),
                                GetColumnValue<string>(reader, "keyname", String.Empty),
                                GetColumnValue<string>(reader, "keyname", String.Empty),
                                (MeasureDataType)GetColumnValue<byte>(reader, "energytype", 0)));
                            }
                        }
                    }
                    catch (InvalidOperationException exc)
                    {
                        ExceptionManager(exc, "CreateUsagesBOList error");
                    }
                    catch (SqlCeException sqlExc)
                    {
                        ExceptionManager(sqlExc, "CreateUsagesBOList error");
                    }
                }

            }

            return usagesBOList;
        }

        /// <summary>
        /// Creates a BO fetching a select command.
        /// </summary>
        /// <param name="command">The command to execute..</param>
        /// <param name="parameters">The parameters</param>
        /// <returns>The BO if sucess, else null</returns>
        private UsageBO CreateUsageBO(string command, params SqlCeParameter[] parameters)
        {
            var objBOList = CreateUsagesBOList(command, parameters);

            // When several rows match, only the first one is returned, in the order the database
            // gives since no order by is set.
            if (objBOList == null || objBOList.Count == 0)
            {
                return null;
            }

            return objBOList[0];
        }

        #endregion
        #region EnergyGathering

        /// <summary>
        /// Gets the all EnergyGatherings in the db
        /// </summary>
        /// <returns>a list of EnergyGatherings</returns>
        public List<EnergyGatheringBO> GetEnergyGatherings()
        {
            // This uses the shared query and the plural list builder, which reads the same columns
            // as the one used by GetEnergyGatheringById.
            string query = GetEnergyGatheringsSQLQuery;

            return CreateEnergyGatheringsBOList(query);
        }

        /// <summary>
        /// Gets the EnergyGathering by id.
        /// </summary>
        /// <param name="energyGatheringId">The EnergyGathering id.</param>
        /// <returns>the energyGathering if succeed, else null.</returns>
        public EnergyGatheringBO GetEnergyGatheringById(int energyGatheringId)
        {
            if (energyGatheringId < 1)
            {
                throw new DALExceptionInvalidParameter("GetEnergyGatheringById energyGatheringId inferior to 1");
            }

            const string query = @"SELECT energygathering.id,
                                                                    energygathering.name,
                                                                    energygathering.energytype
                                                            FROM energygathering WHERE energygathering.id = @gatheringParameter";

            List<EnergyGatheringBO> energyGatherings = CreateEnergyGatheringBOList(query, new SqlCeParameter("@gatheringParameter", energyGatheringId));

            // Anything but exactly one row, including none, gives null instead of an exception.
            if (energyGatherings.Count != 1)
            {
                return null;
            }

            return energyGatherings[0];
        }

        /// <summary>
        /// Creates a BO list fetching a select command.
        /// </summary>
        /// <param name="command">The command to execute..</param>
        /// <param name="parameters">The parameters</param>
        /// <returns>The BO list if sucess, else empty list BO</returns>
        private List<EnergyGatheringBO> CreateEnergyGatheringBOList(string command, params SqlCeParameter[] parameters)
        {
            if (command == null)
            {
                throw new DALExceptionInvalidParameter("CreateEnergyGatheringBOList command NULL");
            }

            List<EnergyGatheringBO> energyGatheringsBOList = new List<EnergyGatheringBO>();

            lock (this)
            {
                using (var cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        if (parameters != null && parameters.Length > 0)
                        {
                            cmd.Parameters.AddRange(parameters);
                        }

                        using (SqlCeDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                energyGatheringsBOList.Add(new EnergyGatheringBO(
                                GetColumnValue<int>(reader, "id", 0),
                                GetColumnValue<string>(reader, "name", String.Empty),
                                (MeasureDataType)GetColumnValue<byte>(reader, "energytype", 0)));
                            }
                        }
                    }
                    catch (InvalidOperationException exc)
                    {
                        ExceptionManager(exc, "CreateEnergyGatheringBOList error");
                    }
                    catch (SqlCeException sqlExc)
                    {
                        ExceptionManager(sqlExc, "CreateEnergyGatheringBOList error");
                    }
                }

            }

            return energyGatheringsBOList;
        }

        /// <summary>
        /// Creates a BO list fetching a select command.
        /// </summary>
        /// <param name="command">The command to execute..</param>
        /// <param name="parameters">The parameters</param>
        /// <returns>The BO list if sucess, else empty list BO</returns>
        private List<EnergyGatheringBO> CreateEnergyGatheringsBOList(string command, params SqlCeParameter[] parameters)
        {
            if (command == null)
            {
                throw new DALExceptionInvalidParameter("CreateEnergyGatheringsBOList command NULL");
            }

            List<EnergyGatheringBO> energyGatheringsBOList = new List<EnergyGatheringBO>();

            lock (this)
            {
                using (var cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        if (parameters != null && parameters.Length > 0)
                        {
                            cmd.Parameters.AddRange(parameters);
                        }

                        using (SqlCeDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                energyGatheringsBOList.Add(new EnergyGatheringBO(
                                GetColumnValue<int>(reader, "id", 0),
                                GetColumnValue<string>(reader, "name", String.Empty),
                                (MeasureDataType)GetColumnValue<byte>(reader, "energytype", 0)));
                            }
                        }
                    }
                    catch (InvalidOperationException exc)
                    {
                        ExceptionManager(exc, "CreateEnergyGatheringsBOList error");
                    }
                    catch (SqlCeException sqlExc)
                    {
                        ExceptionManager(sqlExc, "CreateEnergyGatheringsBOList error");
                    }
                }

            }

            return energyGatheringsBOList;
        }

        /// <summary>
        /// Adds the EnergyGathering.
        /// </summary>
        /// <param name="energyGatheringName">The name of the energy gathering.</param>
        /// <param name="energyType">The type of the energy.</param>
        /// <returns>object of energyGathering added</returns>
        public EnergyGatheringBO AddEnergyGathering(string energyGatheringName, MeasureDataType energyType)
        {
            if (String.IsNullOrEmpty(energyGatheringName))
            {
                throw new DALExceptionInvalidParameter("AddEnergyGathering invalid parameter energyGatheringName is null");
            }

            const string insertQuery = @"INSERT INTO energygathering 
                                           (name, 
                                            energytype) 
                               VALUES  (@name, 
                                        @energytype)";

            EnergyGatheringBO objectAdded = null;

            lock (this)
            {
                int res = 0;


                using (var command = new SqlCeCommand(insertQuery, SqlCeConnectionInstance))
                {
                    try
                    {
                        command.Parameters.Add("@name", System.Data.SqlDbType.NVarChar);
                        command.Parameters.Add("@energytype", System.Data.SqlDbType.TinyInt);
                        // The parameters are declared with their types and the command prepared
                        // before values are assigned; energy type is stored as a tinyint, so
                        // MeasureDataType values must stay within 0 to 255.
                        command.Prepare();

                        command.Parameters["@name"].Value = energyGatheringName;
                        command.Parameters["@energytype"].Value = (int)energyType;

                        // Any parameter left null is sent as DBNull.Value because the provider
                        // does not accept a plain null as a value.
                        foreach (SqlCeParameter param in command.Parameters)
                        {
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }

                        res = command.ExecuteNonQuery();
                    }
                    catch (Exception exc)
                    {
                        // Any failure here is wrapped and rethrown, unlike the read methods which
                        // pass errors to ExceptionManager; callers get either the added object or
                        // an exception, and null only when the insert reports a count other than
                        // 1.
                        throw new DALExceptionRequestFailed("SQLCeDAL AddEnergyGathering Failed Command : " + insertQuery, exc);
                    }
                }

                // The new id is read right after the insert and inside the same lock, so no other
                // insert through this instance can run between the two and make GetInsertedId
                // return another row's id.
                if (res == 1)
                {
                    int id = GetInsertedId();
                    objectAdded = new EnergyGatheringBO(id, energyGatheringName, energyType);
                    if (EnergyGatheringChanged != null)
                    {
                        EnergyGatheringChanged(ChangeActionEvent.Add, objectAdded);
                    }
                }
            }

            return objectAdded;
        }

        /// <summary>
        /// Sets the EnergyGathering with all fields like the one passed by parameter
        /// </summary>
        /// <param name="energyGathering">the object with the updated data</param>
        public void SetEnergyGathering(EnergyGatheringBO energyGathering)
        {
            if (energyGathering == null)
            {
                throw new DALExceptionInvalidParameter("SetEnergyGathering invalid parameter energyGathering is null");
            }

            string query = String.Empty;

            query = @"UPDATE energygathering SET name=@name, 
                                                   energytype=@energytype
                              WHERE id=@energyGatheringId";
            int res = 0;

            lock (this)
            {
                using (var command = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    try
                    {
                        command.Parameters.Add("@name", System.Data.SqlDbType.NVarChar);
                        command.Parameters.Add("@energytype", System.Data.SqlDbType.TinyInt);
                        command.Parameters.Add("@energyGatheringId", System.Data.SqlDbType.Int);
                        command.Prepare();

                        command.Parameters["@name"].Value = energyGathering.Name;
                        command.Parameters["@energytype"].Value = (int)energyGathering.EnergyType;
                        command.Parameters["@energyGatheringId"].Value = energyGathering.ID;

                        foreach (SqlCeParameter param in command.Parameters)
                        {
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }

                        res = command.ExecuteNonQuery();
                    }
                    catch (Exception exc)
                    {
                        ExceptionManager(exc, "SetEnergyGathering " + query);
                    }
                }

                // An update that matches no row, for example an unknown ID, is logged and thrown
                // as a failure, and the Modified event is raised only when a row really changed.
                if (res < 1)
                {
                    logger.Error("SQLCeDAL SetEnergyGathering error res<1, Command : " + query);
                    throw new DALExceptionRequestFailed("SQLCeDAL SetEnergyGathering Failed Command : " + query);
                }
                else
                {
                    // The event is raised while the lock is still held, so handlers run inside it
                    // and should not wait on another thread that needs this DAL.
                    if (EnergyGatheringChanged != null)
                    {
                        EnergyGatheringChanged(ChangeActionEvent.Update, energyGathering);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the EnergyGathering given the id of it
        /// </summary>
        /// <param name="energyGatheringsId">the list of id of EnergyGatherings</param>
        public void RemoveEnergyGatherings(List<int> energyGatheringsId)
        {
            // An empty or null list is rejected rather than treated as a no-op, so callers must
            // check before calling.
            if (energyGatheringsId == null || energyGatheringsId.Count < 1)
            {
                throw new DALExceptionInvalidParameter("RemoveEnergyGatherings invalid parameter energyGatheringsId is null or count = 0");
            }

            // The rows are deleted first and the device properties are detached afterwards; every
            // device property that pointed at a removed gathering is reset to -1, which is done
            // even when the delete affected no row.
            var res = NonQueryRequestWithListFilter("DELETE FROM energygathering", "id", System.Data.SqlDbType.Int, energyGatheringsId);

            GetDeviceProperties(false).ForEach(dp =>
                {
                    if (energyGatheringsId.Contains(dp.EnergyGatheringId))
                    {
                        dp.EnergyGatheringId = -1;
                        SetDevicePropertyGathering(dp);
                    }
                });

            // Deleted events are raised only if at least one row went away, but then one event
            // goes out for every id in the input list, including ids that did not exist; the event
            // objects carry only the id, with an empty name and energy type 0.
            if (res > 0 && EnergyGatheringChanged != null)
            {
                energyGatheringsId.ForEach(energyGatheringId => EnergyGatheringChanged(ChangeActionEvent.Remove, new EnergyGatheringBO(energyGatheringId, String.Empty, 0)));
            }

        }

        public event DataSourceChangedEventHandler<EnergyGatheringBO> EnergyGatheringChanged;

        #endregion
        #region MeasureHistory

        /// <summary>
        /// Gets the measure histories.
        /// </summary>
        /// <param name="includeHistory">if set to <c>true</c> [include the history on big data storage like '1D'].</param>
        /// <returns>the list of the measure histories.</returns>
        public List<MeasureHistoryBO> GetMeasureHistories(bool includeHistory)
        {
            // The full query pulls the large history column as well, so callers that only need the
            // header rows should pass false; the flag is passed on so the list builder knows
            // whether to read that column.
            return CreateMeasureHistoriesBOList(includeHistory ? GetMeasureHistoryWithHistorySQLQuery : GetMeasureHistorySQLQuery, includeHistory, null);
        }

        /// <summary>
        /// Gets the measure history.
        /// </summary>
        /// <param name="measureHistoryId">The measure history id.</param>
        /// <param name="includeHistory">if set to <c>true</c> [include the history].</param>
        /// <returns>the measure history if succeed, else null</returns>
        public MeasureHistoryBO GetMeasureHistory(int measureHistoryId, bool includeHistory)
        {
            if (measureHistoryId < 1)
            {
                throw new DALExceptionInvalidParameter("GetMeasureHistory measure history id < 1");
            }

            // The id is concatenated into the SQL text instead of bound as a parameter; this is
            // only possible because the argument is an int already checked to be at least 1, so
            // nothing but digits reaches the query.
            string command = (includeHistory ? GetMeasureHistoryWithHistorySQLQuery : GetMeasureHistorySQLQuery) + " WHERE measurehistory.id = " + measureHistoryId;

            var objBOList = CreateMeasureHistoriesBOList(command, includeHistory, null);
            if (objBOList.Count != 1)
            {
                return null;
            }
            return objBOList[0];
        }

        /// <summary>
        /// Gets the measure histories for device property id.
        /// </summary>
        /// <param name="devicePropertyId">The device property id.</param>
        /// <param name="includeHistory">if set to <c>true</c> [include the history].</param>
        /// <returns>the device measuring list history if succeed, else an empty list</returns>
        public List<MeasureHistoryBO> GetMeasureHistoriesByDevicePropertyId(int devicePropertyId, bool includeHistory)
        {
            if (devicePropertyId < 1)
            {
                throw new DALExceptionInvalidParameter("GetMeasureHistoriesByMeasureId device property id < 1");
            }

            // Same pattern as GetMeasureHistory: the int id is appended directly after its range
            // check, and the result is a list because one device property can have one history row
            // per month.
            string command = (includeHistory ? GetMeasureHistoryWithHistorySQLQuery : GetMeasureHistorySQLQuery) + " WHERE measurehistory.devicepropertyid = " + devicePropertyId;
            return CreateMeasureHistoriesBOList(command, includeHistory, null);
        }

        /// <summary>
        /// Gets the measure histories for device property id and date.
        /// </summary>
        /// <param name="devicePropertyId">The device property id.</param>
        /// <param name="includeHistory">if set to <c>true</c> [include the history].</param>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns>the device measuring list history if succeed, else an empty list.</returns>
        public List<MeasureHistoryBO> GetMeasureHistoriesByDevicePropertyIdAndDate(int devicePropertyId, bool includeHistory, DateTime startDate, DateTime endDate)
        {
            if (devicePropertyId < 1)
            {
                throw new DALExceptionInvalidParameter("GetMeasureHistoriesByMeasureIdAndDate device property id < 1");
            }

            // Dates outside the range the database accepts are clamped to MINSQLDATETIME or
            // MAXSQLDATETIME before binding, so a caller can pass DateTime.MinValue or
            // DateTime.MaxValue for an open range without the command failing.
            if (startDate < MINSQLDATETIME)
            {
                startDate = MINSQLDATETIME;
            }
            else if (startDate > MAXSQLDATETIME)
            {
                startDate = MAXSQLDATETIME;
            }

            if (endDate < MINSQLDATETIME)
            {
                endDate = MINSQLDATETIME;
            }
            else if (endDate > MAXSQLDATETIME)
            {
                endDate = MAXSQLDATETIME;
            }

            // Both bounds are inclusive on the month column, so a start and end that fall in the
            // same month return that month's row.
            string command = (includeHistory ? GetMeasureHistoryWithHistorySQLQuery : GetMeasureHistorySQLQuery) + " WHERE measurehistory.devicepropertyid = @devicepropertyid AND month >= @startdate AND month <= @enddate";

            return CreateMeasureHistoriesBOList(command, includeHistory, new SqlCeParameter("@devicepropertyid", devicePropertyId), new SqlCeParameter("@startdate", startDate), new SqlCeParameter("@enddate", endDate));
        }

        #endregion

        #endregion

    }
}
