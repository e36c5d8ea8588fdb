/*
 * Persists parts of a device property row (measuring settings, subscription link, energy gathering
 * link, schedulation and reference-mode blobs) and reads and inserts subscription rows in a SQL
 * Server Compact database. Every command runs on the shared SqlCeConnectionInstance, and the
 * hand-written commands are built and executed inside lock(this), so only one of them uses the
 * connection at a time. The update methods follow one pattern: validate the input, declare typed
 * parameters, Prepare, assign values, turn nulls into DBNull, execute, then treat zero affected
 * rows as failure. Once a write succeeds they raise DevicePropertyChanged or
 * OnSubscriptionChanged, and the blob setters also raise a dedicated event carrying the id and the
 * new bytes.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Linq;
using System.Resources;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;

#endregion

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    using log4net;

    /// <summary>
    /// SQLCE DAL class
    /// Manage data access
    /// </summary>
    /// 
    public sealed partial class DALSqlCE : IDAL
    {
        /// <summary>
        /// Sets the device property measure param.
        /// </summary>
        /// <param name="deviceProperty">The device property.</param>
        /// <param name="ignoreByteArrays">if set to <c>true</c> [ignore byte arrays].</param>
        /// <exception cref="DALExceptionInvalidParameter">
        /// </exception>
        public void SetDevicePropertyMeasuringPart(DevicePropertyBO deviceProperty, bool ignoreByteArrays)
        {
            // The null check runs first because the date clamping below writes into this same
            // object.
            if (deviceProperty == null)
            {
                throw new DALExceptionInvalidParameter(
                    "SetDeviceProperty invalid parameter deviceProperty is null");
            }

            // Clamps the creation date into the MINSQLDATETIME..MAXSQLDATETIME range that the
            // DateTime column accepts. It assigns back to the caller's business object, so after
            // the call the caller holds the clamped value, and so does DevicePropertyChanged. For
            // example, DateTime.MinValue is raised to MINSQLDATETIME.
            if (deviceProperty.MeasureCreationDate < MINSQLDATETIME)
            {
                deviceProperty.MeasureCreationDate = MINSQLDATETIME;
            }
            else if (deviceProperty.MeasureCreationDate > MAXSQLDATETIME)
            {
                deviceProperty.MeasureCreationDate = MAXSQLDATETIME;
            }

            // Applies the same in-place clamp to the last garbage date.
            if (deviceProperty.MeasureLastGarbage < MINSQLDATETIME)
            {
                deviceProperty.MeasureLastGarbage = MINSQLDATETIME;
            }
            else if (deviceProperty.MeasureLastGarbage > MAXSQLDATETIME)
            {
                deviceProperty.MeasureLastGarbage = MAXSQLDATETIME;
            }

            // The two statements differ only in measurereferencemodes. When ignoreByteArrays is
            // true, the stored reference-modes blob is left as it is rather than overwritten.
            var sqlRequest = string.Empty;
            if (ignoreByteArrays)
            {
                sqlRequest = @"UPDATE deviceproperty SET measurecreationdate=@measurecreationdate, 
                                                      measuretype=@measuretype, 
                                                      measureperiodicity=@measureperiodicity, 
                                                      measuremaxsize=@measuremaxsize, 
                                                      measureenabled=@measureenabled, 
                                                      measuregarbageperiodicity=@measuregarbageperiodicity,  
                                                      measurelastgarbage=@measurelastgarbage,
                                                      measurepolicy=@measurepolicy    
                              WHERE id=@devicepropertyid";
            }
            else
            {
                sqlRequest = @"UPDATE deviceproperty SET measurecreationdate=@measurecreationdate, 
                                                      measuretype=@measuretype, 
                                                      measureperiodicity=@measureperiodicity, 
                                                      measuremaxsize=@measuremaxsize, 
                                                      measureenabled=@measureenabled, 
                                                      measuregarbageperiodicity=@measuregarbageperiodicity,  
                                                      measurelastgarbage=@measurelastgarbage, 
                                                      measurereferencemodes=@measurereferencemodes,
                                                      measurepolicy=@measurepolicy
                              WHERE id=@devicepropertyid";
            }

            // res stays 0 unless ExecuteNonQuery returns. If ExceptionManager returns without
            // throwing, the res < 1 check below still turns the failure into
            // DALExceptionRequestFailed.
            var res = 0;
            // Serialises use of the shared connection with the other locked methods of this class.
            // The change event is raised inside the lock, so handlers run while it is held.
            lock (this)
            {
                using (var sqlCeCommand = new SqlCeCommand(sqlRequest, SqlCeConnectionInstance))
                {
                    try
                    {
                        // Add ModelParametersRef
                        sqlCeCommand.Parameters.Add("@measurecreationdate", SqlDbType.DateTime);
                        sqlCeCommand.Parameters.Add("@measuretype", SqlDbType.TinyInt);
                        // Time spans are stored as BigInt tick counts; see the assignment below.
                        sqlCeCommand.Parameters.Add("@measureperiodicity", SqlDbType.BigInt);
                        sqlCeCommand.Parameters.Add("@measuremaxsize", SqlDbType.Int);
                        sqlCeCommand.Parameters.Add("@measureenabled", SqlDbType.Bit);
                        sqlCeCommand.Parameters.Add("@measuregarbageperiodicity", SqlDbType.BigInt);
                        sqlCeCommand.Parameters.Add("@measurelastgarbage", SqlDbType.DateTime);
                        sqlCeCommand.Parameters.Add("@devicepropertyid", SqlDbType.Int);
                        // The blob parameter is declared only when the statement contains
                        // @measurereferencemodes, which matches the choice of SQL text above.
                        if (!ignoreByteArrays)
                        {
                            sqlCeCommand.Parameters.Add("@measurereferencemodes", SqlDbType.Image);
                        }

                        sqlCeCommand.Parameters.Add("@measurepolicy", SqlDbType.TinyInt);


                        // Prepare is called after every parameter has its SqlDbType and before any
                        // value is assigned, so the prepared plan uses the declared types.
                        sqlCeCommand.Prepare();

                        // Set fields values
                        sqlCeCommand.Parameters["@measurecreationdate"].Value = deviceProperty.MeasureCreationDate;
                        sqlCeCommand.Parameters["@measuretype"].Value = deviceProperty.MeasureType;
                        // TimeSpan is written as Ticks, so one hour is stored as 36,000,000,000.
                        // Readers must rebuild it with TimeSpan.FromTicks or an equivalent.
                        sqlCeCommand.Parameters["@measureperiodicity"].Value = deviceProperty.MeasurePeriodicity.Ticks;
                        sqlCeCommand.Parameters["@measuremaxsize"].Value = deviceProperty.MeasureMaxSize;
                        sqlCeCommand.Parameters["@measureenabled"].Value = deviceProperty.MeasureEnabled;
                        sqlCeCommand.Parameters["@measuregarbageperiodicity"].Value = deviceProperty.MeasureGarbagePeriodicity.Ticks;
                        sqlCeCommand.Parameters["@measurelastgarbage"].Value = deviceProperty.MeasureLastGarbage;
                        // The ID selects the row. An ID that matches no row gives 0 affected rows
                        // and fails below.
                        sqlCeCommand.Parameters["@devicepropertyid"].Value = deviceProperty.ID;
                        if (!ignoreByteArrays)
                        {
                            // MeasureReferenceModes may be null. In that case the DBNull loop
                            // below stores SQL NULL.
                            sqlCeCommand.Parameters["@measurereferencemodes"].Value = deviceProperty.MeasureReferenceModes;
                        }

                        sqlCeCommand.Parameters["@measurepolicy"].Value = deviceProperty.MeasurePolicy;


                        // Set null fieds to DBNull
                        foreach (var parameter in sqlCeCommand.Parameters.Cast<SqlCeParameter>().Where(p => p.Value == null))
                        {
                            // Any parameter still holding a CLR null, such as a null blob, is
                            // replaced by DBNull.Value so that the column is written as SQL NULL.
                            parameter.Value = DBNull.Value;
                        }

                        // ExecuteNonQuery returns the number of rows the UPDATE touched. The
                        // filter is on id, so the expected value is 1.
                        res = sqlCeCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // Any exception is passed to ExceptionManager together with the SQL text
                        // for context.
                        ExceptionManager(ex, "SetDevicePropertyMeasuringPart " + sqlRequest);
                    }
                }

                // Zero rows affected, for example an unknown ID, is logged and thrown as
                // DALExceptionRequestFailed. In that case DevicePropertyChanged is not raised.
                if (res < 1)
                {
                    logger.Error("SQLCeDAL SetDevicePropertyMeasuringPart error res<1, Command : " + sqlRequest);

                    throw new DALExceptionRequestFailed("SQLCeDAL SetDevicePropertyMeasuringPart Failed Command : " + sqlRequest);
                }

                // Subscribers receive the caller's object as passed in, including the clamped
                // dates, and not a copy re-read from the database.
                if (DevicePropertyChanged != null)
                {
                    DevicePropertyChanged(ChangeActionEvent.Update, deviceProperty);
                }
            }
        }

        /// <summary>
        /// Sets the device property subscription.
        /// </summary>
        /// <param name="deviceProperty">The device property.</param>
        /// <exception cref="DALExceptionInvalidParameter">
        /// </exception>
        public void SetDevicePropertySubscription(DevicePropertyBO deviceProperty)
        {
            // A null property is rejected before any command is built.
            if (deviceProperty == null)
            {
                throw new DALExceptionInvalidParameter(
                    "SetDeviceProperty invalid parameter deviceProperty is null");
            }

            string sqlRequest;
            sqlRequest = @"UPDATE deviceproperty SET subscriptionid=@subscriptionid                                                       
                                                               WHERE id=@devicepropertyid";


            // Follows the same lock, prepare, DBNull and row-count pattern as
            // SetDevicePropertyMeasuringPart.
            var res = 0;
            lock (this)
            {
                using (var sqlCeCommand = new SqlCeCommand(sqlRequest, SqlCeConnectionInstance))
                {
                    try
                    {
                        // Add ModelParametersRef
                        sqlCeCommand.Parameters.Add("@subscriptionid", SqlDbType.Int);
                        sqlCeCommand.Parameters.Add("@devicepropertyid", SqlDbType.Int);

                        sqlCeCommand.Prepare();

                        // Set fields values
                        if (deviceProperty.SubscriptionId > -1)
                        {
                            // This line is reached only when SubscriptionId is 0 or more. For -1
                            // or lower the value stays null and becomes DBNull below, which clears
                            // the subscriptionid column.
                            sqlCeCommand.Parameters["@subscriptionid"].Value = deviceProperty.SubscriptionId;
                        }

                        // The row to update is selected by ID alone; the other columns of the row
                        // are not touched.
                        sqlCeCommand.Parameters["@devicepropertyid"].Value = deviceProperty.ID;


                        // Set null fieds to DBNull
                        foreach (var parameter in sqlCeCommand.Parameters.Cast<SqlCeParameter>().Where(p => p.Value == null))
                        {
                            parameter.Value = DBNull.Value;
                        }

                        res = sqlCeCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager(ex, "SetDevicePropertySubscription " + sqlRequest);
                    }
                }

                // An ID that matches no row fails here, and no event is raised.
                if (res < 1)
                {
                    logger.Error("SQLCeDAL SetDevicePropertySubscription error res<1, Command : " + sqlRequest);

                    throw new DALExceptionRequestFailed("SQLCeDAL SetDevicePropertySubscription Failed Command : " + sqlRequest);
                }

                if (DevicePropertyChanged != null)
                {
                    // Raised only after the row count check passed.
                    DevicePropertyChanged(ChangeActionEvent.Update, deviceProperty);
                }
            }
        }

        /// <summary>
        /// Removes the device property.
        /// If measure exist, removes measure entry.
        /// </summary>
        /// <param name="devicePropertiesId">The device properties id.
        /// </param>
        /// <exception cref="Braroren.Open.Server.DAL.DALExceptions.DALExceptionInvalidParameter">RemoveDeviceProperties invalid parameter devicePropertiesId is null or count = 0
        /// </exception>
        public void RemoveDeviceProperties(List<int> devicePropertiesId)
        {
            // Both a null list and an empty list are rejected, so the DELETE is never issued
            // without an id filter.
            if (devicePropertiesId == null || devicePropertiesId.Count < 1)
            {
                throw new DALExceptionInvalidParameter("RemoveDeviceProperties invalid parameter devicePropertiesId is null or count = 0");
            }

            // Delete registered device properties
            var deletedRows = NonQueryRequestWithListFilter("DELETE FROM deviceproperty",
                "id",
                SqlDbType.Int,
                devicePropertiesId);

            // The DELETE and its id filter are built by NonQueryRequestWithListFilter from the
            // list. If at least one row was deleted, one Remove event is raised for every id in
            // the list, including ids that matched no row.
            if (deletedRows > 0 && DevicePropertyChanged != null)
            {
                // Each event carries a new DevicePropertyBO built from the id, with empty strings,
                // zeros, false, None enums, MinValue dates and MinValue spans for every other
                // field. Handlers can therefore rely only on the id.
                devicePropertiesId.ForEach(devicePropertyId => DevicePropertyChanged(ChangeActionEvent.Remove,
                    new DevicePropertyBO(devicePropertyId,
                        string.Empty,
                        MeasureDataType.None,
                        string.Empty,
                        0,
                        false,
                        0,
                        DateTime.MinValue,
                        MeasureType.None,
                        TimeSpan.MinValue,
                        0,
                        false,
                        TimeSpan.MinValue,
                        DateTime.MinValue,
                        MeasureSavePolicy.None,
                        0,
                        0)));
            }
        }

        /// <summary>
        /// Gets the device property schedulation.
        /// </summary>
        /// <param name="devicePropertyId">The device property id.</param>
        /// <returns></returns>
        /// <exception cref="DALExceptionInvalidParameter">GetDevicePropertySchedulation invalid parameter devicePropertiesId < 0</exception>
        public byte[] GetDevicePropertySchedulation(int devicePropertyId)
        {
            // Ids below 1, including 0, are rejected before the database is queried.
            if (devicePropertyId < 1)
            {
                throw new DALExceptionInvalidParameter("GetDevicePropertySchedulation invalid parameter devicePropertiesId < 0");
            }

            var request = @"SELECT deviceproperty.schedulationdefinition
                                      FROM DeviceProperty WHERE deviceproperty.id = @devicepropertyid";

            // GetByteArrayInTable runs the single-column SELECT with the one id parameter and
            // returns the schedulationdefinition bytes.
            return GetByteArrayInTable(request, new SqlCeParameter("@devicepropertyid", devicePropertyId));
        }

        /// <summary>
        /// Sets the schedulation.
        /// </summary>
        /// <param name="devicePropertyId">The device property id.</param>
        /// <param name="schedulation">The schedulation.</param>
        /// <exception cref="DALExceptionInvalidParameter">SetDevicePropertySchedulation invalid parameter deviceProperty is < 1</exception>
        public void SetDevicePropertySchedulation(int devicePropertyId,
            Byte[] schedulation)
        {
            // Ids below 1 are rejected. The schedulation array itself is not checked.
            if (devicePropertyId < 1)
            {
                throw new DALExceptionInvalidParameter("SetDevicePropertySchedulation invalid parameter deviceProperty is < 1");
            }

            var request = @"UPDATE deviceproperty SET schedulationdefinition=@schedulationdefinition
                                       WHERE id=@devicepropertyid";

            // These SqlCeParameter instances are built from the value alone, without an explicit
            // SqlDbType, and SetByteArrayInTable receives them in this order.
            var param1 = new SqlCeParameter("@schedulationdefinition",
               schedulation);

            var paramMeasuredDevice = new SqlCeParameter("@devicepropertyid",
                devicePropertyId);

            // SetByteArrayInTable runs the UPDATE and reports the outcome as a bool, which
            // controls the general event below.
            var result = SetByteArrayInTable(request,
                                          param1,
                                          paramMeasuredDevice);

            // On success the property is re-read through GetDeviceProperty(id, true), so
            // subscribers get the stored state instead of a partial object.
            if (result && DevicePropertyChanged != null)
            {
                // fire event
                var deviceProperty = GetDeviceProperty(devicePropertyId,
                    true);

                DevicePropertyChanged(ChangeActionEvent.Update,
                    deviceProperty);
            }

            // The schedulation-specific event receives the id and the array exactly as passed in.
            // It is raised on every call that passed the id check.
            FireDevicePropertySchedulationDefinitionChanged(devicePropertyId, schedulation);
        }

        /// <summary>
        /// Gets the device property reference modes.
        /// </summary>
        /// <param name="devicePropertyId">The device property id.</param>
        /// <returns></returns>
        /// <exception cref="DALExceptionInvalidParameter">GetDevicePropertySchedulation invalid parameter devicePropertiesId < 0</exception>
        public byte[] GetDevicePropertyReferenceModes(int devicePropertyId)
        {
            // Ids below 1, including 0, are rejected.
            if (devicePropertyId < 1)
            {
                throw new DALExceptionInvalidParameter("GetDevicePropertySchedulation invalid parameter devicePropertiesId < 0");
            }

            var request = @"SELECT deviceproperty.measurereferencemodes
                                      FROM DeviceProperty WHERE deviceproperty.id = @devicepropertyid";

            // Returns the measurereferencemodes blob through the same GetByteArrayInTable helper
            // that the schedulation getter uses.
            return GetByteArrayInTable(request, new SqlCeParameter("@devicepropertyid", devicePropertyId));
        }

        /// <summary>
        /// Sets the device property gathering.
        /// </summary>
        /// <param name="deviceProperty">The device property.</param>
        /// <exception cref="DALExceptionInvalidParameter">
        /// </exception>
        public void SetDevicePropertyGathering(DevicePropertyBO deviceProperty)
        {
            // A null property is rejected before any command is built.
            if (deviceProperty == null)
            {
                throw new DALExceptionInvalidParameter(
                    "SetDeviceProperty invalid parameter deviceProperty is null");
            }

            string sqlRequest;
            sqlRequest = @"UPDATE deviceproperty SET energygatheringid=@energygatheringid                                                       
                                                               WHERE id=@devicepropertyid";


            // Follows the same lock, prepare, DBNull and row-count pattern as the subscription
            // setter.
            var res = 0;
            lock (this)
            {
                using (var sqlCeCommand = new SqlCeCommand(sqlRequest, SqlCeConnectionInstance))
                {
                    try
                    {
                        // Add ModelParametersRef
                        sqlCeCommand.Parameters.Add("@energygatheringid", SqlDbType.Int);
                        sqlCeCommand.Parameters.Add("@devicepropertyid", SqlDbType.Int);

                        sqlCeCommand.Prepare();

                        // Set fields values
                        if (deviceProperty.EnergyGatheringId > -1)
                        {
                            // This line is reached only when EnergyGatheringId is 0 or more. For
                            // -1 or lower the column is set to SQL NULL through the DBNull loop.
                            sqlCeCommand.Parameters["@energygatheringid"].Value = deviceProperty.EnergyGatheringId;
                        }

                        sqlCeCommand.Parameters["@devicepropertyid"].Value = deviceProperty.ID;


                        // Set null fieds to DBNull
                        foreach (var parameter in sqlCeCommand.Parameters.Cast<SqlCeParameter>().Where(p => p.Value == null))
                        {
                            parameter.Value = DBNull.Value;
                        }

                        res = sqlCeCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager(ex, "SetDevicePropertyGathering " + sqlRequest);
                    }
                }

                // Zero affected rows means no property has this ID. That case throws, and no event
                // is raised.
                if (res < 1)
                {
                    logger.Error("SQLCeDAL SetDevicePropertyGathering error res<1, Command : " + sqlRequest);

                    throw new DALExceptionRequestFailed("SQLCeDAL SetDevicePropertyGathering Failed Command : " + sqlRequest);
                }

                if (DevicePropertyChanged != null)
                {
                    // Subscribers receive the caller's object, not a version re-read from the
                    // database.
                    DevicePropertyChanged(ChangeActionEvent.Update, deviceProperty);
                }
            }
        }

        /// <summary>
        /// Occurs when a device property changed.
        /// </summary>
        public event DataSourceChangedEventHandler<DevicePropertyBO> DevicePropertyChanged;
        
        /// <summary>
        /// Sets the device property reference modes.
        /// </summary>
        /// <param name="devicePropertyId">The device property id.</param>
        /// <param name="referenceModes">The _reference modes.</param>
        /// <exception cref="DALExceptionInvalidParameter">SetDevicePropertyReferenceModes invalid parameter deviceProperty is < 1</exception>
        public void SetDevicePropertyReferenceModes(int devicePropertyId,
            Byte[] referenceModes)
        {
            // Ids below 1 are rejected. The referenceModes array itself is not checked.
            if (devicePropertyId < 1)
            {
                throw new DALExceptionInvalidParameter("SetDevicePropertyReferenceModes invalid parameter deviceProperty is < 1");
            }

            var request = @"UPDATE deviceproperty SET measurereferencemodes=@measurereferencemodes
                                       WHERE id=@devicepropertyid";

            var param1 = new SqlCeParameter("@measurereferencemodes",
               referenceModes);

            var paramMeasuredDevice = new SqlCeParameter("@devicepropertyid",
                devicePropertyId);

            // The UPDATE is delegated to SetByteArrayInTable, and its bool result controls both
            // events below.
            var result = SetByteArrayInTable(request,
                                          param1,
                                          paramMeasuredDevice);

            // On success the property is re-read with GetDeviceProperty(id, true) before
            // DevicePropertyChanged is raised.
            if (result && DevicePropertyChanged != null)
            {
                // fire event
                var deviceProperty = GetDeviceProperty(devicePropertyId,
                    true);

                DevicePropertyChanged(ChangeActionEvent.Update,
                    deviceProperty);
            }

            // The reference-modes event is raised only when the update reported success, and it
            // carries the bytes as passed in.
            if (result)
            {
                FireDevicePropertyMeasureReferenceModesChanged(devicePropertyId, referenceModes);
            }
        }

        /// <summary>
        /// Occurs when [device property measure reference modes changed].
        /// </summary>
        public event Action<int, byte[]> DevicePropertyMeasureReferenceModesChanged;

        /// <summary>
        /// Occurs when [device property schedulation definition changed].
        /// </summary>
        public event Action<int, byte[]> DevicePropertySchedulationDefinitionChanged;

        /// <summary>
        /// Fires the device property measure reference modes changed.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="data">The data.</param>
        private void FireDevicePropertyMeasureReferenceModesChanged(int id, byte[] data)
        {
            // Handlers are invoked only when at least one is attached. The id and bytes are
            // forwarded unchanged.
            if (DevicePropertyMeasureReferenceModesChanged != null)
            {
                DevicePropertyMeasureReferenceModesChanged(id, data);
            }
        }

        /// <summary>
        /// Fires the device property schedulation definition changed.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="data">The data.</param>
        private void FireDevicePropertySchedulationDefinitionChanged(int id, byte[] data)
        {
            // Same null check and forwarding as the reference-modes variant.
            if (DevicePropertySchedulationDefinitionChanged != null)
            {
                DevicePropertySchedulationDefinitionChanged(id, data);
            }
        }

        /// <summary>
        /// Gets a list of subscriptions with or without tariff history
        /// </summary>
        /// <param name="includeHistory">True to include tariff history</param>
        /// <returns>A list of subcriptions</returns>
        public List<SubscriptionBOV2> GetSubscriptions(bool includeHistory)
        {
            // Chooses between the two stored query texts. The history variant is the one that also
            // supplies the tariffchanges column read in CreateSubscriptionsBOList.
            string command = includeHistory ? GetSubscriptionsWithTariffHistorySQLQuery : GetSubscriptionsSQLQuery;

            return CreateSubscriptionsBOList(command, includeHistory);
        }

        /// <summary>
        /// Gets the default subscriptions.
        /// </summary>
        /// <returns></returns>
        public List<SubscriptionBOV2> GetDefaultSubscriptions()
        {
            // Loads every subscription without history and filters on IsDefault in memory. An
            // empty list is returned when none is flagged.
            var subscriptions = GetSubscriptions(false);
            return subscriptions.Where(s => s.IsDefault).ToList();
        }

        /// <summary>
        /// Gets a given subscription
        /// </summary>
        /// <param name="subscriptionId">The subscription id</param>
        /// <param name="includeHistory">True to include tariff history</param>
        /// <returns>The subscription</returns>
        /// <exception cref="DALExceptionInvalidParameter">GetSubscription subscription id < 1</exception>
        public SubscriptionBOV2 GetSubscription(int subscriptionId, bool includeHistory)
        {
            // Ids below 1 are rejected before the query runs.
            if (subscriptionId < 1)
            {
                throw new DALExceptionInvalidParameter("GetSubscription subscription id < 1");
            }

            // Appends an id filter to the chosen base query, so the base text must be able to take
            // a trailing WHERE clause.
            string command = (includeHistory ? GetSubscriptionsWithTariffHistorySQLQuery : GetSubscriptionsSQLQuery) +
                " WHERE subscription.id = @subscriptionId";

            List<SubscriptionBOV2> subscriptions =
                CreateSubscriptionsBOList(command,
                    includeHistory,
                    new SqlCeParameter("@subscriptionId", subscriptionId));

            // A missing id returns null rather than throwing. Null is also returned if the query
            // somehow yields more than one row.
            if (subscriptions.Count != 1)
            {
                return null;
            }

            return subscriptions[0];
        }

        /// <summary>
        /// Creates the subscriptions BO list according to the given command
        /// and parameters
        /// </summary>
        /// <param name="command"></param>
        /// <param name="getTariffHistory"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private List<SubscriptionBOV2> CreateSubscriptionsBOList(
            string command,
            bool getTariffHistory,
            params SqlCeParameter[] parameters)
        {
            // A null command is logged and rejected. An empty string is not checked here.
            if (command == null)
            {
                logger.Error("SQLCeDAL CreateSubscriptionsBOList error command NULL");
                throw new DALExceptionInvalidParameter("CreateSubscriptionsBOList command NULL");
            }

            var subscriptions = new List<SubscriptionBOV2>();

            // The reader is opened and fully consumed inside the lock, so no other locked command
            // uses the connection while rows are being read.
            lock (this)
            {
                using (var sqlCeCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        // Parameters are optional. GetSubscriptions passes none, and
                        // GetSubscription passes the id.
                        if (parameters != null && parameters.Length > 0)
                        {
                            sqlCeCommand.Parameters.AddRange(parameters);
                        }

                        using (SqlCeDataReader reader = sqlCeCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Each column is read through GetColumnValue with a per-column
                                // default. energytype is read as a byte and cast to
                                // MeasureDataType, and tariffchanges is read only when history was
                                // requested, otherwise null is passed.
                                subscriptions.Add(new SubscriptionBOV2(
                                    GetColumnValue(reader, "id", 0),
                                    GetColumnValue(reader, "name", String.Empty),
                                    GetColumnValue(reader, "description", String.Empty),
                                    GetColumnValue(reader, "devicetariffurn", String.Empty),
                                    GetColumnValue<byte>(reader, "currenttariffid", 0),
                                    GetColumnValue(reader, "size", 0),
                                    (MeasureDataType)GetColumnValue<byte>(reader, "energytype", 0),
                                    getTariffHistory
                                        ? GetColumnValue<byte[]>(reader, "tariffchanges", null)
                                        : null,
                                    GetColumnValue(reader, "templateid",
                                        Guid.Empty),
                                        GetColumnValue(reader, "isProduction", false),
                                        GetColumnValue(reader, "isDefault", false)));
                            }
                        }
                    }
                    catch (InvalidOperationException ex)
                    {
                        // Only InvalidOperationException and SqlCeException are passed to
                        // ExceptionManager, and any other exception propagates. If
                        // ExceptionManager returns, the rows read before the failure stay in the
                        // returned list.
                        ExceptionManager(ex, "CreateSubscriptionsBOList error");
                    }
                    catch (SqlCeException ex)
                    {
                        ExceptionManager(ex, "CreateSubscriptionsBOList error");
                    }
                }
            }

            // The list is empty, not null, when no rows match.
            return subscriptions;
        }

        /// <summary>
        /// Adds a subscription
        /// </summary>
        /// <param name="subscriptionName">The name</param>
        /// <param name="subscriptionType">The electricity type</param>
        /// <returns></returns>
        /// <exception cref="Braroren.Open.Server.DAL.DALExceptions.DALExceptionInvalidParameter">AddSubscription invalid parameter subscriptionName is null</exception>
        /// <exception cref="Braroren.Open.Server.DAL.DALExceptions.DALExceptionRequestFailed">
        /// </exception>
        public SubscriptionBOV2 AddSubscription(string subscriptionName, MeasureDataType subscriptionType, bool isProduction, bool isDefault)
        {
            // Both null and empty names are rejected.
            if (String.IsNullOrEmpty(subscriptionName))
            {
                throw new DALExceptionInvalidParameter("AddSubscription invalid parameter subscriptionName is null");
            }

            // This stays null, and is returned as null, unless the INSERT reports exactly one row.
            SubscriptionBOV2 subscription = null;

            // Holding the lock across the INSERT and GetInsertedId keeps other locked commands on
            // this connection from running between them. That matters for the generated id being
            // the one for this insert.
            lock (this)
            {
                using (var sqlCeCommand = new SqlCeCommand(
                    @"INSERT INTO subscription 
                                           (name, 
                                            energytype,
                                            isProduction,
                                            isDefault) 
                               VALUES  (@name, 
                                        @energytype,
                                        @isProduction,
                                        @isDefault)", SqlCeConnectionInstance))
                {
                    int res;

                    try
                    {
                        // Add ModelParametersRef
                        sqlCeCommand.Parameters.Add("@name", SqlDbType.NVarChar);
                        sqlCeCommand.Parameters.Add("@energytype", SqlDbType.TinyInt);
                        sqlCeCommand.Parameters.Add("@isProduction", SqlDbType.Bit);
                        sqlCeCommand.Parameters.Add("@isDefault", SqlDbType.Bit);

                        sqlCeCommand.Prepare();

                        // Set fields values
                        sqlCeCommand.Parameters["@name"].Value = subscriptionName;
                        // The enum is passed as its int value into a TinyInt parameter, so
                        // MeasureDataType values must fit in a byte.
                        sqlCeCommand.Parameters["@energytype"].Value = (int)subscriptionType;
                        sqlCeCommand.Parameters["@isProduction"].Value = isProduction;
                        sqlCeCommand.Parameters["@isDefault"].Value = isDefault;

                        // Set null fieds to DBNull
                        foreach (var parameter in sqlCeCommand.Parameters.Cast<SqlCeParameter>().Where(p => p.Value == null))
                        {
                            parameter.Value = DBNull.Value;
                        }

                        res = sqlCeCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // Any failure, including one from Prepare, is wrapped in
                        // DALExceptionRequestFailed with the original exception as the inner
                        // exception. Execution does not reach the res check in that case.
                        throw new DALExceptionRequestFailed(@"SQLCeDAL AddSubscription Failed Command : INSERT INTO subscription 
                                           (name, 
                                            energytype,
                                            isProduction,
                                            isDefault) 
                               VALUES  (@name, 
                                        @energytype,
                                        @isProduction,
                                        @isDefault)", ex);
                    }

                    if (res == 1)
                    {
                        // Reads the identity generated by the INSERT just executed.
                        int hierarchicalId = GetInsertedId();

                        // The returned object is built from the inputs and not re-read.
                        // Description and tariff URN are empty, the tariff id and size are 0, and
                        // the template is Guid.Empty, whatever column defaults the table may
                        // apply.
                        subscription = new SubscriptionBOV2( hierarchicalId,
                                                             subscriptionName,
                                                             String.Empty,
                                                             String.Empty,
                                                             0,
                                                             0,
                                                             subscriptionType,
                                                             Guid.Empty,
                                                             isProduction,
                                                             isDefault);

                        
                        // Subscribers are notified only for a successful single-row insert, and
                        // they receive the same object that is returned to the caller.
                        if (OnSubscriptionChanged != null)
                        {
                            OnSubscriptionChanged(ChangeActionEvent.Add, subscription);
                        }
                    }
                }
            }

            return subscription;
        }
    }
}
