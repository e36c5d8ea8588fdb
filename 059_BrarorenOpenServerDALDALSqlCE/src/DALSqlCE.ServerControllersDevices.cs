/*
 * Reads and writes server settings, controller configurations and device records in a SQL Server
 * Compact database. Every query goes through the one shared SqlCeConnectionInstance, and each one
 * runs inside lock (this), directly or through NonQueryRequestWithLock, so callers on different
 * threads take turns. Controller and device rows carry their configuration as XML text, which is
 * parsed into XmlDocument objects as the rows are read. Writers raise the ServerChanged,
 * ControllerChanged or DeviceChanged events only after the write has been accepted, so subscribers
 * see data that is already stored. The device list builders turn device rows and group links into
 * DeviceBO objects, each with a list of parent group IDs.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Xml;
using System;
using System.Data;
using System.Text;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Common.Enumerations;
using log4net;
using System.Linq;
using Braroren.Framework.System;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive, IDALContactInfo, IDALServer, IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy, IDALNotifier, IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension, IDALResource, IDALPortal, IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder, IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {

        /**
 * SetExDServer
 * @brief method implementation
 * @param exdServ
 */
        public void SetExDServer(ServerBOV4 exdServ)
        {
            // A null server is rejected before any SQL runs, so no partial update can happen.
            if (exdServ == null)
            {
                throw new DALExceptionInvalidParameter("SetExDServer Invalid parameters");
            }
            // The UPDATE has no WHERE clause, so it writes the same values into every row of
            // ExDomusServer. The table is used as a single settings row.
            string cmd = "UPDATE ExDomusServer SET Name = @Name"
                + ", Longitude = @Longitude"
                + ", Latitude = @Latitude"
                + ", CityName = @CityName"
                + ", LastStartTime = @LastStartTime"
                + ", automaticpublication = @automaticpublication"
                + ", remoteaccess = @remoteaccess"
                + ", currencysymbol = @currencysymbol"
                + ", maxmeasure = @maxmeasure"
                + ", securityglobalcode = @securityglobalcode"
                + ", GasCoefficient = @gasCoefficient "
                + "";

            // Booleans are sent as 1 or 0 to fit the Bit columns. The other values go straight
            // into typed parameters, so the field order here must match the placeholders in cmd.
            int res = NonQueryRequestWithLock(cmd, new SqlCeParameter("@Name", SqlDbType.NVarChar) { Value = exdServ.Name },
                                                        new SqlCeParameter("@Longitude", SqlDbType.Float) { Value = exdServ.Longitude },
                                                        new SqlCeParameter("@Latitude", SqlDbType.Float) { Value = exdServ.Latitude },
                                                        new SqlCeParameter("@CityName", SqlDbType.NVarChar) { Value = exdServ.CityName },
                                                        new SqlCeParameter("@LastStartTime", SqlDbType.DateTime) { Value = exdServ.LastStartTime },
                                                        new SqlCeParameter("@automaticpublication", SqlDbType.Bit) { Value = (exdServ.IsPublicationAutomatic ? 1 : 0) },
                                                        new SqlCeParameter("@remoteaccess", SqlDbType.Bit) { Value = (exdServ.IsRemoteAccessActivated ? 1 : 0) },
                                                        new SqlCeParameter("@currencysymbol", SqlDbType.NVarChar) { Value = exdServ.CurrencySymbol },
                                                        new SqlCeParameter("@maxmeasure", SqlDbType.Int) { Value = exdServ.MaxMeasures },
                                                        new SqlCeParameter("@securityglobalcode", SqlDbType.NVarChar) { Value = exdServ.SecurityGlobalCode },
                                                        new SqlCeParameter("@gasCoefficient", SqlDbType.Float) { Value = exdServ.GasCoefficient });


            // The result is checked as an affected-row count. Only zero rows fails, which is what
            // happens when the settings row does not exist. More than one row is accepted.
            if (res < 1)
            {
                throw new DALExceptionRequestFailed("SetExDServer error res < 1");
            }

            // The event fires only after the row count check has passed. Listeners get the same
            // object that was passed in.
            if (this.OnServerChanged != null)
            {
                OnServerChanged(ChangeActionEvent.Update, exdServ);
            }
        }

        /**
         * SetExDServerMaxCamera
         * @brief method implementation
         * @param cameraSize
         */
        public void SetExDServerMaxCamera(int cameraSize)
        {
            // Zero is accepted here. Only negative sizes are refused.
            if (cameraSize < 0)
            {
                throw new DALExceptionInvalidParameter("SetExDServerMaxCamera Invalid parameters");
            }
            string cmd = "UPDATE ExDomusServer SET CameraArchiveSize = @CameraArchiveSize";
            // There is no WHERE clause, so the archive size is written into every server row. The
            // check that follows then demands that exactly one row exists.
            int res = NonQueryRequestWithLock(cmd, new SqlCeParameter("@CameraArchiveSize", SqlDbType.Int) { Value = cameraSize });
            // A table with zero rows fails this check, and so does one with two or more rows. That
            // is stricter than the `< 1` test in SetExDServer.
            if (res != 1)
            {
                throw new DALExceptionRequestFailed("SetExDServerMaxCamera error res != 1");
            }
        }


        /// <summary>
        /// Stores only the maxmeasure column, which SetExDServer also writes as part of its full
        /// update. It does not raise ServerChanged.
        /// </summary>
        public void SetExDServerMaxMeasure(int maxMeasure)
        {
            // Negative limits are refused and zero is allowed, the same rule as
            // SetExDServerMaxCamera.
            if (maxMeasure < 0)
            {
                throw new DALExceptionInvalidParameter("SetExDServerMaxMeasure Invalid parameters maxMeasure < 0");
            }
            string cmd = "UPDATE ExDomusServer SET maxmeasure = @maxmeasure";
            int res = NonQueryRequestWithLock(cmd, new SqlCeParameter("@maxmeasure", SqlDbType.Int) { Value = maxMeasure });
            if (res != 1)
            {
                throw new DALExceptionRequestFailed("SetExDServerMaxMeasure error res != 1");
            }
        }

        /// <summary>
        /// Set Password of Server
        /// </summary>
        /// <param name="password">new server password</param>
        /// <param name="clientRestrited"> To restrict or not client </param>
        public void SetExDServerClientPassword(string password, bool clientRestrited, bool clientSettingsRestricted)
        {
            // Only the password is checked for null. The two flags are value types and always have
            // a value.
            if( password == null)
            {
                throw new DALExceptionInvalidParameter("SetExDServerClientPassword Invalid parameters");
            }
  
            // All three columns are written in one statement, so the password and both restriction
            // flags change together.
            string cmd = "UPDATE ExDomusServer SET ClientPassword = @ClientPassword, ClientRestricted = @ClientRestricted, ClientSettingsRestricted = @ClientSettingsRestricted";

            // Each flag becomes 1 or 0 for its Bit column. Passing true and false, for example,
            // stores ClientRestricted = 1 and ClientSettingsRestricted = 0.
            int res = NonQueryRequestWithLock(cmd, new SqlCeParameter("@ClientPassword", SqlDbType.NVarChar) { Value = password },
                                                   new SqlCeParameter("@ClientRestricted", SqlDbType.Bit) { Value = (clientRestrited? 1: 0) },
                                                   new SqlCeParameter("@ClientSettingsRestricted", SqlDbType.Bit) { Value = (clientSettingsRestricted ? 1 : 0) });
            // The update must touch exactly one row, the same rule as the other single-column
            // setters.
            if (res != 1)
            {
                throw new DALExceptionRequestFailed("SetExDServerMaxCamera SetExDServerClientPassword res != 1");
            }
        }

        /// <summary>
        /// The custom add and remove accessors keep subscribers in the OnServerChanged delegate,
        /// which SetExDServer calls after a successful update.
        /// </summary>
        public event DataSourceChangedEventHandler<ServerBOV4> ServerChanged
        {
            // Delegate.Combine returns a new delegate and leaves the stored one unchanged. A null
            // current value just yields the new handler.
            add { OnServerChanged = (DataSourceChangedEventHandler<ServerBOV4>)Delegate.Combine(OnServerChanged, value); }
            remove { OnServerChanged = (DataSourceChangedEventHandler<ServerBOV4>)Delegate.Remove(OnServerChanged, value); }
        }

        /// <summary>
        /// Get all configuration devices
        /// </summary>
        /// <returns></returns>
        public List<ControllerBO> GetControllers()
        {
            // The list is created before the query runs. If nothing is read, the caller still gets
            // an empty list rather than null.
            List<ControllerBO> listController = new List<ControllerBO>();

            string cmd = "SELECT ID, Name, MetadataConfiguration FROM Controller";

            // The lock keeps other methods on this instance from using the shared connection while
            // the reader is open.
            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(cmd, SqlCeConnectionInstance))
                {
                    try
                    {

                        using (SqlCeDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // A fresh XmlDocument is made for each row, so a parse failure on
                                // one controller leaves that controller with an empty document. It
                                // cannot carry over XML from an earlier row.
                                XmlDocument metaData = new XmlDocument();
                                try
                                {
                                    // Column 2 is MetadataConfiguration. If that text is not valid
                                    // XML, the error is only logged.
                                    metaData.LoadXml(reader.GetString(2));
                                }
                                catch (Exception e)
                                {
                                    logger.Error("SqlCeDAL GetController", e);
                                }

                                // The controller is added even when its XML failed to load. Device
                                // reading works differently and skips such rows.
                                listController.Add(
                                        new ControllerBO(
                                            reader.GetInt32(0),
                                            reader.GetString(1),
                                            metaData
                                        )
                                );
                            }
                        }
                    }
                    catch (Exception e) { ExceptionManager(e, "GetController " + cmd); }
                }
            }
            return listController;
        }

        /// <summary>
        /// Get one device from name
        /// </summary>
        /// <param name="name">Device name</param>
        /// <returns></returns>
        public ControllerBO GetController(string name)
        {
            // The method returns null when no row matches the name.
            ControllerBO controller = null;

            string cmd = "SELECT ID, Name, MetadataConfiguration FROM Controller WHERE Name = @Name";

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(cmd, SqlCeConnectionInstance))
                {
                    // The parameter is declared and the command prepared before any value is set.
                    // The value is then filled in on the prepared command.
                    command.Parameters.Add("@Name", SqlDbType.NVarChar);
                    command.Prepare();
                    // A null name is sent as DBNull. Comparing with NULL through `=` matches no
                    // row in SQL, so a null name returns null.
                    command.Parameters["@Name"].Value = ((name == null) ? DBNull.Value : name);

                    try
                    {

                        using (SqlCeDataReader reader = command.ExecuteReader())
                        {
                            // Only the first matching row is read. If several controllers share a
                            // name, which one is returned depends on the order the database yields
                            // them.
                            if (reader.Read())
                            {
                                XmlDocument metaData = new XmlDocument();
                                try
                                {
                                    // A parse failure is logged and the controller is still
                                    // returned with an empty XmlDocument.
                                    metaData.LoadXml(reader.GetString(2));
                                }
                                catch (Exception e)
                                {
                                    logger.Error("SqlCeDAL GetController", e);
                                }

                                controller = new ControllerBO(
                                            reader.GetInt32(0),
                                            reader.GetString(1),
                                            metaData
                                        );
                            }
                        }
                    }
                    catch (Exception e) { ExceptionManager(e, "GetController " + cmd); }
                }
            }

            return controller;
        }

        /// <summary>
        /// Set Device MetaData Configuration
        /// </summary>
        /// <param name="controller">device with its ID, name and XML configuration</param>
        public void SetController(ControllerBO controller)
        {
            // The ID must be 1 or more and the name and configuration must be present. Only the
            // configuration and ID are actually written.
            if (controller == null || controller.ID < 1 || controller.Name == null || controller.Configuration == null)
            {
                throw new DALExceptionInvalidParameter("SetController Invalid parameters");
            }
            // Only the XML text is updated, keyed by ID, so a changed Name on the object is not
            // stored.
            string cmd = "UPDATE Controller SET MetadataConfiguration = @MetadataConfiguration WHERE ID = @id";

            // The configuration is stored through InnerXml as NText. The affected-row count is not
            // checked here, so ControllerChanged is raised even when no row has that ID.
            NonQueryRequestWithLock(cmd, new SqlCeParameter("@MetadataConfiguration", SqlDbType.NText) { Value = controller.Configuration.InnerXml },
                                         new SqlCeParameter("@id", SqlDbType.Int) { Value = controller.ID }
                            );



            // Subscribers receive the caller's controller object, including its Name, even though
            // the Name was not written.
            if (this.OnControllerChanged != null)
            {
                OnControllerChanged(ChangeActionEvent.Update, controller);
            }

        }

        /// <summary>
        /// This accessor pair works like ServerChanged and keeps its handlers in
        /// OnControllerChanged, which SetController calls.
        /// </summary>
        public event DataSourceChangedEventHandler<ControllerBO> ControllerChanged
        {
            add { OnControllerChanged = (DataSourceChangedEventHandler<ControllerBO>)Delegate.Combine(OnControllerChanged, value); }
            remove { OnControllerChanged = (DataSourceChangedEventHandler<ControllerBO>)Delegate.Remove(OnControllerChanged, value); }
        }

        /// <summary>
        /// Create a BO list from class attributes
        /// </summary>
        /// <param name="command">Sql command</param>
        /// <param name="getXmlDocument">Must return the Xml Doc</param>
        /// <param name="sqlParameters">Command Parameters</param>
        /// <returns>list bo</returns>
        private List<DeviceBO> CreateDeviceBOList(string command, bool getXmlDocument, params SqlCeParameter[] sqlParameters)
        {

            // The SQL text is required. The parameters may be empty.
            if (command == null)
            {
                throw new DALExceptionInvalidParameter("CreateDeviceBOList command NULL");
            }


            // The list is filled as rows arrive and returned even if it is empty.
            List<DeviceBO> listDevice = new List<DeviceBO>();

            lock (this)
            {

                using (SqlCeCommand cmdGetDevice = new SqlCeCommand(command, SqlCeConnectionInstance))
                {

                    // The parameters come from a params array, so this is null only when a caller
                    // passes null explicitly.
                    if (sqlParameters != null)
                    {
                        // After AddRange, any parameter whose Value is still null is switched to
                        // DBNull.Value, so a missing value is sent as SQL NULL.
                        cmdGetDevice.Parameters.AddRange(sqlParameters);
                        foreach (SqlCeParameter param in cmdGetDevice.Parameters)
                        {
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }
                    }

                    try
                    {




                        // The command is expected to return one row per device and group pair,
                        // with columns named id and groupid plus the positional columns read
                        // below.
                        using (SqlCeDataReader reader = cmdGetDevice.ExecuteReader())
                        {

                            while (reader.Read())
                            {
                                // The id and groupid columns are read by name. The other fields
                                // are read by position further down.
                                int deviceID = (int)(reader["id"]);
                                // A value of -1 marks a device row with no group, such as one
                                // coming from an outer join that produced NULL.
                                int groupdeviceID = -1;
                                if (reader["groupid"] != System.DBNull.Value)
                                {
                                    groupdeviceID = (int)(reader["groupid"]);
                                }


                                // Rows are merged by device ID. For example, rows (id 5, group 2)
                                // and (id 5, group 7) produce one DeviceBO whose ListParentID is
                                // [2, 7]. Find scans the whole list, so the cost grows with the
                                // square of the row count.
                                DeviceBO dbo = listDevice.Find((DeviceBO d) => { return (d.ID == deviceID); });
                                if (dbo == null)
                                {
                                    // The document stays null when the caller did not ask for XML,
                                    // so callers that pass false must handle a null configuration.
                                    XmlDocument DeviceHTMLData = null;
                                    if (getXmlDocument)
                                    {
                                        DeviceHTMLData = new XmlDocument();
                                        try
                                        {
                                            // An empty or null configuration string leaves an
                                            // empty XmlDocument instead of raising a parse error.
                                            if (!string.IsNullOrEmpty(reader.GetString(4)))
                                            {
                                                DeviceHTMLData.LoadXml(reader.GetString(4));
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            if (logger.IsWarnEnabled)
                                            {
                                                logger.Warn("SQLCeDAL CreateDeviceBOList LoadXml failed", e);
                                            }

                                            // When the XML fails to load, the row is skipped and
                                            // no DeviceBO is added for it at this point.
                                            continue;
                                        }
                                    }
                                    List<int> listParentID = new List<int>();
                                    // A device with no group gets an empty parent list, never one
                                    // that contains -1.
                                    if (groupdeviceID != -1)
                                    {
                                        listParentID.Add(groupdeviceID);
                                    }

                                    // The column positions map to the DeviceBO constructor as
                                    // follows: 0 ID, 1 Name, 2 Icon, 3 Urn, 4 XML, 5 DeviceType, 6
                                    // BaseType, 7 FieldBus as an int cast to the enum, 8
                                    // publication scope and 10 description. Column 9 is not read.
                                    listDevice.Add(
                                            new DeviceBO(
                                                reader.GetInt32(0),
                                                reader.GetString(1),
                                                reader.GetString(2),
                                                reader.GetString(3),
                                                DeviceHTMLData,
                                                reader.GetString(5),
                                                reader.GetString(6),
                                                (FieldBusType)reader.GetInt32(7),
                                                listParentID,
                                                /* publicationScope */ reader.GetInt32(8),
                                                reader.GetString(10)
                                            )
                                    );
                                }
                                else
                                {
                                    {
                                        // A repeated row for a known device only adds its group.
                                        // The other columns in that row are ignored.
                                        if (groupdeviceID != -1)
                                        {
                                            dbo.ListParentID.Add(groupdeviceID);

                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (InvalidOperationException e)
                    {
                        // Only InvalidOperationException and SqlCeException go to
                        // ExceptionManager. Other exceptions leave the method unhandled.
                        ExceptionManager(e, "CreateDeviceBOList error");
                    }
                    catch (SqlCeException e)
                    {
                        ExceptionManager(e, "CreateDeviceBOList error");
                    }
                }
            }
            return listDevice;
        }

        /// <summary>
        /// Builds the same kind of list as CreateDeviceBOList, but in two passes. It first loads
        /// every group link, then reads one row per device, so the device query needs no join.
        /// </summary>
        private List<DeviceBO> CreateAllDevicesBOList(string command, bool getXmlDocument)
        {

            if (command == null)
            {
                throw new DALExceptionInvalidParameter("CreateDeviceBOList command NULL");
            }

            List<DeviceBO> listDevice = new List<DeviceBO>();

            lock (this)
            {

                // All group links are read, not just the ones for the devices that will be
                // returned.
                string commandGetGroup = "SELECT DeviceID, GroupID FROM groupdevice";

                // Maps each device ID to its group IDs. For example, groupdevice rows (3,1), (3,4)
                // and (8,1) give {3: [1, 4], 8: [1]}.
                Dictionary<int, List<int>> dicoDeivceGroup = new Dictionary<int, List<int>>();

                using (SqlCeCommand cmdGetGroup = new SqlCeCommand(commandGetGroup, SqlCeConnectionInstance))
                {
                    try
                    {

                        using (SqlCeDataReader reader = cmdGetGroup.ExecuteReader())
                        {

                            while (reader.Read())
                            {
                                int deviceID = (int)(reader["DeviceID"]);
                                List<int> ListParent = null;

                                // TryGetValue avoids a second lookup. An ID that is already known
                                // gets the group added to its existing list.
                                if (dicoDeivceGroup.TryGetValue(deviceID, out ListParent))
                                {
                                    ListParent.Add((int)(reader["GroupID"]));

                                }
                                else
                                {
                                    dicoDeivceGroup.Add((int)(reader["DeviceID"]), new List<int>() { (int)(reader["GroupID"]) });
                                }
                            }
                        }


                    }
                    catch (InvalidOperationException e)
                    {
                        ExceptionManager(e, "CreateAllDevicesBOList getgroup error");
                    }
                    catch (SqlCeException e)
                    {
                        ExceptionManager(e, "CreateAllDevicesBOList getgroup error");
                    }
                }



                // Both queries run under the same lock, so no other method on this instance can
                // change group links between the two reads.
                using (SqlCeCommand cmdGetDevice = new SqlCeCommand(command, SqlCeConnectionInstance))
                {
                    try
                    {

                        using (SqlCeDataReader reader = cmdGetDevice.ExecuteReader())
                        {

                            while (reader.Read())
                            {
                                // Unlike CreateDeviceBOList, each row is assumed to be a separate
                                // device, and no merging by ID takes place.
                                int deviceID = (int)(reader["id"]);
                                List<int> ListParent = null;
                                // The lookup result is ignored. A device with no links leaves
                                // ListParent null, and it is replaced by an empty list further
                                // down.
                                dicoDeivceGroup.TryGetValue(deviceID, out ListParent);
                                XmlDocument DeviceHTMLData = null;
                                if (getXmlDocument)
                                {
                                    DeviceHTMLData = new XmlDocument();
                                    try
                                    {
                                        // Index 4 is tested for empty text, while the parse reads
                                        // the column by name. Both point at the same column only
                                        // when MetadataConfiguration is the fifth column in the
                                        // result.
                                        if (!string.IsNullOrEmpty(reader.GetString(4)))
                                        {
                                            DeviceHTMLData.LoadXml((string)reader["MetadataConfiguration"]);
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        if (logger.IsWarnEnabled)
                                        {
                                            logger.Warn("SQLCeDAL CreateDeviceBOList LoadXml failed", e);
                                        }

                                        // A device whose XML will not load is left out of the
                                        // result entirely.
                                        continue;
                                    }
                                }

                                // Every field is read by column name and cast directly. A NULL in
                                // any of these columns makes the cast throw, and that exception is
                                // not one of the two types caught below.
                                listDevice.Add(
                                    new DeviceBO(
                                        (int)reader["ID"],
                                        (string)reader["Name"],
                                        (string)reader["Icon"],
                                        (string)reader["Urn"],
                                        DeviceHTMLData,
                                        (string)reader["DeviceType"],
                                        (string)reader["BaseType"],
                                        (FieldBusType)((int)reader["FieldBus"]),
                                         /*ListGroupID */ ListParent ?? new List<int>(),
                                        /* publicationScope */ (int)reader["publicationscope"],
                                        (string)reader["Description"]
                                    )
                                );
                            }
                        }
                    }
                    catch (InvalidOperationException e)
                    {
                        ExceptionManager(e, "CreateAllDevicesBOList error");
                    }
                    catch (SqlCeException e)
                    {
                        ExceptionManager(e, "CreateAllDevicesBOList error");
                    }
                }
            }
            return listDevice;
        }

        /// <summary>
        /// Returns the first device from CreateDeviceBOList, or null when nothing matched. Because
        /// rows are merged by ID first, this device already holds all of its parent groups.
        /// </summary>
        private DeviceBO CreateDeviceBO(string command, bool getXmlDocument, params SqlCeParameter[] sqlParameters)
        {

            var listDevice = CreateDeviceBOList(command, getXmlDocument, sqlParameters);
            // The null check is defensive, since CreateDeviceBOList returns a list in every path
            // shown.
            if ((listDevice == null) || (listDevice.Count == 0))
            {
                return null;
            }
            else
            {
                return listDevice[0];
            }
        }

        /// <summary>
        /// Get number of device in database
        /// </summary>
        /// <returns>number of device</returns>
        public int GetNumberOfDevices()
        {
            // The count stays 0 if the query fails and the exception is passed to
            // ExceptionManager.
            int count = 0;

            string cmd = "SELECT COUNT(*) FROM Device";

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(cmd, SqlCeConnectionInstance))
                {
                    try
                    {
                        // COUNT(*) comes back boxed and is unboxed straight to int.
                        count = (int)command.ExecuteScalar();
                    }
                    catch (Exception e) { ExceptionManager(e, "GetNumberOfDevices " + cmd); }
                }
            }
            return count;
        }

        /// <summary>
        /// Add one device and add to a group if group id > to 0
        /// </summary>
        /// <param name="name">device name</param>
        /// <param name="icon">device icon</param>
        /// <param name="urn">device urn</param>
        /// <param name="configuration">device configuration</param>
        /// <param name="deviceType">device type</param>
        /// <param name="listGroupID">list if parent ID</param>
        /// <param name="baseType">base type</param>
        /// <param name="fieldBus">fieldBus subsrtribe</param>
        /// <returns>DeviceBO added</returns>
        public DeviceBO AddDevice(string name, string icon, string urn, XmlDocument configuration, string deviceType, List<int> listGroupID, string baseType, FieldBusType fieldBus, string description, int publicationScope)
        {
            // The urn may be null or empty because one is generated below. The list of group IDs
            // and the field bus value are not checked.
            if (name == null || icon == null || configuration == null || deviceType == null || baseType == null || description == null)
            {
                throw new DALExceptionInvalidParameter("AddDevice Invalid parameters");
            }

            // Adding is refused once the table holds 500 devices. This count is taken before the
            // lock below.
            if (GetNumberOfDevices() >= 500)
            {
                throw new DALExceptionMaxElementReached("The number of devices is equal to max");
            }

            string cmd = @"INSERT INTO Device (Name, Icon, Urn, MetadataConfiguration, DeviceType, BaseType, FieldBus, 
                                    PublicationScope, description)
                               VALUES (@Name, @Icon, @Urn, @MetadataConfiguration, @DeviceType, @BaseType, @FieldBus, 
                                    @PublicationScope, @description)";

            DeviceBO dbo = null;

            // A missing urn becomes "urn:uuid:" followed by a new GUID, so every device gets a
            // urn.
            if( string.IsNullOrEmpty(urn) )
            {
                urn = GenerateUrn();
            }
            // The insert and the @@IDENTITY read run under one lock, so no other insert through
            // this instance can run between them and change the identity value.
            lock (this)
            {
                int res = 0;
                using (SqlCeCommand command = new SqlCeCommand(cmd, SqlCeConnectionInstance))
                {

                    command.Parameters.Add("@Name", SqlDbType.NVarChar);
                    command.Parameters.Add("@Icon", SqlDbType.NVarChar);
                    command.Parameters.Add("@Urn", SqlDbType.NVarChar);
                    command.Parameters.Add("@MetadataConfiguration", SqlDbType.NText);
                    command.Parameters.Add("@DeviceType", SqlDbType.NVarChar);
                    command.Parameters.Add("@BaseType", SqlDbType.NVarChar);
                    command.Parameters.Add("@FieldBus", SqlDbType.Int);
                    command.Parameters.Add("@PublicationScope", SqlDbType.Int);
                    command.Parameters.Add("@description", SqlDbType.NVarChar);




                    // The command is prepared with typed parameters first, and the values are
                    // assigned afterwards.
                    command.Prepare();

                    command.Parameters["@Name"].Value = name;
                    command.Parameters["@Icon"].Value = icon;
                    command.Parameters["@Urn"].Value = urn;
                    // The XML is stored as text through InnerXml. The DeviceBO built later keeps
                    // the caller's XmlDocument object.
                    command.Parameters["@MetadataConfiguration"].Value = configuration.InnerXml;
                    command.Parameters["@DeviceType"].Value = deviceType;
                    command.Parameters["@BaseType"].Value = baseType;
                    // The enum is passed as its boxed value into an Int parameter.
                    command.Parameters["@FieldBus"].Value = fieldBus;
                    command.Parameters["@PublicationScope"].Value = publicationScope;
                    command.Parameters["@description"].Value = description;


                    // This pass turns any null value into DBNull.Value before execution.
                    foreach (SqlCeParameter param in command.Parameters)
                    {
                        if (param.Value == null)
                        {
                            param.Value = DBNull.Value;
                        }
                    }

                    try
                    {
                        // res stays 0 if execution fails, which skips the identity lookup, the
                        // group links and the event, so the method returns null.
                        res = command.ExecuteNonQuery();
                    }
                    catch (Exception e) { ExceptionManager(e, "AddDevice " + cmd); }
                }

                if (res == 1)
                {

                    // @@IDENTITY returns the last identity value created on this connection, which
                    // here is the new Device ID.
                    cmd = "SELECT @@IDENTITY";

                    int lastInsertedId = 0;

                    using (SqlCeCommand command = new SqlCeCommand(cmd, SqlCeConnectionInstance))
                    {
                        try
                        {
                            // The scalar is read back through ToString and int.Parse, so it works
                            // whatever numeric type the provider returns.
                            lastInsertedId = int.Parse(command.ExecuteScalar().ToString());
                        }
                        catch (Exception e) { ExceptionManager(e, "AddDevice " + cmd); }
                    }
                    

                    // The new object is built from the caller's arguments and the new ID rather
                    // than read back from the table.
                    dbo = new DeviceBO(lastInsertedId, name, icon, urn, configuration, deviceType, baseType, fieldBus, listGroupID, publicationScope, description);

                    // Group links are written only after the device exists, because they need its
                    // new ID.
                    SetDeviceGroupOrder(lastInsertedId, listGroupID, false);


                    // Subscribers are told about the addition only after the device and its group
                    // order have both been written.
                    if (this.DeviceChanged != null)
                    {
                        DeviceChanged(ChangeActionEvent.Add, dbo);
                    }
                }
            }

            return dbo;
        }

        /// <summary>
        /// Builds a new urn in the form urn:uuid:xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx, using a
        /// random GUID in its default hyphenated format.
        /// </summary>
        private string GenerateUrn()
        {
            return "urn:uuid:" + Guid.NewGuid().ToString();
        }
    }
}
