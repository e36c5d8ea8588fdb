/*
 * Reads and writes subscription and tariff rows in a SQL Server Compact database through the
 * instance's shared SqlCeConnectionInstance, and raises change events after each successful write.
 * Methods that build their own commands hold lock(this) around the command, and the synchronized
 * event accessors take that same monitor. Each history byte array and its size column are written
 * in one statement, so the size column holds the array length and the SUM queries can report total
 * history storage. Tariff reads go through CreateTariffsBOList, which turns each result row into a
 * TariffBO. Other reads, writes and deletes go through the class's shared query helpers, with
 * failures routed to ExceptionManager or rethrown as DAL exceptions.
 */
namespace Braroren.Open.Server.DAL.DALSqlCE
{
    #region using directives

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Data.SqlTypes;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALExceptions;
    using Braroren.Open.Server.DAL.DALInterfaces;

    #endregion
    public sealed partial class DALSqlCE :
        IDAL,
        IDALDevice,
        IDALCamera,
        IDALHouseStatus,
        IDALJournal,
        IDALCameraArchive,
        IDALContactInfo,
        IDALServer,
        IDALSequence,
        IDALController,
        IDALDataBaseVersion,
        IDALEasy,
        IDALNotifier,
        IDALFavorite,
        IDALGroup,
        IDALProfile,
        IDALProfileExtension,
        IDALResource,
        IDALPortal,
        IDALBRIEPTransaction,
        IDALSequenceData,
        IDALSequenceDataFolder,
        IDALScheduler,
        IDALMeasuring,
        IDALETSInstallation,
        IDALCRUDAccessor
    {
         #region Tariffs

        /// <summary>
        /// Update a subscription. 
        /// Note: History can't be updated with this method. 
        /// The subscription History update is done through the method SetSubscriptionTariffHistory
        /// </summary>
        /// <param name="subscription">the subscription to update</param>
        public void SetSubscription(SubscriptionBOV2 subscription, bool ignoreByteArray)
        {
            // A null subscription is rejected before any SQL is built, so the parameter reads
            // below never dereference null.
            if (subscription == null)
            {
                throw new DALExceptionInvalidParameter(
                        "SetSubscription invalid parameter subscription is null");
            }

            // The statement is chosen up front because the parameter setup below must match it:
            // the short form has no @tariffchanges or @size placeholders.
            string command = string.Empty;
            if (ignoreByteArray)
            {
                // With ignoreByteArray the tariffchanges blob and its size column are left as
                // stored. Callers can then rename or retarget a subscription without reloading its
                // history.
                command = @"UPDATE subscription SET name=@name, 
                                                        description=@description,  
                                                        currenttariffid=@currenttariffid, 
                                                        devicetariffurn=@devicetariffurn, 
                                                        energytype=@energytype,
                                                        templateid=@templateid,
                                                        isProduction=@isProduction,
                                                        isDefault=@isDefault
                              WHERE id=@subscriptionid";
            }
            else
            {
                // The blob and its size are written together, so size matches the stored array
                // length and GetSubscriptionSize and GetSubscriptionsSize stay accurate.
                command = @"UPDATE subscription SET name=@name, 
                                                        description=@description,  
                                                        currenttariffid=@currenttariffid, 
                                                        devicetariffurn=@devicetariffurn, 
                                                        energytype=@energytype, 
                                                        tariffchanges=@tariffchanges,
                                                        size=@size,
                                                        templateid=@templateid,
                                                        isProduction=@isProduction,
                                                        isDefault=@isDefault
                              WHERE id=@subscriptionid";
            }

            // res stays 0 if the command throws and ExceptionManager returns without rethrowing,
            // so the res < 1 check below still reports the failure.
            int res = 0;
            // The lock spans the update and the event, so no other locked DAL call on this
            // connection can run between them.
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(command, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        // Parameters are declared with their SQL types before Prepare and given
                        // values only afterwards; values left unassigned stay null until the
                        // DBNull pass below.
                        cmd.Parameters.Add("@name", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@description", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@currenttariffid", SqlDbType.Int);
                        cmd.Parameters.Add("@devicetariffurn", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@energytype", SqlDbType.TinyInt);
                        // The blob parameters exist only in the full statement; adding them for
                        // the short statement would leave parameters with no matching placeholder.
                        if (!ignoreByteArray)
                        {
                            cmd.Parameters.Add("@size", SqlDbType.Int);
                            cmd.Parameters.Add("@tariffchanges", SqlDbType.Image);
                        }
                        cmd.Parameters.Add("@subscriptionid", SqlDbType.Int);
                        cmd.Parameters.Add("@templateid", SqlDbType.UniqueIdentifier);
                        cmd.Parameters.Add("@isProduction", SqlDbType.Bit);
                        cmd.Parameters.Add("@isDefault", SqlDbType.Bit);
                        // Preparing after every parameter has been declared lets the provider
                        // compile the statement with the declared types.
                        cmd.Prepare();

                        cmd.Parameters["@name"].Value = subscription.Name;
                        cmd.Parameters["@description"].Value = subscription.Description;
                        // CurrentTariffId of -1 means no current tariff. The parameter is left
                        // null and the DBNull pass stores NULL, so -1 never reaches the column.
                        if (subscription.CurrentTariffId != -1)
                        {
                            cmd.Parameters["@currenttariffid"].Value = subscription.CurrentTariffId;
                        }
                        // An empty URN is stored as NULL rather than as an empty string. A null
                        // URN also passes this test, and its null value becomes DBNull below.
                        if (subscription.DeviceTariffUrn != String.Empty)
                        {
                            cmd.Parameters["@devicetariffurn"].Value = subscription.DeviceTariffUrn;
                        }
                        cmd.Parameters["@energytype"].Value = subscription.SubscriptionDataType;
                        if (!ignoreByteArray)
                        {
                            // size is the blob length in bytes. A 3-byte history stores 3, and a
                            // null history stores 0 while tariffchanges becomes NULL.
                            cmd.Parameters["@size"].Value = (subscription.TariffChangesHistory == null) ? 0 : subscription.TariffChangesHistory.Length;
                            cmd.Parameters["@tariffchanges"].Value = subscription.TariffChangesHistory;
                        }
                        cmd.Parameters["@subscriptionid"].Value = subscription.ID;
                        cmd.Parameters["@templateid"].Value = subscription.TemplateId;
                        cmd.Parameters["@isProduction"].Value = subscription.IsProduction;
                        cmd.Parameters["@isDefault"].Value = subscription.IsDefault;

                        // all others values that can be null
                        foreach (SqlCeParameter param in cmd.Parameters.Cast<SqlCeParameter>().Where(p => p.Value == null))
                        {
                            // Every parameter still holding null, such as a skipped tariff id or
                            // URN, is turned into DBNull.Value, which is how the provider sends
                            // SQL NULL.
                            param.Value = DBNull.Value;
                        }

                        // ExecuteNonQuery returns the number of rows updated, which is 0 when no
                        // row has the given id.
                        res = cmd.ExecuteNonQuery();
                    }
                    catch (Exception exception)
                    {
                        // ExceptionManager receives the statement text so the failing command can
                        // be identified from its log or exception.
                        this.ExceptionManager(exception, "SetSubscription " + command);
                    }
                }

                // An id with no matching row gives res = 0 and ends in DALExceptionRequestFailed,
                // so a silent no-op update is never reported as success.
                if (res < 1)
                {
                    logger.Error("SQLCeDAL SetSubscription error res<1, Command : " + command);
                    throw (new DALExceptionRequestFailed(
                        "SQLCeDAL SetSubscription Failed Command : " + command));
                }

                // Subscribers are notified while the lock is held. A handler that calls back into
                // this DAL on the same thread re-enters the monitor, but a handler that waits on
                // another thread doing so would block.
                if (this.OnSubscriptionChanged != null)
                {
                    this.OnSubscriptionChanged(ChangeActionEvent.Update, subscription);
                }
            }
        }

