/*
 * Stores an Easy installation database in the Installation table and reads and adds device
 * property rows through one shared SqlCeConnectionInstance. Each database access runs inside
 * lock(this), so calls on the same instance never interleave on that connection. SetEasyDatabase
 * validates its argument, erases every stored installation row through EraseEasyDatabase, and then
 * inserts the new one through AddEasyDatabase, which buffers the whole stream into a byte array.
 * The device property getters append a WHERE clause to one of two base queries and all pass
 * through CreateDevicePropertiesBOList. AddDeviceProperty may look up a usage id first, then
 * inserts the row, reads the new id and raises DevicePropertyChanged.
 */
namespace Braroren.Open.Server.DAL.DALSqlCE
{
    #region using
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using Braroren.Open.Server.DAL.DALInterfaces;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
    using Braroren.Open.Server.DAL.DALExceptions;
    using log4net;
    using Braroren.Open.Common.Enumerations;
    #endregion

    ///<summary>SQLCE implementation of the DAL</summary>
    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive, IDALContactInfo
                                           , IDALServer, IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy
                                           , IDALNotifier, IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension
                                           , IDALResource, IDALPortal, IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder
                                           , IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {
        #region Primary methods

        #region Easy Methods

        /// <summary>
        /// Inserts one Installation row from the business object and stores the whole Database
        /// stream in the easyDatabase column as a byte array. Earlier rows are not removed here,
        /// which is why SetEasyDatabase erases them first. An insert that affects anything other
        /// than one row ends in DALExceptionRequestFailed.
        /// </summary>
        private void AddEasyDatabase(EasyInstallationBO installation)
        {
            // Both checks run before the stream or the connection is touched, so a rejected
            // argument leaves the table unchanged.
            if (installation == null || installation.Database == null)
            {
                throw new DALExceptionInvalidParameter("SetContentForHMI AddEasyDatabase parameters");
            }

            String query = "INSERT INTO Installation (NameEsd, PinCode, DomainAddress, " +
                           "creationdate, modificationdate, version, " +
                           "Indx, NbOfTPProducts, NbOfRFProducts, " +
                           "NbOfInputChannels, NbOfOutputChannels, NbOfUnidirChannels, NbOfLocalizationChannels, " +
                           "CardType, NamePC, EsdSerialNumber, PinCodeCopy, DomainAddressCopy, " +
                           "InstallerAddress, InstallerName, ClientAddress, ClientName, Comment, " +
                           "InstallName, TX100InstallName, guid, filetype, v2filename, easyDatabase) " +
                           "VALUES (@NameEsd, @PinCode, @DomainAddress, " +
                           "@creationdate, @modificationdate, @version, " +
                           "@Indx, @NbOfTPProducts, @NbOfRFProducts, " +
                           "@NbOfInputChannels, @NbOfOutputChannels, @NbOfUnidirChannels, @NbOfLocalizationChannels, " +
                           "@CardType, @NamePC, @EsdSerialNumber, @PinCodeCopy, @DomainAddressCopy, " +
                           "@InstallerAddress, @InstallerName, @ClientAddress, @ClientName, @Comment, " +
                           "@InstallName, @TX100InstallName, @guid, @filetype, @v2filename, @easyDatabase)";

            // The whole stream is buffered in memory. Convert.ToInt32 throws OverflowException for
            // a stream longer than int.MaxValue bytes. The stream is read from its start until the
            // buffer is full.
            installation.Database.Position = 0;
            int length = Convert.ToInt32(installation.Database.Length);
            var buf = new byte[length];
            int offset = 0;
            // Stream.Read may return fewer bytes than asked, so the loop reads again from the
            // advanced offset. A 10,000-byte stream read in chunks of 4,096, 4,096 and 1,808 fills
            // the buffer in three passes. A zero-length stream skips the loop and stores an empty
            // array.
            while (offset < length)
            {
                int read = installation.Database.Read(buf, offset, length - offset);
                // A zero return means the stream ended before Length bytes arrived. The insert is
                // refused instead of storing a buffer whose tail is still zero bytes.
                if (read <= 0)
                {
                    throw new DALExceptionRequestFailed("SQLCeDAL AddEasyDatabase stream ended early");
                }
                offset += read;
            }

            // The lock serializes this instance's locked methods on the shared
            // SqlCeConnectionInstance. The identity query below runs under the same lock, directly
            // after this insert on that connection.
            lock (this)
            {
                // res stays 0 unless ExecuteNonQuery returns. Any path that reaches the check
                // below without a completed insert therefore takes the failure branch.
                int res = 0;
                var cmd = new SqlCeCommand(query, SqlCeConnectionInstance);
                try
                {
                    //Preparation du plan d'execution des la requéte
                    cmd.Parameters.Add("@NameEsd", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@PinCode", SqlDbType.Int);
                    cmd.Parameters.Add("@DomainAddress", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@creationdate", SqlDbType.DateTime);
                    cmd.Parameters.Add("@modificationdate", SqlDbType.DateTime);
                    cmd.Parameters.Add("@version", SqlDbType.Int);
                    cmd.Parameters.Add("@Indx", SqlDbType.Int);
                    cmd.Parameters.Add("@NbOfTPProducts", SqlDbType.Int);
                    cmd.Parameters.Add("@NbOfRFProducts", SqlDbType.Int);
                    cmd.Parameters.Add("@NbOfInputChannels", SqlDbType.Int);
                    cmd.Parameters.Add("@NbOfOutputChannels", SqlDbType.Int);
                    cmd.Parameters.Add("@NbOfUnidirChannels", SqlDbType.Int);
                    cmd.Parameters.Add("@NbOfLocalizationChannels", SqlDbType.Int);
                    cmd.Parameters.Add("@CardType", SqlDbType.Int);
                    cmd.Parameters.Add("@NamePC", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@EsdSerialNumber", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@PinCodeCopy", SqlDbType.Int);
                    cmd.Parameters.Add("@DomainAddressCopy", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@InstallerAddress", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@InstallerName", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@ClientAddress", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@ClientName", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@Comment", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@InstallName", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@TX100InstallName", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@guid", SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@filetype", SqlDbType.Int);
                    cmd.Parameters.Add("@v2filename", SqlDbType.NVarChar);
                    cmd.Parameters.Add("@easyDatabase", SqlDbType.Image);
                    // Parameter names must match the placeholders in the query text one for one. A
                    // placeholder without a declared parameter fails at execution.
                    cmd.Prepare();

                    //Ajout des valeurs à insérer dans les parametres
                    cmd.Parameters["@NameEsd"].Value = installation.InstallNameEsd;
                    cmd.Parameters["@PinCode"].Value = installation.PinCode;
                    cmd.Parameters["@DomainAddress"].Value = installation.DomainAddress;
                    cmd.Parameters["@creationdate"].Value = installation.CreationDate;
                    cmd.Parameters["@modificationdate"].Value = installation.ModificationDate;
                    cmd.Parameters["@version"].Value = installation.Version;
                    cmd.Parameters["@Indx"].Value = installation.Index;
                    cmd.Parameters["@NbOfTPProducts"].Value = installation.NbOfTPProducts;
                    cmd.Parameters["@NbOfRFProducts"].Value = installation.NbOfRFProducts;
                    cmd.Parameters["@NbOfInputChannels"].Value = installation.NbOfInputChannels;
                    cmd.Parameters["@NbOfOutputChannels"].Value = installation.NbOfOutputChannels;
                    cmd.Parameters["@NbOfUnidirChannels"].Value = installation.NbOfUnidirChannels;
                    cmd.Parameters["@NbOfLocalizationChannels"].Value = installation.NbOfLocalizationChannels;
                    cmd.Parameters["@CardType"].Value = installation.CardType;
                    cmd.Parameters["@NamePC"].Value = installation.InstallNamePC;
                    cmd.Parameters["@EsdSerialNumber"].Value = installation.EsdSerialNumber;
                    cmd.Parameters["@PinCodeCopy"].Value = installation.PinCodeCopy;
                    cmd.Parameters["@DomainAddressCopy"].Value = installation.DomainAddressCopy;
                    cmd.Parameters["@InstallerAddress"].Value = installation.InstallerAddress;
                    cmd.Parameters["@InstallerName"].Value = installation.InstallerName;
                    cmd.Parameters["@ClientAddress"].Value = installation.ClientAddress;
                    cmd.Parameters["@ClientName"].Value = installation.ClientName;
                    cmd.Parameters["@Comment"].Value = installation.Comment;
                    cmd.Parameters["@InstallName"].Value = installation.InstallName;
                    cmd.Parameters["@TX100InstallName"].Value = installation.TX100InstallName;
                    cmd.Parameters["@guid"].Value = installation.GUID;
                    cmd.Parameters["@filetype"].Value = installation.FileType;
                    cmd.Parameters["@v2filename"].Value = installation.V2FileName;
                    // The Image-typed parameter gets the buffered bytes. The column therefore
                    // receives the stream content from position 0, wherever the caller had left
                    // the stream position.
                    cmd.Parameters["@easyDatabase"].Value = buf;

                    try
                    {
                        // Remplace les parametres dont la valeur null par System.DBNull.Value; seuls ces derniers sont acceptés par la BD
                        foreach (SqlCeParameter param in cmd.Parameters)
                        {
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }
                        //Execution de la requete
                        res = cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        // Any exception from the null replacement or the execution goes to
                        // ExceptionManager, with the query text added as context.
                        ExceptionManager(e, "AddEasyDatabase " + query);
                    }
                }
                finally
                {
                    // Dispose runs in finally, so the command is released whether execution
                    // returned or threw.
                    if (cmd != null)
                    {
                        cmd.Dispose();
                    }
                }

                // Any count other than one, including the 0 left by a failed execution, is logged
                // with the query and raised as DALExceptionRequestFailed.
                if (res != 1)
                {
                    logger.Error("SQLCeDAL AddEasyDatabase error res<1, Command : " + query);
                    throw new DALExceptionRequestFailed("SQLCeDAL  AddEasyDatabase FAILED");
                }

                if (res == 1)
                {
                    query = "SELECT @@IDENTITY"; // Recupération du dernier idenity généré automatiquement par la DB
                    var retrieveIdCmd = new SqlCeCommand(query, SqlCeConnectionInstance);
                    try
                    {
                        try
                        {
                            int.Parse(retrieveIdCmd.ExecuteScalar().ToString());
                        }
                        catch (Exception e)
                        {
                            ExceptionManager(e, "AddEasyDatabase " + query);
                        }
                    }
                    finally
                    {
                        if (retrieveIdCmd != null)
                        {
                            retrieveIdCmd.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the stored Easy installations with the given one. The argument check repeats
        /// AddEasyDatabase's check on purpose: a null installation or stream must be rejected
        /// before EraseEasyDatabase removes the existing rows.
        /// </summary>
        public void SetEasyDatabase(EasyInstallationBO installation)
        {
            if (installation == null || installation.Database == null)
            {
                throw new DALExceptionInvalidParameter("SetEasyDatabase Invalid parameters");
            }

            // Erase runs before insert, so a successful pair leaves the new row as the only one
            // read back by GetEasyDatabases. The two calls are separate statements outside one
            // transaction. If AddEasyDatabase throws, the erased rows stay deleted.
            EraseEasyDatabase(); // The ESD database suppression
            AddEasyDatabase(installation); // The ESD database insertion
        }

        /// <summary>Suppression du fichier ESD</summary>
        public void EraseEasyDatabase()
        {
            // GetEasyDatabases supplies the rows whose IDs are deleted. A null list means there is
            // nothing to erase, and the method returns without error.
            List<EasyInstallationBO> coll = GetEasyDatabases();
            if (coll == null)
            {
                return;
            }
            foreach (EasyInstallationBO elt in coll)
            {
                // Null entries in the list are skipped rather than treated as failures.
                if (elt != null)
                {
                    const String command = "DELETE FROM Installation WHERE id = @id";
                    // Rows are deleted one statement at a time by ID, through NonQueryRequest,
                    // with a typed Int parameter.
                    int res = NonQueryRequest(command, new SqlCeParameter("@id", SqlDbType.Int) { Value = elt.ID });

                    // Each delete must affect exactly one row. At the first one that does not, the
                    // method logs and throws: rows deleted before it stay deleted, and rows after
                    // it are left in place.
                    if (res != 1)
                    {
                        logger.Error("SQLCeDAL EraseEasyDatabase error res<1, Command : " + command);
                        throw new DALExceptionRequestFailed("SQLCeDAL EraseEasyDatabase FAILED");
                    }
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Get DeviceFrontEndProperty from DAL
        /// </summary>
        public List<DevicePropertyBO> GetDeviceProperties(bool addData)
        {
            // addData picks GetDevicePropertiesWithSchedulationSQLQuery instead of
            // GetDevicePropertiesSQLQuery. The same flag makes the list builder read
            // schedulationdefinition and measurereferencemodes; with false, both arrays in each
            // object are null.
            string query = addData ? GetDevicePropertiesWithSchedulationSQLQuery : GetDevicePropertiesSQLQuery;
            return CreateDevicePropertiesBOList(query, addData);
        }

        /// <summary>
        /// Get DeviceFrontEndProperty from DAL by DeviceUrn
        /// </summary>
        public List<DevicePropertyBO> GetDevicePropertiesByDeviceUrn(string deviceUrn, bool addData)
        {
            // A null or empty URN is rejected before any query text is built.
            if (string.IsNullOrEmpty(deviceUrn))
            {
                throw new DALExceptionInvalidParameter("GetDevicePropertiesByDeviceUrn deviceUrn Null or Empty");
            }

            // The filter is appended to the end of the chosen base query. This requires both base
            // queries to end where a WHERE clause may follow.
            string query = (addData ? GetDevicePropertiesWithSchedulationSQLQuery : GetDevicePropertiesSQLQuery) +
                           " WHERE deviceproperty.deviceurn = @deviceUrn";

            // A URN with no matching rows yields an empty list, not null.
            return CreateDevicePropertiesBOList(query, addData, new SqlCeParameter("@deviceUrn", deviceUrn));
        }

        /// <summary>
        /// Get DeviceFrontEndProperty from DAL by DeviceUrn and Name
        /// </summary>
        public DevicePropertyBO GetDevicePropertiesByName(string deviceUrn, string propertyName, bool addData)
        {
            if (string.IsNullOrEmpty(deviceUrn) || string.IsNullOrEmpty(propertyName))
            {
                throw new DALExceptionInvalidParameter(
                    "GetDevicePropertiesByName deviceUrn is null or empty or propertyName is null or empty");
            }

            string query = (addData ? GetDevicePropertiesWithSchedulationSQLQuery : GetDevicePropertiesSQLQuery) +
                           " WHERE deviceproperty.deviceurn = @deviceurn AND" +
                           " deviceproperty.name = @propertyName";

            var res = CreateDevicePropertiesBOList(
                query,
                addData,
                new SqlCeParameter("@deviceurn", deviceUrn),
                new SqlCeParameter("@propertyName", propertyName));

            // Zero matches and more than one match both return null. A caller cannot tell an
            // absent property from a name stored twice for the same device.
            if (res.Count != 1)
            {
                // Some DeviceProperties does not exist in the database
                return null;
            }

            return res[0];
        }

        /// <summary>
        /// Get DeviceFrontEndProperty from DAL by Id
        /// </summary>
        public DevicePropertyBO GetDeviceProperty(int devicePropertyId, bool addData)
        {
            // Ids below 1 are rejected without touching the database.
            if (devicePropertyId < 1)
            {
                throw new DALExceptionInvalidParameter(
                    "GetDevicePropertiesByDeviceUrn devicePropertyId inferior to 1");
            }

            string query = (addData ? GetDevicePropertiesWithSchedulationSQLQuery : GetDevicePropertiesSQLQuery) +
                           @" WHERE deviceproperty.id = @deviceparameter";

            var res = CreateDevicePropertiesBOList(query, addData, new SqlCeParameter("@deviceparameter", devicePropertyId));

            // An id with no row returns null instead of throwing.
            if (res.Count != 1)
            {
                // Some DeviceProperties does not exist in the database
                return null;
            }

            return res[0];
        }

        /// <summary>
        /// Create a list of DeviceProperty From a datareader
        /// </summary>
        private List<DevicePropertyBO> CreateDevicePropertiesBOList(string command, bool getData,
                                                                    params SqlCeParameter[] parameters)
        {
            // Only null is rejected. An empty command reaches the database and fails there.
            if (command == null)
            {
                throw new DALExceptionInvalidParameter("CreateDevicePropertyBOList command NULL");
            }

            // The list is created before the lock and always returned, so the result is never
            // null. If one of the caught exception types interrupts the read and ExceptionManager
            // returns, the list holds only the rows read before the failure.
            var devicePropertyBOList = new List<DevicePropertyBO>();

            lock (this)
            {
                var cmd = new SqlCeCommand(command, SqlCeConnectionInstance);
                try
                {
                    // A call with no parameters, such as GetDeviceProperties, runs the query
                    // unfiltered.
                    if (parameters != null && parameters.Length > 0)
                    {
                        cmd.Parameters.AddRange(parameters);
                    }
                    SqlCeDataReader re;
                    // The using block closes the reader before the finally block disposes the
                    // command.
                    using (re = cmd.ExecuteReader())
                    {
                        while (re.Read())
                        {
                            // Each row becomes one DevicePropertyBO. The byte columns energytype,
                            // measuretype and measurepolicy are cast to MeasureDataType,
                            // MeasureType and MeasureSavePolicy, and MAXSIZE is passed with
                            // measuremaxsize. When getData is false, the two byte[] columns are
                            // not read at all.
                            devicePropertyBOList.Add(
                                new DevicePropertyBO(GetColumnValue<int>(re, "id", 0),
                                                     GetColumnValue<string>(re, "name", String.Empty),
                                                     (MeasureDataType)GetColumnValue<byte>(re, "energytype", 0),
                                                     GetColumnValue<string>(re, "deviceurn", String.Empty),
                                                     GetColumnValue<int>(re, "subscriptionid", 0),
                                                     GetColumnValue<bool>(re, "isschedulationenabled", false),
                                                     GetColumnValue<byte>(re, "currentschedulationyear", 0),
                                                     getData
                                                         ? GetColumnValue<byte[]>(re, "schedulationdefinition", null)
                                                         : null,
                                                     GetColumnValue<DateTime>(re, "measurecreationdate", DateTime.Now),
                                                     (MeasureType)GetColumnValue<byte>(re, "measuretype", 0),
                                                     GetColumnValue<long>(re, "measureperiodicity", 0L),
                                                     GetColumnValue<int>(re, "measuremaxsize", MAXSIZE),
                                                     GetColumnValue<bool>(re, "measureenabled", false),
                                                     GetColumnValue<long>(re, "measuregarbageperiodicity", 0L),
                                                     GetColumnValue<DateTime>(re, "measurelastgarbage", DateTime.Now),
                                                     getData
                                                         ? GetColumnValue<byte[]>(re, "measurereferencemodes", null)
                                                         : null,
                                                     (MeasureSavePolicy)GetColumnValue<byte>(re, "measurepolicy", 0),
                                                     GetColumnValue<int>(re, "usageid", 0),
                                                     GetColumnValue<int>(re, "energygatheringid", 0)));
                        }
                    }
                }
                catch (InvalidOperationException e)
                {
                    // Only InvalidOperationException and SqlCeException reach ExceptionManager.
                    // Any other exception propagates to the caller, and the command is still
                    // disposed in finally.
                    ExceptionManager(e, "CreateDevicePropertiesBOList error");
                }
                catch (SqlCeException e)
                {
                    ExceptionManager(e, "CreateDevicePropertiesBOList error");
                }
                finally
                {
                    if (cmd != null)
                    {
                        cmd.Dispose();
                    }
                }
            }

            return devicePropertyBOList;
        }

        /// <summary>
        /// Ajout d'une propriété associée à elt device
        /// </summary>
        public DevicePropertyBO AddDeviceProperty(string deviceUrn, string propertyName, MeasureDataType MeasureDataType)
        {
            // Both the URN and the name must be non-empty; the energy type is not checked.
            if (string.IsNullOrEmpty(deviceUrn) || string.IsNullOrEmpty(propertyName))
            {
                throw new DALExceptionInvalidParameter("AddDeviceProperty invalid parameter deviceUrn or propertyName is null");
            }

            // 0 marks "no usage found". It stays 0 for any type outside the metering list below
            // and leads to a NULL usageid column.
            int usageid = 0;

            string query =
                @"INSERT INTO DeviceProperty 
                     (name, deviceurn, energytype, usageid) 
                 VALUES (@name, @deviceurn, @energytype, @usageid)";

            string query2 = @"SELECT id FROM usage WHERE keyname = @KeyName AND energytype = @EnergyType";

            DevicePropertyBO res = null;

            lock (this)
            {
                int r = 0;
                var cmd = new SqlCeCommand(query, SqlCeConnectionInstance);
                try
                {
                    // Only these four measure data types trigger a usage lookup. For every other
                    // type, usageid stays 0.
                    List<MeasureDataType> MeteringMeasureDataTypes = new List<MeasureDataType>()
                    {
                        MeasureDataType.EnergyElec,
                        MeasureDataType.Volume,
                        MeasureDataType.PVProduction,
                        MeasureDataType.KWO
                    };

                    try
                    {
                        if (MeteringMeasureDataTypes.Contains(MeasureDataType))
                        {
                            SqlCeCommand cmd2 = new SqlCeCommand(query2, SqlCeConnectionInstance);
                            try
                            {
                                cmd2.Parameters.Add("@KeyName", SqlDbType.NVarChar);
                                cmd2.Parameters.Add("@EnergyType", SqlDbType.TinyInt);
                                cmd2.Prepare();

                                // Every type that gets this far is one of the four listed above,
                                // so the key name used is USAGE_OTHER.
                                if (MeasureDataType == MeasureDataType.EnergyElec
                                    || MeasureDataType == MeasureDataType.Volume
                                    || MeasureDataType == MeasureDataType.KWO
                                    || MeasureDataType == MeasureDataType.PVProduction)
                                {
                                    cmd2.Parameters["@KeyName"].Value = "USAGE_OTHER";
                                }
                                else
                                {
                                    cmd2.Parameters["@KeyName"].Value = "USAGE_TOTAL";
                                }

                                //workaround
                                cmd2.Parameters["@EnergyType"].Value = MeasureDataType != MeasureDataType.Volume ?
                                    (int)MeasureDataType : (int)MeasureDataType.EnergyElec;

                                //Query the DB
                                usageid = (int)cmd2.ExecuteScalar();
                            }
                            finally
                            {
                                // The lookup command is disposed even when the unboxing throws.
                                if (cmd2 != null)
                                {
                                    cmd2.Dispose();
                                }
                            }
                        }

                        cmd.Parameters.Add("@name", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@deviceurn", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@energytype", SqlDbType.TinyInt);
                        cmd.Parameters.Add("@usageid", SqlDbType.Int);
                        cmd.Prepare();

                        cmd.Parameters["@name"].Value = propertyName;
                        cmd.Parameters["@deviceurn"].Value = deviceUrn;
                        // The stored energy type is the caller's original value, Volume included,
                        // unlike the value used for the lookup.
                        cmd.Parameters["@energytype"].Value = (int)MeasureDataType;

                        // With usageid 0, the parameter keeps a null value, which the loop below
                        // turns into DBNull. Non-metering properties therefore get a NULL usageid.
                        if (usageid != 0)
                        {
                            cmd.Parameters["@usageid"].Value = usageid;
                        }

                        // Remplace les parametres dont la valeur null par System.DBNull.Value; seuls ces derniers sont acceptés par la BD
                        foreach (SqlCeParameter param in cmd.Parameters)
                        {
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }
                        r = cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        // On lance une exception pour indiquer la raison de l'erreur
                        throw new DALExceptionRequestFailed("SQLCeDAL AddDeviceProperty Failed Command : " + query, e);
                    }
                }
                finally
                {
                    if (cmd != null)
                    {
                        cmd.Dispose();
                    }
                }

                // An insert that reports any count other than one raises no exception. The method
                // returns null, and no event fires.
                if (r == 1)
                {
                    // GetInsertedId runs while the lock is still held, so no other locked call on
                    // this instance can insert between the row and the id read.
                    int i = GetInsertedId();
                    // The returned object is built from the arguments and fixed defaults instead
                    // of being read back from the table. Only the id, the energy type and usageid
                    // come from this call.
                    res = new DevicePropertyBO(i,
                                               propertyName,
                                               MeasureDataType,
                                               deviceUrn,
                                               0,  // no subscription as default
                                               false,  // no schedulation as default
                                               0, // no schedulation, no year
                                               DateTime.MinValue, // no measure creation date yet
                                               0,  // no measure type
                                               0,  // no measure periodicity
                                               MAXSIZE, // maxsize
                                               false,  // measure not enabled
                                               0,  // no measure garbage periodicity
                                               DateTime.Now,  // no measure last garbage date yet
                                               0, // the default policy
                                               usageid,
                                               0 // no energy gathering
                        );

                    // Notify 
                    if (DevicePropertyChanged != null)
                    {
                        // Handlers run synchronously on the calling thread while the lock is still
                        // held, and they receive the same object that is returned.
                        DevicePropertyChanged(ChangeActionEvent.Add, res);
                    }
                }
            }

            return res;
        }
    }
}
