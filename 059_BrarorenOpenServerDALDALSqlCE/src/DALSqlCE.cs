/*
 * Provides the part of the SQL Server Compact data-access class that deals with ETS installations,
 * time-program CRUD helpers, resource totals and shared SQL text. InitCRUD builds ten CRUD helpers
 * on the SqlCeConnectionInstance property, and the public properties hand them out through their
 * interfaces. The four ETS installation methods each lock the instance before running their
 * command, so they run one at a time against that connection. Parameter checks throw
 * DALExceptionInvalidParameter before any SQL runs, and database errors go to ExceptionManager.
 * The rest of the file holds constants, event delegate fields, a transaction field and query
 * strings.
 */
using System;
using System.Threading;
using System.Data;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using System.Data.SqlServerCe;
using log4net;
using Braroren.Framework.System;
using Braroren.Open.Server.DAL.DALSqlCE.CRUD;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// This class implements the Database accessors for SQL servers
    /// </summary>
    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera,IDALHouseStatus
        ,IDALJournal, IDALCameraArchive,IDALContactInfo, IDALServer, IDALSequence, IDALController,IDALDataBaseVersion,
        IDALEasy,IDALNotifier,IDALFavorite,IDALGroup,IDALProfile,IDALProfileExtension,IDALResource,IDALPortal,
        IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder, IDALScheduler, IDALMeasuring, IDALETSInstallation,
        IDALCRUDAccessor
    {

        /// <summary>
        /// Passed as the second argument to every CRUD constructor in InitCRUD, so all ten
        /// time-program helpers are built with the same setting; being const, changing it requires
        /// a rebuild.
        /// </summary>
        private const bool CACHE_CRUD_ENABLED = true;

        #region Accessor

        #region Timeprogram

        /// <summary>
        /// These ten fields are only assigned in InitCRUD; until it runs they hold null, and so do
        /// the matching public properties below.
        /// </summary>
        private DalSqlCETimeProgramCRUD m_TimeProgramCRUD;
        private DalSqlCETimeProgramRDeviceCRUD m_TimeProgramRDeviceCRUD;
        private DalSqlCEProgramCalendarCRUD m_ProgramCalendarCRUD;
        private DalSqlCEProgramExceptionCRUD m_ProgramExceptionCRUD;
        private DalSqlCEWeekModelCRUD m_WeekModelCRUD;
        private DalSqlCEWeekHistoryCRUD m_WeekHistoryCRUD;
        private DalSqlCEStepCRUD m_StepCRUD;
        private DalSqlCEStepActionCRUD m_StepActionCRUD;
        private DalSqlCEHouseStatusProgramCRUD m_HouseStatusProgramCRUD;
        private DalSqlCEWeekModelProgramCRUD m_WeekModelProgramCRUD;

        /// <summary>
        /// Returns the stored helper typed as its interface; nothing is created lazily here, so a
        /// call made before InitCRUD yields null.
        /// </summary>
        public Braroren.Open.Server.DAL.DALInterfaces.CRUD.ITimeProgramCRUD TimeProgramCRUD
        {
            get { return m_TimeProgramCRUD; }
        }

        public Braroren.Open.Server.DAL.DALInterfaces.CRUD.ITimeProgramRDeviceCRUD TimeProgramRDeviceCRUD
        {
            get { return m_TimeProgramRDeviceCRUD; }
        }

        public Braroren.Open.Server.DAL.DALInterfaces.CRUD.IProgramCalendarCRUD ProgramCalendarCRUD
        {
            get { return m_ProgramCalendarCRUD; }
        }

        public Braroren.Open.Server.DAL.DALInterfaces.CRUD.IProgramExceptionCRUD ProgramExceptionCRUD
        {
            get { return m_ProgramExceptionCRUD; }
        }

        public Braroren.Open.Server.DAL.DALInterfaces.CRUD.IWeekModelCRUD WeekModelCRUD
        {
            get { return m_WeekModelCRUD; }
        }

        public Braroren.Open.Server.DAL.DALInterfaces.CRUD.IWeekHistoryCRUD WeekHistoryCRUD
        {
            get { return m_WeekHistoryCRUD; }
        }

        public Braroren.Open.Server.DAL.DALInterfaces.CRUD.IStepCRUD StepCRUD
        {
            get { return m_StepCRUD; }
        }

        public Braroren.Open.Server.DAL.DALInterfaces.CRUD.IStepActionCRUD StepActionCRUD
        {
            get { return m_StepActionCRUD; }
        }

        public Braroren.Open.Server.DAL.DALInterfaces.CRUD.IHouseStatusProgramCRUD HouseStatusProgramCRUD
        {
            get { return m_HouseStatusProgramCRUD; }
        }

        public Braroren.Open.Server.DAL.DALInterfaces.CRUD.IWeekModelProgramCRUD WeekModelProgramCRUD
        {
            get { return m_WeekModelProgramCRUD; }
        }

        /// <summary>
        /// Builds all ten helpers against whatever SqlCeConnectionInstance returns at the moment of
        /// the call, so the connection has to be ready first. Calling it again replaces every
        /// helper with a new instance, dropping the old ones along with any state they hold.
        /// </summary>
        private void InitCRUD()
        {
            m_TimeProgramCRUD = new DalSqlCETimeProgramCRUD(this.SqlCeConnectionInstance, CACHE_CRUD_ENABLED);
            m_TimeProgramRDeviceCRUD = new DalSqlCETimeProgramRDeviceCRUD(this.SqlCeConnectionInstance, CACHE_CRUD_ENABLED);
            m_ProgramCalendarCRUD = new DalSqlCEProgramCalendarCRUD(this.SqlCeConnectionInstance, CACHE_CRUD_ENABLED);
            m_ProgramExceptionCRUD = new DalSqlCEProgramExceptionCRUD(this.SqlCeConnectionInstance, CACHE_CRUD_ENABLED);
            m_WeekModelCRUD = new DalSqlCEWeekModelCRUD(this.SqlCeConnectionInstance, CACHE_CRUD_ENABLED);
            m_WeekHistoryCRUD = new DalSqlCEWeekHistoryCRUD(this.SqlCeConnectionInstance, CACHE_CRUD_ENABLED);
            m_StepCRUD = new DalSqlCEStepCRUD(this.SqlCeConnectionInstance, CACHE_CRUD_ENABLED);
            m_StepActionCRUD = new DalSqlCEStepActionCRUD(this.SqlCeConnectionInstance, CACHE_CRUD_ENABLED);
            m_HouseStatusProgramCRUD = new DalSqlCEHouseStatusProgramCRUD(this.SqlCeConnectionInstance, CACHE_CRUD_ENABLED);
            m_WeekModelProgramCRUD = new DalSqlCEWeekModelProgramCRUD(this.SqlCeConnectionInstance, CACHE_CRUD_ENABLED);
        }

        #endregion

        #region ETSInstallation

        /// <summary>
        /// Reads the ETSINSTALLATION table under the instance lock and turns a row into an
        /// ETSInstallationBO, returning null when there is none.
        /// </summary>
        public ETSInstallationBO GetETSInstallation()
        {
            // Stays null when the query returns no rows, which is how callers see that no
            // installation is stored.
            ETSInstallationBO etsInstallation = null;
            string commandString = "SELECT ID, NAME, FILETYPE, ETSDATABASE FROM ETSINSTALLATION";

            if (commandString == null)
                throw new DALExceptionInvalidParameter("GetETSInstallation command NULL");

            // Serializes this read with the other ETS methods that lock the same instance, since
            // they all run their commands on SqlCeConnectionInstance.
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(commandString, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader reader = cmd.ExecuteReader())
                        {
                            // Each row overwrites etsInstallation, so with several rows only the
                            // last one read is returned; for example rows A then B yield B.
                            while (reader.Read())
                            {
                                // handle null database object
                                try
                                {
                                    // When ETSDATABASE holds DBNull, this cast throws
                                    // InvalidCastException, which is swallowed here so the row is
                                    // still turned into an object below.
                                    byte[] tempBytes = (byte[])reader["ETSDATABASE"];
                                }
                                catch (InvalidCastException) { }

                                // Guid.Empty, null, 0 and null are the defaults handed to
                                // GetColumnValue for ID, NAME, FILETYPE and ETSDATABASE
                                // respectively.
                                etsInstallation = new ETSInstallationBO(
                                        GetColumnValue<Guid>(reader, "ID", Guid.Empty)
                                        , GetColumnValue<String>(reader, "NAME", null)
                                        , GetColumnValue<int>(reader, "FILETYPE", 0)
                                        , GetColumnValue<byte[]>(reader, "ETSDATABASE", null)
                                    );
                            }
                        }
                    }
                    catch (InvalidOperationException e)
                    { ExceptionManager(e, "GetETSInstallation error"); }
                    catch (SqlCeException e)
                    { ExceptionManager(e, "GetETSInstallation error"); }
                }
            }
            // If ExceptionManager returns instead of throwing, this hands back whatever was built
            // before the failure, possibly null.
            return etsInstallation;
        }

        /// <summary>
        /// Inserts one row with a newly generated Guid and returns an object built from the
        /// arguments and that Guid, without reading the row back.
        /// </summary>
        public ETSInstallationBO AddETSInstallation(string name, int fileType, byte[] etsDatabase)
        {
            // Rejects a null or empty name and a null or zero-length database blob; fileType is
            // not checked, so any int, including 0 or a negative value, is stored.
            if (name == null || name == string.Empty || etsDatabase == null || etsDatabase.Length == 0)
            {
                throw new DALExceptionInvalidParameter("AddETSInstallation Invalid parameters");
            }
            string commandString = "INSERT INTO ETSINSTALLATION (ID, NAME, FILETYPE, ETSDATABASE ) " +
                "VALUES (@id, @name,@fileType,@etsDatabase)";

            // The key is generated here, not by the database, which is why the returned object can
            // carry it without a follow-up query.
            Guid id = Guid.NewGuid();

            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(commandString, SqlCeConnectionInstance))
                {
                    // Declared types map the Guid to uniqueidentifier, the name to nvarchar, the
                    // file type to int and the byte array to image.
                    cmd.Parameters.Add("@id", System.Data.SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@name", System.Data.SqlDbType.NVarChar);
                    cmd.Parameters.Add("@filetype", System.Data.SqlDbType.Int);
                    cmd.Parameters.Add("@etsDatabase", System.Data.SqlDbType.Image);

                    // Prepare runs once the parameter types are declared but before any values are
                    // set; the values are then assigned to the same parameter objects.
                    cmd.Prepare();
                    cmd.Parameters["@id"].Value = id;
                    cmd.Parameters["@name"].Value = name;
                    cmd.Parameters["@filetype"].Value = fileType;
                    cmd.Parameters["@etsDatabase"].Value = etsDatabase;

                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        // Any exception, not only SqlCeException, is routed to ExceptionManager,
                        // with the SQL text appended to the message for context.
                        ExceptionManager(e, "AddETSInstallation " + commandString);
                    }
                }
            }
            // Built from the inputs, so it reflects what was sent rather than what the table
            // holds; the caller's etsDatabase array reference is handed to the constructor.
            return new ETSInstallationBO(id, name, fileType, etsDatabase);
        }

        /// <summary>
        /// Overwrites the name, file type and blob of the row whose ID matches; the ID itself is
        /// never changed.
        /// </summary>
        public void SetETSInstallation(ETSInstallationBO etsInstallation)
        {
            // A null argument fails here with NullReferenceException rather than
            // DALExceptionInvalidParameter, because ID is read before any null check. The
            // remaining checks mirror AddETSInstallation, and Guid.Empty is also refused as the
            // ID.
            if (etsInstallation.ID == Guid.Empty || etsInstallation.Name == null || etsInstallation.Name == string.Empty ||
                etsInstallation.ETSDatabase == null || etsInstallation.ETSDatabase.Length==0)
            {
                throw new DALExceptionInvalidParameter("SetETSInstallation Invalid parameters");
            }
            // If no row has that ID, the UPDATE affects nothing. The affected-row count from
            // ExecuteNonQuery is discarded, so that case raises no error here, unlike
            // RemoveETSInstallation.
            string commandString = "UPDATE ETSINSTALLATION SET NAME = @name, FILETYPE = @filetype, ETSDATABASE = @etsDatabase " +
                "WHERE ID = @id ";

            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(commandString, this.SqlCeConnectionInstance))
                {
                    cmd.Parameters.Add("@id", System.Data.SqlDbType.UniqueIdentifier);
                    cmd.Parameters.Add("@name", System.Data.SqlDbType.NVarChar);
                    cmd.Parameters.Add("@filetype", System.Data.SqlDbType.Int);
                    cmd.Parameters.Add("@etsDatabase", System.Data.SqlDbType.Image);

                    cmd.Prepare();
                    cmd.Parameters["@id"].Value = etsInstallation.ID;
                    cmd.Parameters["@name"].Value = etsInstallation.Name;
                    cmd.Parameters["@filetype"].Value = etsInstallation.FileType;
                    cmd.Parameters["@etsDatabase"].Value = etsInstallation.ETSDatabase;
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        ExceptionManager(e, "SetETSInstallation " + commandString);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every row of ETSINSTALLATION rather than a single installation, and treats
        /// deleting nothing as a failure.
        /// </summary>
        public void RemoveETSInstallation()
        {
            string commandString = "DELETE FROM ETSINSTALLATION";
            lock (this)// To prevent thread remove access
            {
                int res = this.NonQueryRequest(commandString);
                // NonQueryRequest's result is taken as the deleted-row count. With one stored row
                // it gives 1 and the call passes; on an empty table it gives 0, so the method logs
                // and throws DALExceptionRequestFailed.
                if (res < 1)
                {// no lines have been deleted
                    logger.Error("SQLCeDAL RemoveETSInstallation error res<1, Command : " + commandString);
                    throw new DALExceptionRequestFailed("SQLCeDAL RemoveETSInstallation FAILED");
                }
            }
        }

        #endregion

        private int m_MaxCameraArchiveSize;

        private const int NBDATABASE = 10;
        private const int CONNECTIONTIMEOUT = 30000;
        private const string DBSAVEPATH = "Backup";
        private const string FILEBASENAME = "DataBase";
        /// <summary>
        /// .sdf is the file extension used by SQL Server Compact database files.
        /// </summary>
        private const string FILEEXTENSION = ".sdf";
        private const string FILEDATABASESCRIPTSNAME = "DatabaseScripts";
        private const string FILEDATABASECREATIONSCRIPTSNAME = "DatabaseCreationScripts";
        private string m_DatabaseDirectory;
        private string m_DatabaseName;
        private string m_DatabaseUpdateName;
        private string m_DatabaseBackupDirectory;

        private string m_ConnectionString;
        private SqlCeConnection m_SqlConnectionInstance;

        /// <summary>
        /// Timer here resolves to System.Threading.Timer, the only Timer among the imported
        /// namespaces.
        /// </summary>
        private Timer m_LastModificationChangeTimer;
        private bool LastModificationChanged;

        #endregion

        #region Methods

        #region Aux- var- functs for Resource space

        /// <summary>
        /// Being const, these limits are inlined at compile time into every use within this
        /// assembly, so changing one means rebuilding the callers that reference it.
        /// </summary>
        private const int m_MaxLevel = 4;
        private const int m_MaxGroups = 101;
        private const int m_MaxDevices = 500;
        private const int m_MaxProfiles = 30;
        private const int m_MaxShortcuts = 200;
        private const int m_MaxCustomResourceSpace = 10000;
        private const int PASSWORD_MAX_SIZE = 4;
        private const int SHORT_FIELD_SIZE = 50;
        private const int NORMAL_FIELD_SIZE = 100;
        private const int LONG_FIELD_SIZE = 200;
        private const int SPECIAL_FIELD_SIZE = 500;
        private const int JOURNALSIZE = 500;

        /// <summary>
        /// Returns the sum of the Hash column over all rows of Resources, not a byte size computed
        /// from content.
        /// </summary>
        public int GetResourcesSize()
        {
            // SUM over zero rows yields SQL NULL rather than 0, so 0 is passed as GetSingleValue's
            // fallback; for example, rows with Hash 10 and 32 give 42.
            string commandString = "SELECT SUM(Hash) FROM Resources";
            return this.GetSingleValue<int>(commandString, 0);
        }

        public int GetResourcesCount()
        {
            // COUNT(*) is never NULL; it is 0 on an empty table, which matches the fallback passed
            // alongside it.
            string commandString = "SELECT COUNT(*) FROM Resources";
            return this.GetSingleValue<int>(commandString, 0);
        }

        #endregion

        #region Event backing delegates

        // The add/remove accessors of these events store their handlers here; the methods raise them.
        private DataSourceChangedEventHandler<ResourceBO> OnResourceChanged;
        /// <summary>
        /// Each delegate field is null until a handler is added, and invoking a null delegate
        /// throws NullReferenceException, so raising code must check the field or copy it first.
        /// </summary>
        private DataSourceChangedEventHandler<NotifierBO> OnNotifierChanged;
        private DataSourceChangedEventHandler<ServerBOV4> OnServerChanged;
        private DataSourceChangedEventHandler<ControllerBO> OnControllerChanged;
        private DataSourceChangedEventHandler<SequenceBO> OnSequenceChanged;
        private DataSourceChangedEventHandler<SequenceDataBO> OnSequenceDataChanged;
        private DataSourceChangedEventHandler<ScheduledTriggerBO> OnScheduledTriggerChanged;
        private DataSourceChangedEventHandler<SequenceTriggeredActionBO> OnCyclicActionChanged;
        private DataSourceChangedEventHandler<SequenceTriggeredActionBO> OnScheduledActionChanged;
        private DataSourceChangedEventHandler<TriggerExceptionBO> OnTriggerExceptionChanged;
        private DataSourceChangedEventHandler<FavoriteBO> OnFavoriteChanged;
        private DataSourceChangedEventHandler<ProfileBOV9> OnProfileChanged;
        private DataSourceChangedEventHandler<ProfileExtensionBO> OnProfileExtensionChanged;
        private DataSourceChangedEventHandler<GroupShortcutBO> OnGroupShortcutChanged;
        private DataSourceChangedEventHandler<GroupBO> OnGroupChanged;
        private DataSourceChangedEventHandler<GroupContentBO> OnGroupContentChanged;
        /// <summary>
        /// These four fields do not use DataSourceChangedEventHandler. They are an
        /// OnAllCameraArchiveClearedEventHandler and Action types taking a string, an int with a
        /// byte array, or an int with a DateTime, so raising them needs those arguments instead of
        /// a business object.
        /// </summary>
        private OnAllCameraArchiveClearedEventHandler OnAllCameraArchiveCleared;
        private Action<string> OnAllCameraArchiveClearedByUrn;
        private DataSourceChangedEventHandler<CameraBO> OnCameraChanged;
        private DataSourceChangedEventHandler<CameraPresetBO> OnCameraPresetChanged;
        private DataSourceChangedEventHandler<CameraArchiveBOV4> OnCameraArchiveChanged;
        private DataSourceChangedEventHandler<SubscriptionBOV2> OnSubscriptionChanged;
        private Action<int, byte[]> OnSubscriptionTariffChangesHistoryChanged;
        private DataSourceChangedEventHandler<MeasureHistoryBO> OnMeasureHistoryChanged;
        private Action<int, DateTime> OnMeasureHistoryRemoved;

        #endregion

        #region BRIEPtransaction

        /// <summary>
        /// Held as a field, so it can outlive a single method call, unlike the command objects
        /// above, which their using blocks dispose at the end of each method.
        /// </summary>
        SqlCeTransaction m_BRIEPtransaction;

        #endregion

        #region GetDevice

        /// <summary>
        /// Reads devices with no join, giving exactly one row per device, with Description as the
        /// tenth column.
        /// </summary>
        private const string GetAllDevicesSQLQuery = "SELECT Device.ID, Device.Name, Device.Icon, Device.Urn, Device.MetadataConfiguration, Device.DeviceType, Device.BaseType, Device.FieldBus, Device.publicationscope, Device.Description " +
                                                        "FROM  Device";
        /// <summary>
        /// The LEFT OUTER JOIN keeps devices that belong to no group, with GroupID NULL, and
        /// repeats a device once per group it belongs to; a device in two groups yields two rows.
        /// GroupID sits before Description, so the column order differs from the query above.
        /// </summary>
        private const string GetDevicesSQLQuery = "SELECT Device.ID, Device.Name, Device.Icon, Device.Urn, Device.MetadataConfiguration, Device.DeviceType, Device.BaseType, Device.FieldBus, Device.publicationscope, GroupDevice.GroupID, Device.Description "+
                                                        "FROM Device LEFT OUTER JOIN GroupDevice "+
                                                        "ON GroupDevice.DeviceID = Device.ID";

        #endregion

        #region devicesproperties

        private const string SUBSCRIPTION_ID = "SubscriptionId"; 

        #endregion

        #region Tariffs

        private const string TARIFF_ID = "tariffId";
        private const string TARIFF_ACTION = "TariffAction";

        #endregion

        #region ColumnNames

        /// <summary>
        /// Reads straight from DeviceProperty with no join or filter, so every stored property is
        /// returned.
        /// </summary>
        private const string GetDevicePropertiesSQLQuery = @"SELECT deviceproperty.id,
                                                                    deviceproperty.name,
                                                                    deviceproperty.energytype,
                                                                    deviceproperty.deviceurn,
                                                                    deviceproperty.subscriptionid,
                                                                    deviceproperty.isschedulationenabled,
                                                                    deviceproperty.currentschedulationyear,
                                                                    deviceproperty.measurecreationdate,  
                                                                    deviceproperty.measuretype,
                                                                    deviceproperty.measureperiodicity,
                                                                    deviceproperty.measuremaxsize,
                                                                    deviceproperty.measureenabled,
                                                                    deviceproperty.measuregarbageperiodicity,
                                                                    deviceproperty.measurelastgarbage,
                                                                    deviceproperty.measuregarbageperiodicity,
                                                                    deviceproperty.measurepolicy,
                                                                    deviceproperty.usageid,
                                                                    deviceproperty.energygatheringid
                                                            FROM DeviceProperty";

        /// <summary>
        /// Adds schedulationdefinition and measurereferencemodes after the second
        /// measuregarbageperiodicity. From there on, column positions differ from the plain query,
        /// so code reading by ordinal must use the layout that matches the query it ran.
        /// </summary>
        private const string GetDevicePropertiesWithSchedulationSQLQuery = @"SELECT deviceproperty.id,
                                                                                    deviceproperty.name,
                                                                                    deviceproperty.energytype,
                                                                                    deviceproperty.deviceurn,
                                                                                    deviceproperty.subscriptionid,
                                                                                    deviceproperty.isschedulationenabled,
                                                                                    deviceproperty.currentschedulationyear,
                                                                                    deviceproperty.measurecreationdate,  
                                                                                    deviceproperty.measuretype,
                                                                                    deviceproperty.measureperiodicity,
                                                                                    deviceproperty.measuremaxsize,
                                                                                    deviceproperty.measureenabled,
                                                                                    deviceproperty.measuregarbageperiodicity,
                                                                                    deviceproperty.measurelastgarbage,
                                                                                    deviceproperty.measuregarbageperiodicity,
                                                                                    deviceproperty.schedulationdefinition,
                                                                                    deviceproperty.measurereferencemodes,
                                                                                    deviceproperty.measurepolicy,
                                                                                    deviceproperty.usageid,
                                                                                    deviceproperty.energygatheringid
                                                                            FROM DeviceProperty";
        /// <summary>
        /// Returns every subscription with ten columns and no filter.
        /// </summary>
        private const string GetSubscriptionsSQLQuery = @"SELECT subscription.id,
                                                                    subscription.name,
                                                                    subscription.description,
                                                                    subscription.currenttariffid,
                                                                    subscription.devicetariffurn,
                                                                    subscription.energytype,
                                                                    subscription.size,
                                                                    subscription.templateid, 
                                                                    subscription.isProduction,
                                                                    subscription.isDefault
                                                            FROM subscription";

        /// <summary>
        /// Inserts tariffchanges after size, which shifts templateid, isProduction and isDefault
        /// one position later than in the plain subscription query.
        /// </summary>
        private const string GetSubscriptionsWithTariffHistorySQLQuery = @"SELECT subscription.id,
                                                                                    subscription.name,
                                                                                    subscription.description,
                                                                                    subscription.currenttariffid,
                                                                                    subscription.devicetariffurn,
                                                                                    subscription.energytype,
                                                                                    subscription.size,
                                                                                    subscription.tariffchanges,
                                                                                    subscription.templateid,
                                                                                    subscription.isProduction,
                                                                                    subscription.isDefault
                                                            FROM subscription";

        /// <summary>
        /// Returns every tariff without its history column.
        /// </summary>
        private const string GetTariffsSQLQuery = @"SELECT tariff.id,
                                                           tariff.name,
                                                           tariff.cost,
                                                           tariff.devicetariffid,
                                                           tariff.subscriptionid,
                                                           tariff.size,
                                                           tariff.used
                                                     FROM tariff";

        /// <summary>
        /// Places history before used, so used moves from the seventh to the eighth position
        /// compared with the plain tariff query.
        /// </summary>
        private const string GetTariffsWithHistorySQLQuery = @"SELECT tariff.id,
                                                                       tariff.name,
                                                                       tariff.cost,
                                                                       tariff.devicetariffid,
                                                                       tariff.subscriptionid,
                                                                       tariff.size,
                                                                       tariff.history,
                                                                       tariff.used
                                                            FROM tariff";

        /// <summary>
        /// Returns every energy gathering with its id, name and energy type.
        /// </summary>
        private const string GetEnergyGatheringsSQLQuery = @"SELECT energygathering.id,
                                                                    energygathering.name,
                                                                    energygathering.energytype
                                                            FROM energygathering";

        /// <summary>
        /// Returns every measure history row without the history column.
        /// </summary>
        private const string GetMeasureHistorySQLQuery = @"SELECT measurehistory.id,
                                                                  measurehistory.month,
                                                                  measurehistory.devicepropertyid,
                                                                  measurehistory.size 
                                                           FROM measurehistory";

        /// <summary>
        /// Appends history as the last column, so the first four positions match the plain measure
        /// history query and only the extra column differs.
        /// </summary>
        private const string GetMeasureHistoryWithHistorySQLQuery = @"SELECT measurehistory.id,
                                                                             measurehistory.month,
                                                                             measurehistory.devicepropertyid,
                                                                             measurehistory.size,
                                                                             measurehistory.history
                                                                      FROM measurehistory";
        #endregion

        #endregion
    }
}