        /// <summary>
        /// Remove a list of subscription (filter by subscription id)
        /// </summary>
        /// <param name="subscriptionsId">the subscriptions id to remove</param>
        public void RemoveSubscriptions(List<int> subscriptionsId)
        {
            // An empty list is rejected as well as null, so the helper is never asked to build a
            // DELETE with an empty id filter.
            if ((subscriptionsId == null) ||
                (subscriptionsId.Count < 1))
            {
                throw new DALExceptionInvalidParameter(
                        "RemoveSubscriptions invalid parameter subscriptionsId is null or count = 0");
            }

            // The helper adds a filter on id for the listed values and returns the number of rows
            // deleted.
            int res = this.NonQueryRequestWithListFilter("DELETE FROM subscription", "id", SqlDbType.Int, subscriptionsId);

            if (res > 0 && this.OnSubscriptionChanged != null)
            {
                // When at least one row was deleted, one Remove event is raised for each id in the
                // list. The event carries a placeholder subscription built only from the id, with
                // empty strings, zero tariff ids, MeasureDataType.None and Guid.Empty.
                subscriptionsId.ForEach(subscriptionId => this.OnSubscriptionChanged(ChangeActionEvent.Remove, new SubscriptionBOV2(subscriptionId, String.Empty, String.Empty, String.Empty, 0, 0, MeasureDataType.None, Guid.Empty, false, false)));
            }
        }

