/*
 * Stores and updates device property rows in a SQL Server Compact table through the shared
 * SqlCeConnectionInstance. Each method validates its input, builds a parameterized command,
 * declares typed parameters, prepares the command, fills in values, replaces any null value with
 * DBNull and executes the command while holding a lock on this instance. The insert and the full
 * update first clamp the two measure dates into the MINSQLDATETIME to MAXSQLDATETIME window. After
 * a successful insert or single-row update, subscribers to DevicePropertyChanged receive an Add or
 * Update action with the affected object. Failures are raised as DALExceptionRequestFailed or
 * handed to ExceptionManager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using log4net;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive,
        IDALContactInfo, IDALServer, IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy, IDALNotifier,
        IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension, IDALResource, IDALPortal, IDALBRIEPTransaction,
        IDALSequenceData, IDALSequenceDataFolder, IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {
        #region IDALDevice Members
        /// <summary>
        /// Inserts one device property row and returns a DevicePropertyBO built from the arguments
        /// and the id the database generated. It returns null when the insert reports anything
        /// other than exactly one affected row. Dates are clamped before they are stored. A
        /// subscriptionId of 0 is stored as NULL.
        /// </summary>
        public DevicePropertyBO AddDeviceProperty(string propertyName, MeasureDataType propertyDataType, string deviceUrn,
            int subscriptionId, bool isSchedulationEnabled, int currentYear, byte[] schedulationDefinition,
            DateTime measureCreationDate, MeasureType measureType, TimeSpan measurePeriodicity, int measureMaxSize, bool measureEnabled,
            TimeSpan measureGarbagePeriodicity, DateTime measureLastGarbage, byte[] measureReferenceModes, MeasureSavePolicy measureSavePolicy, int usageid,int energygatheringid)
        {
            // Only the URN and the name are checked. The other arguments, including the byte
            // arrays, may be null and are then written as NULL by the DBNull loop further down.
            if (string.IsNullOrEmpty(deviceUrn) || string.IsNullOrEmpty(propertyName))
            {
                throw new DALExceptionInvalidParameter("AddDeviceProperty invalid parameter" +
                    " deviceUrn or propertyName is null");
            }

            // The creation date is clamped into the MINSQLDATETIME..MAXSQLDATETIME window. The
            // clamped value is also the one passed to the returned business object, so the caller
            // sees exactly what was stored.
            if (measureCreationDate < MINSQLDATETIME)
            {
                measureCreationDate = MINSQLDATETIME;
            }
            else if (measureCreationDate > MAXSQLDATETIME)
            {
                measureCreationDate = MAXSQLDATETIME;
            }

            // The last garbage date is clamped in the same way as the creation date, and the
            // clamped value also goes into the returned object.
            if (measureLastGarbage < MINSQLDATETIME)
            {
                measureLastGarbage = MINSQLDATETIME;
            }
            else if (measureLastGarbage > MAXSQLDATETIME)
            {
                measureLastGarbage = MAXSQLDATETIME;
            }


            // Every column is bound through an @ parameter, so no argument text is spliced into
            // the SQL. The same string is added to the failure message if execution throws.
            string command =
                "INSERT INTO DeviceProperty \r\n" +
                "                                           (name, \r\n" +
                "                                            energytype, \r\n" +
                "                                            deviceurn,\r\n" +
                "                                            subscriptionid,\r\n" +
                "                                            isschedulationenabled,\r\n" +
                "                                            schedulationdefinition,\r\n" +
                "                                            currentschedulationyear,\r\n" +
                "                                            measurecreationdate,\r\n" +
                "                                            measuretype,\r\n" +
                "                                            measureperiodicity,\r\n" +
                "                                            measuremaxsize,\r\n" +
                "                                            measureenabled,\r\n" +
                "                                            measuregarbageperiodicity,\r\n" +
                "                                            measurelastgarbage,\r\n" +
                "                                            measurereferencemodes,\r\n" +
                "                                            measurepolicy,\r\n" +
                "                                            usageid,\r\n" +
                "                                            energygatheringid) \r\n" +
                "                               VALUES  (@name, \r\n" +
                "                                        @energytype, \r\n" +
                "                                        @deviceurn,\r\n" +
                "                                        @subscriptionid,\r\n" +
                "                                        @isschedulationenabled,\r\n" +
                "                                        @schedulationdefinition,\r\n" +
                "                                        @currentschedulationyear,\r\n" +
                "                                        @measurecreationdate,\r\n" +
                "                                        @measuretype,\r\n" +
                "                                        @measureperiodicity,\r\n" +
                "                                        @measuremaxsize,\r\n" +
                "                                        @measureenabled,\r\n" +
                "                                        @measuregarbageperiodicity,\r\n" +
                "                                        @measurelastgarbage,\r\n" +
                "                                        @measurereferencemodes,\r\n" +
                "                                        @measurepolicy,\r\n" +
                "                                        @usageid,\r\n" +
                "                                        @energygatheringid)";

            // The result stays null unless exactly one row is inserted.
            DevicePropertyBO result = null;
            // Holding the instance lock serializes use of the shared connection across the methods
            // of this class that lock on the same object. It also keeps the insert and the
            // GetInsertedId call below together, so no other locked command on this instance can
            // run between them.
            lock (this)
            {
                int res = 0;
                using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        // Parameters are declared with explicit SQL types and the command is
                        // prepared before any value is assigned. Each name must match a
                        // placeholder in the INSERT text.
                        cmd.Parameters.Add("@name", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@energytype", SqlDbType.TinyInt);
                        cmd.Parameters.Add("@deviceurn", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@subscriptionid", SqlDbType.Int);
                        cmd.Parameters.Add("@isschedulationenabled", SqlDbType.Bit);
                        // Byte arrays go into Image columns. This method does not check or limit
                        // their size.
                        cmd.Parameters.Add("@schedulationdefinition", SqlDbType.Image);
                        cmd.Parameters.Add("@currentschedulationyear", SqlDbType.TinyInt);
                        cmd.Parameters.Add("@measurecreationdate", SqlDbType.DateTime);
                        cmd.Parameters.Add("@measuretype", SqlDbType.TinyInt);
                        cmd.Parameters.Add("@measureperiodicity", SqlDbType.BigInt);
                        cmd.Parameters.Add("@measuremaxsize", SqlDbType.Int);
                        cmd.Parameters.Add("@measureenabled", SqlDbType.Bit);
                        cmd.Parameters.Add("@measuregarbageperiodicity", SqlDbType.BigInt);
                        cmd.Parameters.Add("@measurelastgarbage", SqlDbType.DateTime);
                        cmd.Parameters.Add("@measurereferencemodes", SqlDbType.Image);
                        cmd.Parameters.Add("@measurepolicy", SqlDbType.TinyInt);
                        cmd.Parameters.Add("@usageid", SqlDbType.Int);
                        cmd.Parameters.Add("@energygatheringid", SqlDbType.TinyInt);
                        cmd.Prepare();

                        cmd.Parameters["@name"].Value = propertyName;
                        // Enum arguments are cast to int before they go into TinyInt columns.
                        cmd.Parameters["@energytype"].Value = (int)propertyDataType;
                        cmd.Parameters["@deviceurn"].Value = deviceUrn;
                        // A subscriptionId of 0 is turned into a boxed null here. The loop below
                        // then converts that null to DBNull, so the column receives NULL. Any
                        // other value, negative ones included, is stored as given.
                        cmd.Parameters["@subscriptionid"].Value = subscriptionId != 0 ? subscriptionId : (int?)null;
                        cmd.Parameters["@isschedulationenabled"].Value = isSchedulationEnabled;
                        cmd.Parameters["@schedulationdefinition"].Value = schedulationDefinition;
                        cmd.Parameters["@currentschedulationyear"].Value = currentYear;
                        cmd.Parameters["@measurecreationdate"].Value = measureCreationDate;
                        cmd.Parameters["@measuretype"].Value = (int)measureType;
                        // TimeSpans are stored as their tick count in BigInt columns. For example,
                        // 15 minutes is stored as 9,000,000,000 ticks, because one second is
                        // 10,000,000 ticks.
                        cmd.Parameters["@measureperiodicity"].Value = measurePeriodicity.Ticks;
                        cmd.Parameters["@measuremaxsize"].Value = measureMaxSize;
                        cmd.Parameters["@measureenabled"].Value = measureEnabled;
                        cmd.Parameters["@measuregarbageperiodicity"].Value = measureGarbagePeriodicity.Ticks;
                        cmd.Parameters["@measurelastgarbage"].Value = measureLastGarbage;
                        cmd.Parameters["@measurereferencemodes"].Value = measureReferenceModes;
                        cmd.Parameters["@measurepolicy"].Value = measureSavePolicy;
                        cmd.Parameters["@usageid"].Value = usageid;
                        cmd.Parameters["@energygatheringid"].Value = energygatheringid;

                        // A null Value on a SqlCeParameter is not the same as a database NULL.
                        // This loop turns every unset or null value into DBNull.Value so that NULL
                        // is actually written to the column.
                        foreach (SqlCeParameter param in cmd.Parameters)
                        {
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }

                        // ExecuteNonQuery returns the number of affected rows. The check after the
                        // using block relies on that count.
                        res = cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        // Any failure while building or executing the command is wrapped in
                        // DALExceptionRequestFailed together with the SQL text. The command is
                        // disposed by the using block on the way out.
                        throw new DALExceptionRequestFailed("SQLCeDAL AddDeviceProperty Failed Command : " + command, e);
                    }
                }
                // The new id is only fetched after a one-row insert has succeeded, and still while
                // the lock is held.
                if (res == 1)
                {
                    // GetInsertedId is called on this same instance under the same lock, directly
                    // after the insert, to read the identity of the row just added.
                    int idProperty = this.GetInsertedId();
                    // The returned object is built from the arguments, not reread from the table.
                    // It carries the clamped dates and the original subscriptionId, even when that
                    // id was 0 and was stored as NULL.
                    result = new DevicePropertyBO(idProperty, propertyName, propertyDataType,
                        deviceUrn, subscriptionId, isSchedulationEnabled, currentYear, schedulationDefinition,
                        measureCreationDate, measureType, measurePeriodicity, 
                        measureMaxSize, measureEnabled, measureGarbagePeriodicity, measureLastGarbage,
                        measureReferenceModes,measureSavePolicy,usageid, energygatheringid);

                   // The Add notification is raised only after a successful insert. It is raised
                   // while the lock is still held, so handlers run under that lock.
                   if (DevicePropertyChanged != null)
                        DevicePropertyChanged(ChangeActionEvent.Add, result);
                }
            }
            return result;
        }

        /// <summary>
        /// Updates every column of the row whose id is deviceProperty.ID. When ignoreByteArrays is
        /// true, the two Image columns are left untouched. Note that the out-of-range dates are
        /// clamped on the passed object itself, so the caller's instance changes too.
        /// </summary>
        public void SetDeviceProperty(DevicePropertyBO deviceProperty, bool ignoreByteArrays)
        {
            if (deviceProperty == null)
            {
                throw new DALExceptionInvalidParameter("SetDeviceProperty invalid parameter" +
                                    " deviceProperty is null");
            }

            // The creation date is clamped into the SQL date window by writing the bound back into
            // deviceProperty.MeasureCreationDate.
            if (deviceProperty.MeasureCreationDate < MINSQLDATETIME)
            {
                deviceProperty.MeasureCreationDate = MINSQLDATETIME;
            }
            else if (deviceProperty.MeasureCreationDate > MAXSQLDATETIME)
            {
                deviceProperty.MeasureCreationDate = MAXSQLDATETIME;
            }

            // The last garbage date is clamped by writing back into deviceProperty in the same
            // way.
            if (deviceProperty.MeasureLastGarbage < MINSQLDATETIME)
            {
                deviceProperty.MeasureLastGarbage = MINSQLDATETIME;
            }
            else if (deviceProperty.MeasureLastGarbage > MAXSQLDATETIME)
            {
                deviceProperty.MeasureLastGarbage = MAXSQLDATETIME;
            }

            string command = string.Empty;

            // Two SQL texts are used because the byte-array columns must be left out of the SET
            // list entirely when they are not to be overwritten. The parameter declarations below
            // follow the same flag.
            if(ignoreByteArrays)
            {
                command= "UPDATE deviceproperty SET name=@name, \r\n" +
                                         "                                                         energytype=@energytype, \r\n" +
                                         "                                                         deviceurn=@deviceurn, \r\n" +
                                         "                                                         subscriptionid=@subscriptionid, \r\n" +
                                         "                                                         isschedulationenabled=@isschedulationenabled, \r\n" +
                                         "                                                         currentschedulationyear=@currentschedulationyear,  \r\n" +
                                         "                                                         measurecreationdate=@measurecreationdate, \r\n" +
                                         "                                                         measuretype=@measuretype, \r\n" +
                                         "                                                         measureperiodicity=@measureperiodicity, \r\n" +
                                         "                                                         measuremaxsize=@measuremaxsize, \r\n" +
                                         "                                                         measureenabled=@measureenabled, \r\n" +
                                         "                                                         measuregarbageperiodicity=@measuregarbageperiodicity,  \r\n" +
                                         "                                                         measurelastgarbage=@measurelastgarbage,\r\n" +
                                         "                                                         measurepolicy=@measurepolicy,\r\n" +
                                         "                                                         usageid=@usageid,\r\n" +
                                         "                                                         energygatheringid=@energygatheringid\r\n" +
                                         "                              WHERE id=@devicepropertyid";
            }
            else
            {
                command = "UPDATE deviceproperty SET name=@name, \r\n" +
                                         "                                                         energytype=@energytype, \r\n" +
                                         "                                                         deviceurn=@deviceurn, \r\n" +
                                         "                                                         subscriptionid=@subscriptionid, \r\n" +
                                         "                                                         isschedulationenabled=@isschedulationenabled, \r\n" +
                                         "                                                         schedulationdefinition=@schedulationdefinition, \r\n" +
                                         "                                                         currentschedulationyear=@currentschedulationyear,  \r\n" +
                                         "                                                         measurecreationdate=@measurecreationdate, \r\n" +
                                         "                                                         measuretype=@measuretype, \r\n" +
                                         "                                                         measureperiodicity=@measureperiodicity, \r\n" +
                                         "                                                         measuremaxsize=@measuremaxsize, \r\n" +
                                         "                                                         measureenabled=@measureenabled, \r\n" +
                                         "                                                         measuregarbageperiodicity=@measuregarbageperiodicity,  \r\n" +
                                         "                                                         measurelastgarbage=@measurelastgarbage, \r\n" +
                                         "                                                         measurereferencemodes=@measurereferencemodes,\r\n" +
                                         "                                                         measurepolicy=@measurepolicy ,\r\n" +
                                         "                                                         usageid=@usageid,\r\n" +
                                         "                                                         energygatheringid=@energygatheringid\r\n" +
                                         "                              WHERE id=@devicepropertyid";
            }
            
            // The row count starts at 0. If execution fails and ExceptionManager returns instead
            // of throwing, the res < 1 check below still raises DALExceptionRequestFailed.
            int res = 0;
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        // Each declared parameter must match a placeholder in the chosen UPDATE
                        // text. This is why the two Image parameters are only declared when
                        // ignoreByteArrays is false.
                        cmd.Parameters.Add("@name", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@energytype", SqlDbType.TinyInt);
                        cmd.Parameters.Add("@deviceurn", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@subscriptionid", SqlDbType.Int);
                        cmd.Parameters.Add("@isschedulationenabled", SqlDbType.Bit);
                        cmd.Parameters.Add("@currentschedulationyear", SqlDbType.TinyInt);
                        cmd.Parameters.Add("@measurecreationdate", SqlDbType.DateTime);
                        cmd.Parameters.Add("@measuretype", SqlDbType.TinyInt);
                        cmd.Parameters.Add("@measureperiodicity", SqlDbType.BigInt);
                        cmd.Parameters.Add("@measuremaxsize", SqlDbType.Int);
                        cmd.Parameters.Add("@measureenabled", SqlDbType.Bit);
                        cmd.Parameters.Add("@measuregarbageperiodicity", SqlDbType.BigInt);
                        cmd.Parameters.Add("@measurelastgarbage", SqlDbType.DateTime);
                        cmd.Parameters.Add("@devicepropertyid", SqlDbType.Int);
                        cmd.Parameters.Add("@usageid", SqlDbType.Int);
                        cmd.Parameters.Add("@energygatheringid", SqlDbType.TinyInt);
                        // The byte-array parameters are declared only when the SQL text contains
                        // schedulationdefinition and measurereferencemodes.
                        if (!ignoreByteArrays)
                        {
                            cmd.Parameters.Add("@measurereferencemodes", SqlDbType.Image);
                            cmd.Parameters.Add("@schedulationdefinition", SqlDbType.Image);
                        }
                        cmd.Parameters.Add("@measurepolicy", SqlDbType.TinyInt);


                        cmd.Prepare();

                        cmd.Parameters["@name"].Value = deviceProperty.Name;
                        cmd.Parameters["@energytype"].Value = deviceProperty.PropertyDataType;
                        cmd.Parameters["@deviceurn"].Value = deviceProperty.DeviceUrn;
                        // A negative SubscriptionId leaves the parameter value unset, and the
                        // DBNull loop then writes NULL. A value of 0 also becomes NULL. For
                        // example, -1 becomes NULL, 0 becomes NULL, and 7 is stored as 7.
                        if (deviceProperty.SubscriptionId > -1)
                            cmd.Parameters["@subscriptionid"].Value = deviceProperty.SubscriptionId != 0 ? deviceProperty.SubscriptionId : (int?)null;
                        cmd.Parameters["@isschedulationenabled"].Value = deviceProperty.IsSchedulationEnabled;
                        cmd.Parameters["@currentschedulationyear"].Value = deviceProperty.CurrentYear;
                        cmd.Parameters["@measurecreationdate"].Value = deviceProperty.MeasureCreationDate;
                        cmd.Parameters["@measuretype"].Value = deviceProperty.MeasureType;
                        cmd.Parameters["@measureperiodicity"].Value = deviceProperty.MeasurePeriodicity.Ticks;
                        cmd.Parameters["@measuremaxsize"].Value = deviceProperty.MeasureMaxSize;
                        cmd.Parameters["@measureenabled"].Value = deviceProperty.MeasureEnabled;
                        cmd.Parameters["@measuregarbageperiodicity"].Value = deviceProperty.MeasureGarbagePeriodicity.Ticks;
                        cmd.Parameters["@measurelastgarbage"].Value = deviceProperty.MeasureLastGarbage;
                        cmd.Parameters["@usageid"].Value = deviceProperty.UsageId;
                        // An EnergyGatheringId of 0 or less is not assigned, so the loop writes
                        // NULL into energygatheringid. Only positive ids are stored.
                        if (deviceProperty.EnergyGatheringId > 0)
                            cmd.Parameters["@energygatheringid"].Value = deviceProperty.EnergyGatheringId;
                        // The row id feeds the WHERE clause. If no row has that id, nothing is
                        // updated and the count check below throws.
                        cmd.Parameters["@devicepropertyid"].Value = deviceProperty.ID;
                        // The byte-array values are assigned only under the same flag that
                        // declared their parameters. A null array here is written as NULL by the
                        // loop below.
                        if (!ignoreByteArrays)
                        {
                            cmd.Parameters["@measurereferencemodes"].Value = deviceProperty.MeasureReferenceModes;
                            cmd.Parameters["@schedulationdefinition"].Value = deviceProperty.SchedulationDefinition;
                        }
                        cmd.Parameters["@measurepolicy"].Value = deviceProperty.MeasurePolicy;

                        // Unset or null parameter values are converted to DBNull so that the
                        // database receives NULL.
                        foreach (SqlCeParameter param in cmd.Parameters)
                        {
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }
                        res = cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        // The exception and the command text go to ExceptionManager instead of
                        // being wrapped here as AddDeviceProperty does.
                        ExceptionManager(e, "SetDeviceProperty " + command);
                    }
                }
                // Zero affected rows counts as a failure. This happens when the id does not exist
                // or when execution failed without ExceptionManager throwing. The error is logged
                // and then raised.
                if (res < 1)
                {
                    logger.Error("SQLCeDAL SetDeviceProperty error res<1, Command : " + command);
                    throw new DALExceptionRequestFailed("SQLCeDAL SetDeviceProperty Failed Command : " + command);
                }

                // The Update notification carries the same object the caller passed in, including
                // any clamped dates. It is raised under the lock and only after at least one row
                // was updated.
                if (DevicePropertyChanged != null)
                    DevicePropertyChanged(ChangeActionEvent.Update, deviceProperty);
            }
        }

        /// <summary>
        /// Updates only the scheduling columns of one row: the enabled flag, the current year and,
        /// unless ignoreByteArrays is set, the definition blob. Unlike SetDeviceProperty, it does
        /// not clamp dates, because no date columns are written.
        /// </summary>
        public void SetDevicePropertySchedulingPart(DevicePropertyBO deviceProperty, bool ignoreByteArrays)
        {
            if (deviceProperty == null)
            {
                throw new DALExceptionInvalidParameter("SetDeviceProperty invalid parameter" +
                                    " deviceProperty is null");
            }
           

            string command = string.Empty;

            // Two SQL texts are used so that schedulationdefinition is left out of the SET list
            // when the blob is not to be overwritten.
            if (ignoreByteArrays)
            {
                command = "UPDATE deviceproperty SET isschedulationenabled=@isschedulationenabled, \r\n" +
                                         "                                                      currentschedulationyear=@currentschedulationyear                                                        \r\n" +
                                         "                              WHERE id=@devicepropertyid";
            }
            else
            {
                command = "UPDATE deviceproperty SET isschedulationenabled=@isschedulationenabled, \r\n" +
                                         "                                                      schedulationdefinition=@schedulationdefinition, \r\n" +
                                         "                                                      currentschedulationyear=@currentschedulationyear                                                        \r\n" +
                                         "                              WHERE id=@devicepropertyid";
            }

            // As in SetDeviceProperty, res stays 0 after a failed execution, which makes the count
            // check below throw.
            int res = 0;
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        cmd.Parameters.Add("@isschedulationenabled", SqlDbType.Bit);
                        cmd.Parameters.Add("@currentschedulationyear", SqlDbType.TinyInt);
                        cmd.Parameters.Add("@devicepropertyid", SqlDbType.Int);
                        // The definition parameter is declared only when the SQL text references
                        // it.
                        if (!ignoreByteArrays)
                        {
                            cmd.Parameters.Add("@schedulationdefinition", SqlDbType.Image);
                        }
                        cmd.Prepare();

                        cmd.Parameters["@isschedulationenabled"].Value = deviceProperty.IsSchedulationEnabled;
                        cmd.Parameters["@currentschedulationyear"].Value = deviceProperty.CurrentYear;
                        cmd.Parameters["@devicepropertyid"].Value = deviceProperty.ID;
                        // The blob value is assigned only when its parameter was declared. A null
                        // SchedulationDefinition ends up as NULL.
                        if (!ignoreByteArrays)
                        {
                            cmd.Parameters["@schedulationdefinition"].Value = deviceProperty.SchedulationDefinition;
                        }
                        // Null values are converted to DBNull before execution.
                        foreach (SqlCeParameter param in cmd.Parameters)
                        {
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }
                        res = cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "SetDevicePropertySchedulingPart " + command);
                    }
                }
                // If no row matches deviceProperty.ID, nothing is updated, and the method logs an
                // error and throws.
                if (res < 1)
                {
                    logger.Error("SQLCeDAL SetDevicePropertySchedulingPart error res<1, Command : " + command);
                    throw new DALExceptionRequestFailed("SQLCeDAL SetDevicePropertySchedulingPart Failed Command : " + command);
                }

                // Subscribers receive the same Update action as for a full update, with the passed
                // object.
                if (DevicePropertyChanged != null)
                    DevicePropertyChanged(ChangeActionEvent.Update, deviceProperty);
            }
        }


        /// <summary>
        /// Sets measuremaxsize to the same value on the rows whose ids are in devicePropertyIds.
        /// The base UPDATE text, the id column, its SQL type, the id list and the size parameter
        /// are all handed to NonQueryRequestWithListFilter.
        /// </summary>
        public void SetDevicePropertiesSize(List<int> devicePropertyIds, int size)
        {
            // The exception is raised only when both conditions hold at once. For example, a null
            // list with size 5 passes this check, and so does a valid list with size -1.
            if (devicePropertyIds == null && size < 0)
            {
                throw new DALExceptionInvalidParameter("SetDevicePropertiesSize invalid parameter" +
                    " size < 0 or devicePropertyIds is null");
            }

            // This UPDATE has no WHERE clause of its own. The id filter is supplied by
            // NonQueryRequestWithListFilter.
            string command = "UPDATE deviceproperty SET measuremaxsize=@measuremaxsize";

            // The size is passed as a ready-made SqlCeParameter, with no explicit SQL type set
            // here.
            NonQueryRequestWithListFilter(command, "id", SqlDbType.Int, devicePropertyIds,
                new SqlCeParameter[] { 
                    new SqlCeParameter("@measuremaxsize",size)});

        }


        /// <summary>
        /// Sets measuremaxsize to the same value on every row in deviceproperty, because the UPDATE
        /// has no WHERE clause. Negative sizes are rejected. Unlike the single-row updates, this
        /// method does not check the affected-row count and raises no change event, so an empty
        /// table is not an error.
        /// </summary>
        public void SetDevicePropertiesSize(int size)
        {
            if (size < 0)
            {
                throw new DALExceptionInvalidParameter("SetDevicePropertiesSize invalid parameter" +
                    " size < 0");
            }

            string command = "UPDATE deviceproperty SET measuremaxsize=@measuremaxsize";

            // The instance lock serializes this command with the other commands on the shared
            // connection.
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {
                        // The single parameter is declared as Int and the command is prepared
                        // before the value is assigned, the same order the other methods use.
                        cmd.Parameters.Add("@measuremaxsize", SqlDbType.Int);
                        cmd.Prepare();

                        cmd.Parameters["@measuremaxsize"].Value = size;

                        // Only one parameter exists and it has just been set to an int, so this
                        // loop has no effect here. It is kept in the same form as the other
                        // methods.
                        foreach (SqlCeParameter param in cmd.Parameters)
                        {
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }
                        // The affected-row count is discarded. Zero rows and any other count are
                        // treated the same way.
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        // Failures are passed to ExceptionManager along with the command text.
                        // Whatever happens afterwards depends on that method, since this one does
                        // not rethrow or check any result.
                        ExceptionManager(e, "SetDevicePropertiesSize " + command);
                    }
                }
            }
        }
        #endregion
    }
}
