/*
 * Reads and writes profile-related data in a SQL Server Compact database through the shared
 * connection SqlCeConnectionInstance. It handles binary blobs stored in columns of the profile
 * table, a profile count, and rows of the profileextension table that hold a typed configuration
 * string with a tick-based version. Every database access runs under lock (this), and the
 * synchronized event accessors take the same instance monitor, so subscriptions and queries on one
 * instance are serialized. Writes to extensions can raise Update or Remove events through
 * OnProfileExtensionChanged. CreateExtension accepts an optional transaction, which
 * InsertExtensionsForExistingProfiles uses to derive two extensions per existing profile row
 * inside one transaction.
 */
using Braroren.Framework.System;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    using Braroren.Open.Server.DAL.DALExceptions;
    using log4net;

    public sealed partial class DALSqlCE
        : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive,
        IDALContactInfo, IDALServer, IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy,
        IDALNotifier, IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension, IDALResource,
        IDALPortal, IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder, IDALScheduler,
        IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {
        #region IDalProfile Interface Implementation

        /// <summary>
        /// Shared reader behind the blob getters: returns the named column of the profile row with
        /// the given ID, wrapped in a MemoryStream, or null. columnName is placed into the SQL text
        /// as is, so it must name an existing column of profile. Only negative IDs are rejected;
        /// zero passes the check.
        /// </summary>
        private Stream GetProfileStream(int profileId, string columnName, string methodName)
        {
            // check the validity of profileId
            if (profileId < 0)
            {
                throw new DALExceptionInvalidParameter(methodName + " profileId Invalid");
            }

            // check the validity of columnName
            if (columnName == null)
            {
                throw new DALExceptionInvalidParameter(methodName + " column name null");
            }

            // the stream returned
            Stream stream = null;

            // command
            string cmdString = string.Format("SELECT {0} FROM profile WHERE id = @id", columnName);
            lock (this)
            {
                using (SqlCeCommand sqlComand = new SqlCeCommand(cmdString, SqlCeConnectionInstance))
                {
                    // The parameter is declared with its type and the command prepared before the
                    // value is set; the other prepared commands in this file follow the same
                    // order.
                    sqlComand.Parameters.Add("@id", SqlDbType.Int);
                    sqlComand.Prepare();
                    sqlComand.Parameters["@id"].Value = profileId;
                    try
                    {
                        // execute the request
                        byte[] bytes = sqlComand.ExecuteScalar() as byte[];
                        // ExecuteScalar gives null when no row matches and DBNull when the column
                        // is NULL; the as cast turns both into null, so a missing profile and an
                        // empty column both return a null stream rather than an empty one.
                        stream = bytes == null ? null : new MemoryStream(bytes);
                    }
                    catch (InvalidOperationException iex)
                    {
                        // Errors go to ExceptionManager; if it returns, stream is still null and
                        // null is returned.
                        this.ExceptionManager(iex, methodName + " error");
                    }
                    catch (SqlCeException ex)
                    {
                        this.ExceptionManager(ex, methodName + " error");
                    }
                }
            }
            // return the stream
            return stream;
        }

        #region Sorting Order Management

        /// <summary>
        /// Stores the given stream as the sortmodifications blob of the profile; SetProfileStream
        /// does the checks and decides failure.
        /// </summary>
        public void SetProfileSortingOrder(int profileId, Stream orderFile)
        {
            SetProfileStream(profileId, orderFile, "sortmodifications", "SetProfileSortingOrder");
        }

        #endregion

        #region CamerasDashboard Management

        /// <summary>
        /// Stores the given stream as the CamerasDashboard blob of the profile, through the same
        /// SetProfileStream path.
        /// </summary>
        public void SetProfileCamerasDashboard(int profileId, Stream camerasFile)
        {
            SetProfileStream(profileId, camerasFile, "CamerasDashboard", "SetProfileCamerasDashboard");
        }

        /// <summary>
        /// Shared writer behind the blob setters: copies the whole stream, from position 0, into a
        /// byte array and writes it to the named column of one profile row. The stream is rewound,
        /// so it must be seekable, and its position is left where reading stopped. A Length above
        /// int.MaxValue makes Convert.ToInt32 throw OverflowException.
        /// </summary>
        private void SetProfileStream(int profileId, Stream file, string columnName, string methodName)
        {
            // check the validity of profileId
            if (profileId < 0)
            {
                throw new DALExceptionInvalidParameter(methodName + " profileId Invalid");
            }
            // check the validity of columnName
            if (columnName == null)
            {
                throw new DALExceptionInvalidParameter(methodName + " column name null");
            }

            // read the stream in a buffer
            int bufferSize = Convert.ToInt32(file.Length);
            Byte[] fileBufer = new Byte[bufferSize];
            file.Position = 0;
            int offset = 0;
            int read;
            // Read may return fewer bytes than requested, so the loop keeps reading until the
            // buffer is full or Read returns 0; for example a 10000-byte stream read in chunks of
            // 4096, 4096 and 1808 ends with offset 10000. If the stream ends early, the rest of
            // the buffer stays zero.
            while (offset < bufferSize && (read = file.Read(fileBufer, offset, bufferSize - offset)) > 0)
            {
                offset += read;
            }

            // command
            string cmdString = string.Format("UPDATE profile SET {0} = @file WHERE id = @profileid", columnName);

            // number of affacted row by sql command
            int affectedrows = 0;

            lock (this)
            {
            using (SqlCeCommand sqlComand = new SqlCeCommand(cmdString, SqlCeConnectionInstance))
            {
                sqlComand.Parameters.Add("@profileid", SqlDbType.Int);
                sqlComand.Parameters.Add("@file", SqlDbType.Image);
                sqlComand.Prepare();
                sqlComand.Parameters["@profileid"].Value = profileId;
                sqlComand.Parameters["@file"].Value = fileBufer;

                // execute the request
                try
                {
                    affectedrows = sqlComand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Any exception, not only SQL ones, goes to ExceptionManager together with the
                    // command text.
                    ExceptionManager(ex, methodName + " " + cmdString);
                }
            }
            }


            // check the result of the request
            if (affectedrows != 1)
            {
                // Exactly one row must change: an unknown profile ID gives 0 rows and raises
                // DALExceptionRequestFailed, and so does an error that ExceptionManager handles
                // and returns from, since affectedrows then stays 0.
                logger.Error("SQLCeDAL " + methodName + " error res<1, Command : " + cmdString);
                throw new DALExceptionRequestFailed("SQLCeDAL " + methodName + " FAILED");
            }
        }

        #endregion

        #region Sorting Order StringValueManagement

        /// <summary>
        /// Counts rows of the Profile table; the scalar is converted through its string form, and 0
        /// is returned if ExceptionManager handles an error without throwing.
        /// </summary>
        private int GetNumberOfProfiles()
        {
            //Declaration of the number returned
            int amount = 0;

            //Command
            string cmdString = "SELECT Count(*) FROM Profile";
            lock (this)
            {
                using (SqlCeCommand sqlComand2 = new SqlCeCommand(cmdString, SqlCeConnectionInstance))
                {
                    try
                    {
                        //Get the result of the request
                        amount = Int32.Parse(sqlComand2.ExecuteScalar().ToString());
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager(ex, "GetNumberOfProfiles " + cmdString);
                    }
                }
            }
            //Return the resul
            return amount;
        }

        #endregion

        /// <summary>
        /// Subscriptions are stored in OnProfileChanged. MethodImplOptions.Synchronized on an
        /// instance accessor locks on this, the same monitor the queries take, so subscribing waits
        /// for a running query to finish.
        /// </summary>
        public event DataSourceChangedEventHandler<ProfileBOV9> ProfileChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                OnProfileChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                OnProfileChanged -= value;
            }
        }

        #endregion

        #region IDALProfileExtension Implementation

        /// <summary>
        /// Creates an extension outside any transaction.
        /// </summary>
        public ProfileExtensionBO CreateExtension(int profileId, ProfileExtensionTypes type, string configuration)
        {
            return this.CreateExtension(profileId, type, configuration, null);
        }

        /// <summary>
        /// Inserts one extension row and reads its new identity back. It returns a business object
        /// with that ID, or a default-constructed ProfileExtensionBO when the insert did not affect
        /// exactly one row.
        /// </summary>
        public ProfileExtensionBO CreateExtension(int profileId, ProfileExtensionTypes type, string configuration,
            SqlCeTransaction transaction)
        {
            //check the parameters
            if (profileId < 1 && string.IsNullOrEmpty(configuration))
            {
                throw new DALExceptionInvalidParameter("InvalidParameters AddProfile");
            }

            string strCmd =
                @"INSERT INTO ProfileExtension (ProfileId, Type, Configuration, Version)
                               VALUES (@ProfileId, @Type, @Configuration, @Version)";

            // the profile base object
            ProfileExtensionBO bo = new ProfileExtensionBO();

            lock (this)
            {
                int nb = 0;
                // When a transaction is passed, both the insert and the identity query are
                // enlisted in it, so they commit or roll back with the caller's transaction.
                using (SqlCeCommand sqlComand = transaction != null ?
                    new SqlCeCommand(strCmd, this.SqlCeConnectionInstance, transaction) :
                    new SqlCeCommand(strCmd, this.SqlCeConnectionInstance))
                {
                    // execute the request
                    try
                    {
                        //Create parameter and attach it to the command
                        sqlComand.Parameters.Add("@ProfileId", SqlDbType.Int);
                        sqlComand.Parameters.Add("@Type", SqlDbType.Int);
                        sqlComand.Parameters.Add("@Configuration", SqlDbType.NText);
                        sqlComand.Parameters.Add("@Version", SqlDbType.BigInt);

                        //Set the command
                        sqlComand.Prepare();

                        // set the parameters value
                        sqlComand.Parameters["@ProfileId"].Value = profileId;
                        sqlComand.Parameters["@Type"].Value = type;
                        sqlComand.Parameters["@Configuration"].Value = configuration;
                        // Version is the current local time in ticks, a 64-bit count, hence the
                        // BigInt parameter.
                        sqlComand.Parameters["@Version"].Value = DateTime.Now.Ticks;

                        // A null configuration would leave the parameter value null; it is
                        // replaced by DBNull.Value so the row gets a SQL NULL.
                        foreach (SqlCeParameter p in sqlComand.Parameters)
                        {
                            if (p.Value == null)
                            {
                                p.Value = DBNull.Value;
                            }
                        }

                        //Get the result of the request
                        nb = sqlComand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager(ex, "CreateExtension " + strCmd);
                    }
                }

                // if the insertion in the data base is ok
                if (nb == 1)
                {
                    // get the created extension ID (its ID was updated automatically by the DB)
                    strCmd = "SELECT @@IDENTITY";
                    // SELECT @@IDENTITY returns the last identity value generated on this
                    // connection. It runs inside the same lock right after the insert, so no other
                    // insert through this object can come between them.
                    int newId = 0;
                    using (SqlCeCommand sqlComand2 = transaction != null ?
                        new SqlCeCommand(strCmd, this.SqlCeConnectionInstance, transaction) :
                        new SqlCeCommand(strCmd, this.SqlCeConnectionInstance))
                    {
                        try
                        {
                            //Get the result of the request
                            newId = Int32.Parse(sqlComand2.ExecuteScalar().ToString());
                        }
                        catch (Exception ex)
                        {
                            ExceptionManager(ex, "CreateExtension " + strCmd);
                        }
                    }

                    // Creation of a ProfileExtensionBO object using the profileExtensionId and the
                    // profileId given by the parameters
                    bo = new ProfileExtensionBO(newId, profileId, type, configuration, 0);
                }
            }
            // The returned object carries version 0, not the ticks written to the row, and newId
            // stays 0 if reading the identity failed and ExceptionManager returned.
            return bo;
        }

        /// <summary>
        /// Runs a SELECT that must return the columns id, profileid, type, configuration and
        /// version. Errors are only logged, so a failure in the middle of the read returns the rows
        /// read so far. A NULL configuration is read as null; the other columns are cast directly
        /// to their type, so a NULL version causes an invalid cast and ends the read at that row.
        /// </summary>
        private List<ProfileExtensionBO> GetProfileExtensions(string command, SqlCeParameter[] prms)
        {
            List<ProfileExtensionBO> configurations = new List<ProfileExtensionBO>();
            // A null or empty command yields an empty list without touching the database.
            if (!string.IsNullOrEmpty(command))
            {
                lock (this)
                {
                    using (SqlCeCommand sqlCommand = new SqlCeCommand(command, this.SqlCeConnectionInstance))
                    {
                        if (prms != null)
                        {
                            sqlCommand.Parameters.AddRange(prms);
                        }

                        try
                        {
                            using (SqlCeDataReader reader = sqlCommand.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    configurations.Add(new ProfileExtensionBO((int)reader["id"], (int)reader["profileid"],
                                        (ProfileExtensionTypes)reader["type"], reader["configuration"] as string, (long)reader["version"]));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error("GetProfileExtensions", ex);
                        }
                    }
                }
            }
            return configurations;
        }

        /// <summary>
        /// Returns every extension of every profile, unfiltered.
        /// </summary>
        public List<ProfileExtensionBO> GetProfileExtensions()
        {
            string command =
                @"SELECT id, profileid, type, configuration, version 
                                    FROM profileextension";

            return this.GetProfileExtensions(command, null);
        }

        /// <summary>
        /// Returns the extensions of the listed profiles, optionally filtered by type; a null or
        /// empty list returns an empty list without a query.
        /// </summary>
        public List<ProfileExtensionBO> GetProfileExtensions(List<int> profilesId, ProfileExtensionTypes types)
        {
            List<ProfileExtensionBO> configurations = new List<ProfileExtensionBO>();
            if (profilesId != null && profilesId.Count > 0)
            {
                // IDs are formatted with the invariant culture and joined, so [3, 12] gives 3,12
                // and the clause IN (3,12); because they are integers, only digits, commas and
                // minus signs reach the SQL text.
                string ids = string.Join(",", profilesId.ConvertAll(id => id.ToString(CultureInfo.InvariantCulture)).ToArray());
                string command = string.Format(
                    @"SELECT id, profileid, type, configuration, version FROM profileextension WHERE profileId IN ({0})", ids);
                SqlCeParameter[] prms = null;
                // ClientPC, Common and Domotouch8 add a type filter, None keeps all types of the
                // listed profiles, and any other value returns an empty list without querying.
                switch (types)
                {
                    case ProfileExtensionTypes.ClientPC:
                    case ProfileExtensionTypes.Common:
                    case ProfileExtensionTypes.Domotouch8:
                        command += " AND type = @type";
                        prms = new SqlCeParameter[]
                                {
                                    new SqlCeParameter("@type", SqlDbType.Int) { Value = types }
                                };
                        break;
                    case ProfileExtensionTypes.None:
                        break;
                    default:
                        return configurations;
                }

                configurations = this.GetProfileExtensions(command, prms);
            }
            return configurations;
        }

        /// <summary>
        /// Overwrites the configuration of one extension by ID and stamps a new tick version; the
        /// profile ID and type of the row are left unchanged. Negative IDs are rejected and zero is
        /// accepted.
        /// </summary>
        public void SetProfileExtension(ProfileExtensionBO extension, bool sendEvent)
        {
            //check the validity of parameters
            if (extension == null || extension.ID < 0 || extension.ProfileId < 0)
            {
                throw new DALExceptionInvalidParameter("SetProfile invalid parameters");
            }

            // the command string
            string strCmd = @"UPDATE ProfileExtension SET Configuration=@Configuration, Version=@Version
                                WHERE id=@ExtensionID";

            // number of row affected by the query
            int nb = 0;

            lock (this)
            {
                using (SqlCeCommand sqlComand = new SqlCeCommand(strCmd, this.SqlCeConnectionInstance))
                {
                    // create the parameters and attach it to the command
                    try
                    {
                        sqlComand.Parameters.Add("@Configuration", SqlDbType.NText);
                        sqlComand.Parameters.Add("@Version", SqlDbType.BigInt);
                        sqlComand.Parameters.Add("@ExtensionID", SqlDbType.Int);

                        // Prepare the command
                        sqlComand.Prepare();

                        // set the parameters value
                        sqlComand.Parameters["@Configuration"].Value = extension.Configuration;
                        // The new version is written only to the row; the extension object passed
                        // in, which is also the event argument, keeps its previous Version.
                        sqlComand.Parameters["@Version"].Value = DateTime.Now.Ticks;
                        sqlComand.Parameters["@ExtensionID"].Value = extension.ID;

                        foreach (SqlCeParameter p in sqlComand.Parameters)
                        {
                            if (p.Value == null)
                            {
                                p.Value = DBNull.Value;
                            }
                        }

                        // execute the request
                        nb = sqlComand.ExecuteNonQuery();

                        // send an event to inform views
                        if (sendEvent && nb == 1 && OnProfileExtensionChanged != null)
                        {
                            // The Update event fires only when the caller asks for it and exactly
                            // one row changed. It is still inside the lock and the try block, so
                            // an exception thrown by a handler is passed to ExceptionManager like
                            // a database error.
                            OnProfileExtensionChanged(ChangeActionEvent.Update, extension);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager(ex, "SetProfileExtension " + strCmd);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes extensions by ID through NonQueryRequestWithListFilter. When its result is
        /// positive, it raises a Remove event for every ID in the list, whatever count r reports.
        /// Only a null or empty list throws; later exceptions, including those from event handlers,
        /// are logged and swallowed.
        /// </summary>
        public void RemoveProfileExtensions(List<int> extensionsIds)
        {
            //check the validity of parameters
            if (extensionsIds == null || extensionsIds.Count <= 0)
            {
                throw new DALExceptionInvalidParameter("RemoveProfileExtensions extensionsIds Invalid");
            }

            int r;
            try
            {
                lock (this)
                {
                    r = NonQueryRequestWithListFilter("DELETE FROM profileextension",
                        "id", SqlDbType.Int, extensionsIds);

                    // Remove profile objects to the profile list
                    if (r > 0)
                    {
                        extensionsIds.ForEach(extensionId =>
                        {
                            // The event argument is a placeholder holding only the ID; profile ID,
                            // type, configuration and version are empty.
                            ProfileExtensionBO profileExtension = new ProfileExtensionBO(extensionId, 0,
                                ProfileExtensionTypes.None, null, 0);

                            // Raise the event to inform the MVC layer
                            if (OnProfileExtensionChanged != null)
                            {
                                OnProfileExtensionChanged(ChangeActionEvent.Remove, profileExtension);
                            }
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("RemoveProfileExtensions", ex);
            }
        }

        /// <summary>
        /// Uses the same synchronized add and remove pattern as ProfileChanged, backed by
        /// OnProfileExtensionChanged.
        /// </summary>
        public event DataSourceChangedEventHandler<ProfileExtensionBO> ProfileExtensionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                OnProfileExtensionChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                OnProfileExtensionChanged -= value;
            }
        }

        /// <summary>
        /// Reads every profile row and creates two extensions for each one, all in the given
        /// transaction. The ClientPC extension's configuration is the resource template filled from
        /// that row's display columns, and the Domotouch8 extension is filled with fixed values.
        /// The nested CreateExtension calls take lock (this) again, which Monitor allows for the
        /// thread that already holds it.
        /// </summary>
        private void InsertExtensionsForExistingProfiles(SqlCeTransaction transaction)
        {
            string strCmd = @"SELECT id, footerbarvisibility, itemsize, defaultviewgroup, screensensibility,
                                    defaultviewsequence, defaultviewcamera, FullScreenMode, ScreenType                                    
                                    FROM profile";
            lock (this)
            {
                using (SqlCeCommand sqlComand = new SqlCeCommand(strCmd, this.SqlCeConnectionInstance, transaction))
                {
                    // execute the request
                    try
                    {
                        using (SqlCeDataReader reader = sqlComand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The casts assume these columns are non-NULL and of these types;
                                // otherwise InvalidCastException goes to ExceptionManager and ends
                                // the loop, after extensions for earlier rows have already been
                                // inserted.
                                this.CreateExtension((int)reader["id"], ProfileExtensionTypes.ClientPC,
                                    string.Format(Open.Server.DAL.DALSqlCE.Resources.ProfileExtensionResources.ClientPCConfiguration,
                                    (bool)reader["FullScreenMode"],
                                    (int)reader["footerbarvisibility"],
                                    (int)reader["itemsize"], (int)reader["ScreenType"],
                                    (int)reader["screensensibility"], (int)reader["defaultviewgroup"],
                                    (int)reader["defaultviewsequence"], (int)reader["defaultviewcamera"]), transaction);
                                // The Domotouch8 values are constants, identical for every
                                // profile, passed by position to the template.
                                this.CreateExtension((int)reader["id"], ProfileExtensionTypes.Domotouch8,
                                    string.Format(Open.Server.DAL.DALSqlCE.Resources.ProfileExtensionResources.Domotouch8Configuration,
                                    1, 0, 1, 1, 0, 0, false, 552877920000000000L, true, 2, false, 20, true, NORMAL_FIELD_SIZE), transaction);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.ExceptionManager(ex, "InsertExtensionsForExistingProfiles " + strCmd);
                    }
                }
            }
        }

        #endregion
    }
}