        /// <summary>
        /// Get the tariff changes history for a subscription
        /// </summary>
        /// <param name="subscriptionId">The subscription id</param>
        /// <returns>The subscription tariff changes history</returns>
        public byte[] GetSubscriptionTariffHistory(int subscriptionId)
        {
            // Ids below 1 are rejected before the query, so 0 and negative ids never reach the
            // database.
            if (subscriptionId < 1)
            {
                throw new DALExceptionInvalidParameter(
                        "GetSubscriptionTariffHistory invalid parameter subscriptionId < 1");
            }

            string command = @"SELECT subscription.tariffchanges
                                     FROM subscription WHERE subscription.id=@subscriptionid";

            // Returns only the tariffchanges blob, which SetSubscription skips when
            // ignoreByteArray is true.
            return this.GetByteArrayInTable(command, new SqlCeParameter("@subscriptionid", subscriptionId));
        }

        /// <summary>
        /// Set the tariff changes history of a subscription.
        /// </summary>
        /// <param name="subscriptionId">the subscription to update</param>
        /// <param name="tariffHistory">the tariff changes history</param>
        public void SetSubscriptionTariffHistory(int subscriptionId,
                                                 byte[] tariffHistory)
        {
            if (subscriptionId < 1)
            {
                throw new DALExceptionInvalidParameter(
                        "GetSubscriptionTariffHistory invalid parameter subscriptionId < 1");
            }

            // The blob and its length are set in one statement, so the size column matches the
            // history that was written.
            string command = @"UPDATE subscription SET tariffchanges=@tariffchanges,
                                                       size=@size  
                                      WHERE subscription.id=@subscriptionid";
            // The history-changed event fires only when SetByteArrayInTable reports success, so
            // subscribers never see a history that was not stored.
            if (this.SetByteArrayInTable(command,
                                         new SqlCeParameter("@tariffchanges", tariffHistory),
                                         new SqlCeParameter("@subscriptionid", subscriptionId),
                                         new SqlCeParameter("@size", tariffHistory.Length)))
            {
                this.FireSubscriptionTariffChangesHistoryChanged(subscriptionId, tariffHistory);
            }
        }

        /// <summary>
        /// Get the subscription history size for all subscription in table subscription
        /// </summary>
        /// <returns>the subscription history size, -1 if fail</returns>
        public int GetSubscriptionsSize()
        {
            // Adds the size column of every subscription to get the total bytes of stored
            // tariff-change history.
            string command = @"SELECT SUM(subscription.size)
                               FROM subscription";

            // -1 is the result for a failed query and also for an empty table, because SUM over no
            // rows yields NULL.
            int size = -1;
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(command, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader reader = cmd.ExecuteReader())
                        {
                            // The DBNull test is what maps an empty table or all-NULL sizes to the
                            // -1 result instead of a cast failure.
                            if (reader.Read() &&
                                (reader.FieldCount == 1) &&
                                (reader[0] != DBNull.Value))
                            {
                                // The sum is read back as an int here.
                                size = (int)reader[0];
                            }
                        }
                    }
                    catch (InvalidOperationException exception)
                    {
                        this.ExceptionManager(exception, "GetSubscriptionsSize error");
                    }
                    catch (SqlCeException exception)
                    {
                        this.ExceptionManager(exception, "GetSubscriptionsSize error");
                    }
                }
            }
            return size;
        }

        /// <summary>
        /// Get the subscription history size for the specified subscription
        /// </summary>
        /// <param name="subscriptionId">the subscription id</param>
        /// <returns>the subscription history size, -1 if fail</returns>
        public int GetSubscriptionSize(int subscriptionId)
        {
            // Unlike the other subscription methods, this check lets id 0 through to the query.
            if (subscriptionId < 0)
            {
                throw new DALExceptionInvalidParameter(
                        "GetSubscriptionTariffHistory invalid parameter subscriptionId < 1");
            }

            // SUM over at most one row is used so that a missing id gives NULL, and so -1, rather
            // than no row at all.
            string command = @"SELECT SUM(subscription.size)
                               FROM subscription 
                               WHERE subscription.id = @subscriptionid";

            int size = -1;
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(command, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        // The parameter is added inside the try so that a failure there is also
                        // caught and passed to ExceptionManager.
                        cmd.Parameters.Add(new SqlCeParameter("@subscriptionid", subscriptionId));

                        using (SqlCeDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read() &&
                                (reader.FieldCount == 1) &&
                                (reader[0] != DBNull.Value))
                            {
                                size = (int)reader[0];
                            }
                        }
                    }
                    catch (InvalidOperationException exception)
                    {
                        this.ExceptionManager(exception, "GetSubscriptionSize error");
                    }
                    catch (SqlCeException exception)
                    {
                        this.ExceptionManager(exception, "GetSubscriptionSize error");
                    }
                }
            }

            return size;
        }

        /// <summary>
        /// Public wrapper over the OnSubscriptionChanged delegate that SetSubscription and
        /// RemoveSubscriptions invoke.
        /// </summary>
        public event DataSourceChangedEventHandler<SubscriptionBOV2> SubscriptionChanged
        {
            // A synchronized instance accessor locks the instance itself, the same monitor as
            // lock(this), so subscribing cannot interleave with a running query.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnSubscriptionChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnSubscriptionChanged -= value;
            }
        }

        /// <summary>
        /// Public wrapper over the delegate that SetSubscriptionTariffHistory raises through
        /// FireSubscriptionTariffChangesHistoryChanged.
        /// </summary>
        public event Action<int, byte[]> SubscriptionTariffChangesHistoryChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.OnSubscriptionTariffChangesHistoryChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.OnSubscriptionTariffChangesHistoryChanged -= value;
            }
        }

        /// <summary>
        /// Passes the subscription id and the same array that was written, so handlers see exactly
        /// the stored bytes.
        /// </summary>
        private void FireSubscriptionTariffChangesHistoryChanged(int id, byte[] data)
        {
            // The null check skips the call when there are no subscribers, since invoking a null
            // delegate would throw.
            if (this.OnSubscriptionTariffChangesHistoryChanged != null)
            {
                this.OnSubscriptionTariffChangesHistoryChanged(id, data);
            }
        }
        /// <summary>
        /// Get all tariffs (filter by subscription id)
        /// </summary>
        /// <param name="includeHistory">true if we need to get the history, false otherwise </param>
        /// <returns>the list of builded tariffs</returns>
        public List<TariffBO> GetTariffs(bool includeHistory)
        {
            // There is no WHERE clause, so every tariff row is returned; the history column is
            // read only when the matching query is chosen.
            return this.CreateTariffsBOList(includeHistory ? GetTariffsWithHistorySQLQuery : GetTariffsSQLQuery, includeHistory);
        }

        /// <summary>
        /// Get a tariff (filter on the tariff id)
        /// </summary>
        /// <param name="tariffId">the tariff id to retrieve</param>
        /// <param name="includeHistory">true if we need to get the history, false otherwise </param>
        /// <returns>the tariff or null if tariffId is not correct</returns>
        public TariffBO GetTariff(int tariffId, bool includeHistory)
        {
            if (tariffId < 1)
            {
                throw new DALExceptionInvalidParameter(
                        "GetTariff tariff id < 1");
            }

            // The filter is appended to the base query as " WHERE ...", so both base queries must
            // end without a WHERE clause of their own.
            string command = (includeHistory ? GetTariffsWithHistorySQLQuery : GetTariffsSQLQuery) + " WHERE tariff.id = @tariffid";

            var tariffs = CreateTariffsBOList(command,
                                              includeHistory,
                                              new SqlCeParameter("@tariffid", tariffId));
            // Zero rows, for example an unknown id, return null, and so would any count other than
            // exactly one.
            if (tariffs.Count != 1)
            {
                return null;
            }
            return tariffs[0];
        }

        /// <summary>
        /// Get all tariffs for a given subscription
        /// </summary>
        /// <param name="subscriptionId">the subscription id to retrieve</param>
        /// <param name="includeHistory">true if we need to get the history, false otherwise </param>
        /// <returns>the list of tariff for the given subscription</returns>
        public List<TariffBO> GetTariffsBySubscriptionId(int subscriptionId, bool includeHistory)
        {
            if (subscriptionId < 1)
            {
                throw new DALExceptionInvalidParameter(
                        "GetTariffsBySubscriptionId subscriptionId id < 1");
            }

            // Same composition as GetTariff, filtering on the owning subscription instead of the
            // tariff id; no match gives an empty list.
            string command = (includeHistory ? GetTariffsWithHistorySQLQuery : GetTariffsSQLQuery) + " WHERE tariff.subscriptionid = @subscriptionId";

            return this.CreateTariffsBOList(command,
                                            includeHistory,
                                            new SqlCeParameter("@subscriptionId", subscriptionId));
        }

        /// <summary>
        /// Create a List<TariffBO> from the given parameters
        /// </summary>
        /// <param name = "command">The SQL command</param>
        /// <param name = "getTariffHistory">true if we need to get the history, false otherwise </param>
        /// <param name = "parameters">the parameters to use</param>
        /// <returns>a list of TariffBO</returns>
        private List<TariffBO> CreateTariffsBOList(string command, bool getTariffHistory, params SqlCeParameter[] parameters)
        {
            // Only the command is checked; a null parameters array is handled below by skipping
            // AddRange.
            if (command == null)
            {
                throw new DALExceptionInvalidParameter(
                        "CreateTariffsBOList command NULL");
            }

            List<TariffBO> tariffs = new List<TariffBO>();
            lock (this)
            {
                try
                {
                    using (var cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                    {
                        // The caller's SqlCeParameter objects are attached to this command, so
                        // each array is meant for a single call.
                        if (parameters != null && parameters.Length > 0)
                        {
                            cmd.Parameters.AddRange(parameters);
                        }

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Each column is read with a default, so a NULL column gives 0, an
                                // empty string, 0.0 or true for used. History is read only when
                                // requested, because the query without history has no history
                                // column.
                                tariffs.Add(new TariffBO(GetColumnValue(reader, "id", 0),
                                                         GetColumnValue(reader, "name", string.Empty),
                                                         GetColumnValue(reader, "cost", 0.0),
                                                         GetColumnValue(reader, "subscriptionid", 0),
                                                         GetColumnValue<byte>(reader, "devicetariffid", 0),
                                                         GetColumnValue(reader, "size", 0),
                                                         getTariffHistory ? GetColumnValue<byte[]>(reader, "history", null) : null,
                                                         GetColumnValue(reader, "used", true)));
                            }
                        }
                    }
                }
                catch (InvalidOperationException exception)
                {
                    ExceptionManager(exception, "CreateTariffsBOList error");
                }
                catch (SqlCeException exception)
                {
                    ExceptionManager(exception, "CreateTariffsBOList error");
                }
            }
            // If ExceptionManager returns instead of throwing, the rows read before the failure
            // are still returned, possibly as an empty list.
            return tariffs;
        }
        /// <summary>
        /// Add a tariff.
        /// </summary>
        /// <param name="name">the tariff name</param>
        /// <param name="subscriptionId">the subscription id to add</param>
        public TariffBO AddTariff(string name, int subscriptionId)
        {
            // An empty name is rejected as well as null, and so is any subscription id below 1.
            if (String.IsNullOrEmpty(name) ||
                (subscriptionId < 1))
            {
                throw new DALExceptionInvalidParameter(
                        "AddTariff invalid parameter name is null or subscriptionId < 1");
            }

            string command = @"INSERT INTO tariff 
                                           (name, 
                                            subscriptionid) 
                               VALUES  (@name, 
                                        @subscriptionid)";

            // tariff stays null unless exactly one row is inserted, so null is the result of an
            // insert that affected no row.
            TariffBO tariff = null;
            int res = 0;

            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(command, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        cmd.Parameters.Add("@name", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@subscriptionid", SqlDbType.Int);
                        cmd.Prepare();

                        cmd.Parameters["@name"].Value = name;
                        cmd.Parameters["@subscriptionid"].Value = subscriptionId;

                        // all others values that can be null
                        foreach (SqlCeParameter param in cmd.Parameters)
                        {
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }

                        res = cmd.ExecuteNonQuery();
                    }
                    catch (Exception exception)
                    {
                        // Unlike SetTariff, a failure here is wrapped in DALExceptionRequestFailed
                        // with the original exception as inner exception, and is not passed to
                        // ExceptionManager.
                        throw (new DALExceptionRequestFailed(
                            "SQLCeDAL AddTariff Failed Command : " + command, exception));
                    }

                }

                // Only a single inserted row leads to building the returned object and raising
                // Add.
                if (res == 1)
                {
                    // The new id is read while still inside the lock, so no other locked insert on
                    // this connection can run in between and change the last inserted id.
                    int tariffid = this.GetInsertedId();
                    // The returned object holds only the name and subscription from the insert;
                    // cost 0.0, the zero values and used = true are filled in here, not read back
                    // from the row.
                    tariff = new TariffBO(tariffid, name, 0.0, subscriptionId, 0, 0, true);
                    if (this.TariffChanged != null)
                    {
                        this.TariffChanged(ChangeActionEvent.Add, tariff);
                    }
                }
            }
            return tariff;
        }

        /// <summary>
        /// Update a tariff, optionally except his byte arrays values
        /// </summary>
        /// <param name="tariff">the tariff to update</param>
        public void SetTariff(TariffBO tariff, bool ignoreByteArray)
        {
            if (tariff == null)
            {
                throw new DALExceptionInvalidParameter(
                        "SetTariff invalid parameter subscription is null");
            }

            // The statement is chosen first because the blob parameters below are added only for
            // the full form.
            string command = string.Empty;
            if (ignoreByteArray)
            {
                // With ignoreByteArray the history blob and its size are left as stored, so cost,
                // name or owner can change without rewriting history.
                command = @"UPDATE tariff SET name=@name, 
                                                 cost=@cost,  
                                                 devicetariffid=@devicetariffid, 
                                                 subscriptionid=@subscriptionid,
                                                 used=@used
                              WHERE id=@tariffid";
            }
            else
            {
                // History and size are written in one statement so the size column matches the
                // stored blob length.
                command = @"UPDATE tariff SET name=@name, 
                                                 cost=@cost,  
                                                 devicetariffid=@devicetariffid, 
                                                 subscriptionid=@subscriptionid, 
                                                 size=@size,
                                                 history=@history,
                                                 used=@used
                              WHERE id=@tariffid";
            }

            int res = 0;
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(command, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        cmd.Parameters.Add("@name", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@cost", SqlDbType.Float);
                        cmd.Parameters.Add("@devicetariffid", SqlDbType.TinyInt);
                        cmd.Parameters.Add("@subscriptionid", SqlDbType.Int);
                        // These two parameters exist only for the full statement, which has the
                        // matching placeholders.
                        if (!ignoreByteArray)
                        {
                            cmd.Parameters.Add("@history", SqlDbType.Image);
                            cmd.Parameters.Add("@size", SqlDbType.Int);
                        }
                        cmd.Parameters.Add("@tariffid", SqlDbType.Int);
                        cmd.Parameters.Add("@used", SqlDbType.Bit);
                        cmd.Prepare();

                        cmd.Parameters["@name"].Value = tariff.Name;
                        cmd.Parameters["@cost"].Value = tariff.Cost;
                        cmd.Parameters["@devicetariffid"].Value = tariff.DeviceTariffId;
                        cmd.Parameters["@subscriptionid"].Value = tariff.SubscriptionId;
                        if (!ignoreByteArray)
                        {
                            cmd.Parameters["@history"].Value = tariff.History;
                            // A null history stores size 0 and a NULL blob; a 5-byte history
                            // stores size 5.
                            cmd.Parameters["@size"].Value = (tariff.History == null) ? 0 : tariff.History.Length;
                        }
                        cmd.Parameters["@tariffid"].Value = tariff.ID;
                        cmd.Parameters["@used"].Value = tariff.IsUsed;
                        // all others values that can be null
                        foreach (SqlCeParameter param in cmd.Parameters)
                        {
                            // Any parameter still null, such as a null name or history, is sent as
                            // DBNull.Value so the column becomes NULL.
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }

                        // Returns the number of rows updated, which is 0 for an unknown tariff id.
                        res = cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        // If ExceptionManager does not rethrow, res stays 0 and the check below
                        // raises DALExceptionRequestFailed.
                        this.ExceptionManager(e, "SetTariff " + command);
                    }
                }
                // A missing tariff id therefore ends in DALExceptionRequestFailed rather than a
                // silent success.
                if (res < 1)
                {
                    logger.Error("SQLCeDAL SetTariff error res<1, Command : " + command);
                    throw (new DALExceptionRequestFailed(
                        "SQLCeDAL SetTariff Failed Command : " + command));
                }

                // Update is raised with the caller's object, not a re-read copy, while the lock is
                // still held.
                if (this.TariffChanged != null)
                {
                    this.TariffChanged(ChangeActionEvent.Update, tariff);
                }
            }
        }

        /// <summary>
        /// Update the current tariff cost. 
        /// It will not change the tariff history.
        /// </summary>
        /// <param name="tariffId">the tariff id to update</param>
        /// <param name="cost">the new tariff cost value</param>
        public void SetTariffCurrentCost(int tariffId, double cost)
        {
            // The check fires when either the id or the cost is invalid.
            if ((tariffId < 1) ||
                (cost < 0.0))
            {
                throw new DALExceptionInvalidParameter(
                        "SetTariffCurrentCost tariff id < 1 or cost < 0.0");
            }

            // Only the cost column changes; the history blob and size are left as they are.
            string command = @"UPDATE tariff SET cost=@cost
                               WHERE id=@id";


            // NonQueryRequest returns the number of affected rows, which is 0 for an unknown id.
            int res = this.NonQueryRequest(command,
                                            new SqlCeParameter("@cost", cost),
                                            new SqlCeParameter("@id", tariffId));
            if (res > 0 && this.TariffChanged != null)
            {
                // The tariff is re-read without history so the event carries the stored row. This
                // read is outside any lock here, so it may show a later change, or be null if the
                // row was deleted meanwhile.
                TariffBO tariff = GetTariff(tariffId, false);
                this.TariffChanged(ChangeActionEvent.Update, tariff);
            }
        }

        /// <summary>
        /// Remove a list of tariff (filter by tariff id)
        /// </summary>
        /// <param name="tariffsId">the tariffs id to delete</param>
        public void RemoveTariffs(List<int> tariffsId)
        {
            if ((tariffsId == null) ||
                (tariffsId.Count < 1))
            {
                throw new DALExceptionInvalidParameter(
                        "RemoveTariffs invalid parameter tariffsId is null or count = 0");
            }

            // Same list-filter delete as RemoveSubscriptions, applied to the tariff table.
            int res = this.NonQueryRequestWithListFilter("DELETE FROM tariff", "id", SqlDbType.Int, tariffsId);

            if (res > 0 && this.TariffChanged != null)
            {
                // One Remove event per listed id once any row was deleted. Each event carries a
                // placeholder tariff built from the id, with an empty name, zero cost and ids, and
                // used = true.
                tariffsId.ForEach(tariffId => this.TariffChanged(ChangeActionEvent.Remove, new TariffBO(tariffId, String.Empty, 0.0, 0, 0, 0, true)));
            }
        }

        /// <summary>
        /// Get the cost history of the given tariff
        /// </summary>
        /// <param name="tariffId">the Tariff id to retrieve</param>
        /// <returns>the tariff cost history identified by tariff id</returns>
        public byte[] GetTariffCostHistory(int tariffId)
        {
            if (tariffId < 1)
            {
                throw new DALExceptionInvalidParameter(
                        "GetTariffCostHistory invalid parameter tariffId < 1");
            }

            // Returns only the history blob, which GetTariff and GetTariffs leave out unless
            // history is requested.
            string command = @"SELECT tariff.history
                               FROM   tariff
                               WHERE  tariff.id=@tariffid";
            return this.GetByteArrayInTable(command, new SqlCeParameter("@tariffid", tariffId));
        }

        /// <summary>
        /// Update a tariff cost history. 
        /// Note: Curent cost can't be updated with this method. The tariff 
        /// current cost update is done thought the method SetTariffCurrentCost
        /// </summary>
        /// <param name="tariffId">the tariff id to update</param>
        public void SetTariffCostHistory(int tariffId, byte[] tariffCostHistory)
        {
            if (tariffId < 1)
            {
                throw new DALExceptionInvalidParameter(
                        "SetTariffCostHistory invalid parameter tariffId < 1");
            }

            // History and its size are set together, so GetTariffsSize counts the length of this
            // array.
            string command = @"UPDATE tariff SET history=@history,
                                                 size=@size 
                              WHERE tariff.id=@tariffid";
            // The size parameter is taken from the array length, so a 10-byte history stores size
            // 10.
            if (this.SetByteArrayInTable(command,
                                         new SqlCeParameter("@history", tariffCostHistory),
                                         new SqlCeParameter("@tariffid", tariffId),
                                         new SqlCeParameter("@size", tariffCostHistory.Length)))
            {
                // The history event fires only after SetByteArrayInTable reports success.
                this.FireTariffHistoryChanged(tariffId, tariffCostHistory);
            }
        }

        /// <summary>
        /// Get the tariffs history size for all tariffs in table tariff
        /// </summary>
        /// <returns>the tariffs history size, -1 if fail</returns>
        public int GetTariffsSize()
        {
            // Adds the size column of every tariff to get the total bytes of stored cost history.
            string command = @"SELECT SUM(tariff.size)
                               FROM tariff";

            // -1 covers both a failed query and an empty tariff table, where SUM yields NULL.
            int size = -1;
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(command, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader reader = cmd.ExecuteReader())
                        {
                            if (reader.Read() &&
                                (reader.FieldCount == 1) &&
                                (reader[0] != DBNull.Value))
                            {
                                // Reached only when a non-NULL sum was read; the value is read
                                // back as an int.
                                size = (int)reader[0];
                            }
                        }
                    }
                    catch (InvalidOperationException exception)
                    {
                        this.ExceptionManager(exception, "GetTariffsSize error");
                    }
                    catch (SqlCeException exception)
                    {
                        this.ExceptionManager(exception, "GetTariffsSize error");
                    }
                }
            }
            return size;
        }
        #endregion
    }
}
