/*
 * Reads, creates, updates and deletes rows of the ContactInfo table, and reads and creates rows of
 * the Profile table, through the shared SqlCeConnectionInstance. Every statement that touches the
 * connection directly runs inside lock(this), so calls on one DALSqlCE instance are serialized.
 * Read failures go to ExceptionManager or are logged with log4net, tagged with the method name.
 * AddContactInfo chains an INSERT and a SELECT @@IDENTITY inside a single lock. GetProfiles reads
 * the profile rows first and then, after releasing the lock, loads and attaches their extensions
 * through GetProfileExtensions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.Linq;
using System.Text;

using log4net;

using Braroren.Open.Server.DAL.DALInterfaces;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive, IDALContactInfo, IDALServer, IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy, IDALNotifier, IDALFavorite, IDALGroup, IDALProfile, IDALProfileExtension, IDALResource, IDALPortal, IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder, IDALScheduler, IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {
        #region IDALContactInfo methods

        /// <summary>
        /// Returns every ContactInfo row as a ContactInfoBO, mapping columns by position: indexes 0
        /// to 9 in SELECT order, and the last constructor argument through the NBDATABASE index. An
        /// empty table gives an empty list, never null.
        /// </summary>
        public List<ContactInfoBO> GetContactInfoList()
        {
            List<ContactInfoBO> contactInfoList = new List<ContactInfoBO>();

            //Note : the colums order is importatnt in conjunction with the reader contructor
            String res = "SELECT ID, Icon, FirstName, LastName, Alias, EMail, CellPhone, OfficeCellPhone, IM, Url, Address FROM ContactInfo";

            // Holding the lock for the whole command keeps the reader's use of the shared
            // connection from overlapping other calls that lock this instance.
            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(res, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // GetString throws on a NULL column value, so any NULL in these
                                // text columns sends the read into the catch block below.
                                contactInfoList.Add(new ContactInfoBO(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), dataReader.GetString(3), dataReader.GetString(4), dataReader.GetString(5), dataReader.GetString(6), dataReader.GetString(7), dataReader.GetString(8), dataReader.GetString(9), dataReader.GetString(NBDATABASE)));
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // The SQL text is appended to the method name so that the reported message
                        // shows which query failed.
                        ExceptionManager(exception, "GetContactInfoList " + res);
                    }
                }
            }
            return contactInfoList;
        }

        /// <summary>
        /// Looks up a single contact by primary key. IDs below 1 are rejected before any database
        /// access, and the method returns null when no row matches.
        /// </summary>
        public ContactInfoBO GetContactInfoByID(Int32 contactInfoID)
        {
            if (contactInfoID < 1)
            {
                throw new DALExceptions.DALExceptionInvalidParameter("GetContactInfoByID contactInfoID Invalid");
            }

            ContactInfoBO contactInfo = null;

            //Note : the colums order is importatnt in conjunction with the reader contructor
            String res = "SELECT ID, Icon, FirstName, LastName, Alias, EMail, CellPhone, OfficeCellPhone, IM, Url, Address FROM ContactInfo WHERE ID = @id";

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(res, SqlCeConnectionInstance))
                {
                    command.Parameters.Add("@id", SqlDbType.Int);
                    // The parameter is declared with its SqlDbType before Prepare, and its value
                    // is set only after preparing, just before execution.
                    command.Prepare();
                    command.Parameters["@id"].Value = contactInfoID;

                    try
                    {
                        using (SqlCeDataReader dataReader = command.ExecuteReader())
                        {
                            // Only the first row is read. ID is the key, so at most one row is
                            // expected.
                            if (dataReader.Read())
                            {
                                contactInfo = new ContactInfoBO(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), dataReader.GetString(3), dataReader.GetString(4), dataReader.GetString(5), dataReader.GetString(6), dataReader.GetString(7), dataReader.GetString(8), dataReader.GetString(9), dataReader.GetString(NBDATABASE));
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        ExceptionManager(exception, "GetContactInfoByID " + res);
                    }
                }
            }
            return contactInfo;
        }

        /// <summary>
        /// Returns every contact whose LastName equals the argument exactly; the search does not
        /// use the first name or the alias. A null argument is rejected, and no match gives an
        /// empty list.
        /// </summary>
        public List<ContactInfoBO> GetContactInfoByName(String contactInfoName)
        {
            if (contactInfoName == null)
            {
                throw new DALExceptions.DALExceptionInvalidParameter("GetContactInfoByName contactInfoName null");
            }

            List<ContactInfoBO> contactInfoList = new List<ContactInfoBO>();

            //Note : the colums order is importatnt in conjunction with the reader contructor
            String res = "SELECT ID, Icon, FirstName, LastName,  Alias, EMail, CellPhone, OfficeCellPhone, IM, Url, Address " +
                        " FROM ContactInfo " +
                        " WHERE LastName = @LastName";

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(res, SqlCeConnectionInstance))
                {
                    command.Parameters.Add("@LastName", SqlDbType.NVarChar);
                    command.Prepare();
                    command.Parameters["@LastName"].Value = contactInfoName == null ? DBNull.Value : contactInfoName;

                    try
                    {
                        using (SqlCeDataReader dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                contactInfoList.Add(new ContactInfoBO(dataReader.GetInt32(0), dataReader.GetString(1), dataReader.GetString(2), dataReader.GetString(3), dataReader.GetString(4), dataReader.GetString(5), dataReader.GetString(6), dataReader.GetString(7), dataReader.GetString(8), dataReader.GetString(9), dataReader.GetString(NBDATABASE)));
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        ExceptionManager(exception, "GetContactInfoByName " + res);
                    }
                }
            }
            return contactInfoList;
        }

        /// <summary>
        /// Inserts a contact and returns a ContactInfoBO built from the arguments plus the new
        /// identity value. Icon, first name and last name must be non-null; the other fields are
        /// passed through as given.
        /// </summary>
        public ContactInfoBO AddContactInfo(String icon, String firstName, String lastName, String alias, String eMail, String cellPhone, String officeCellPhone, String im, String url, String address)
        {
            if (firstName == null || lastName == null || icon == null)
            {
                throw new DALExceptions.DALExceptionInvalidParameter("AddContactInfo Invalid parameters");
            }

            String res = "INSERT INTO ContactInfo (Icon, FirstName, LastName, Alias, EMail, CellPhone, OfficeCellPhone, IM, Url, Address) " +
                                "VALUES (@Icon, @FirstName, @LastName, @Alias, @EMail, @CellPhone, @OfficeCellPhone, @IM, @Url, @Address)";

            // The INSERT and the following SELECT @@IDENTITY run under one lock hold. @@IDENTITY
            // reports the last identity generated on the connection, so no other locked insert can
            // run between the two statements and change it.
            lock (this)
            {
                SqlCeParameter[] parameters =
                            {
                                new SqlCeParameter("@Icon", SqlDbType.NVarChar){Value = icon},
                                new SqlCeParameter("@FirstName", SqlDbType.NVarChar){Value = firstName},
                                new SqlCeParameter("@LastName", SqlDbType.NVarChar){Value = lastName},
                                new SqlCeParameter("@Alias", SqlDbType.NVarChar){Value = alias},
                                new SqlCeParameter("@Email", SqlDbType.NVarChar){Value = eMail},
                                new SqlCeParameter("@CellPhone", SqlDbType.NVarChar){Value = cellPhone},
                                new SqlCeParameter("@OfficeCellPhone", SqlDbType.NVarChar){Value = officeCellPhone},
                                 new SqlCeParameter("@IM", SqlDbType.NVarChar){Value = im},
                                new SqlCeParameter("@Url", SqlDbType.NVarChar){Value = url},
                                new SqlCeParameter("@Address", SqlDbType.NVarChar){Value = address}
                            };

                // NonQueryRequest returns the affected-row count; a single-row INSERT must report
                // exactly 1.
                Int32 result = NonQueryRequest(res, parameters);

                if (result != 1)
                {
                    throw new DALExceptions.DALExceptionRequestFailed("AddContactInfo Failed");
                }

                ContactInfoBO contactInfo = null;

                // The command text is reused for the identity query, so it is this text that
                // reaches ExceptionManager if reading the ID fails.
                res = "SELECT @@IDENTITY";
                using (SqlCeCommand command = new SqlCeCommand(res, SqlCeConnectionInstance))
                {
                    Int32 contactInfoID = 0;
                    try
                    {
                        // ExecuteScalar returns the identity as an object, here converted through
                        // its string form. Example: a scalar value of 42 gives "42", which parses
                        // to 42.
                        contactInfoID = Int32.Parse(command.ExecuteScalar().ToString());
                    }
                    catch (Exception exception)
                    {
                        ExceptionManager(exception, "AddContactInfo " + res);
                    }
                    // The object is built from the caller's values, not re-read from the table. If
                    // ExceptionManager returns normally after a failed identity read, the ID stays
                    // 0.
                    contactInfo = new ContactInfoBO(contactInfoID, icon, firstName, lastName, alias, eMail, cellPhone, officeCellPhone, im, url, address);
                }
                return contactInfo;
            }
        }

        /// <summary>
        /// Overwrites all ten editable columns of an existing contact, selected by ID.
        /// </summary>
        public void SetContactInfo(ContactInfoBO contactInfo)
        {
            // The null check is made on Name, while the values written come from FirstName and
            // LastName.
            if (contactInfo == null || contactInfo.ID < 1 || contactInfo.Name == null || contactInfo.Icon == null)
            {
                throw new DALExceptions.DALExceptionInvalidParameter("SetContactInfo Invalid parameters");
            }

            String res = "UPDATE ContactInfo SET Icon = @Icon, FirstName = @FirstName, LastName = @LastName, Alias = @Alias, Email = @Email, CellPhone = @CellPhone, OfficeCellPhone = @OfficeCellPhone, IM = @IM, Url = @Url, Address = @Address" +
                       " WHERE ID = @ID";

            SqlCeParameter[] parameters =
                            {
                                new SqlCeParameter("@Icon", SqlDbType.NVarChar){Value = contactInfo.Icon},
                                new SqlCeParameter("@FirstName", SqlDbType.NVarChar){Value = contactInfo.FirstName},
                                new SqlCeParameter("@LastName", SqlDbType.NVarChar){Value = contactInfo.LastName},
                                new SqlCeParameter("@Alias", SqlDbType.NVarChar){Value = contactInfo.Alias},
                                new SqlCeParameter("@Email", SqlDbType.NVarChar){Value = contactInfo.EMail},
                                new SqlCeParameter("@CellPhone", SqlDbType.NVarChar){Value = contactInfo.CellPhone},
                                new SqlCeParameter("@OfficeCellPhone", SqlDbType.NVarChar){Value = contactInfo.OfficeCellPhone},
                                new SqlCeParameter("@IM", SqlDbType.NVarChar){Value = contactInfo.IM},
                                new SqlCeParameter("@Url", SqlDbType.NVarChar){Value = contactInfo.Url},
                                new SqlCeParameter("@Address", SqlDbType.NVarChar){Value = contactInfo.Address},
                                new SqlCeParameter("@ID", SqlDbType.Int){Value = contactInfo.ID}
                            };

            // The WithLock variant is used because this method takes no lock of its own.
            Int32 res1 = NonQueryRequestWithLock(res, parameters);

            // Exactly one row must change; an ID with no matching row gives 0 and raises
            // DALExceptionRequestFailed.
            if (res1 != 1)
            {
                throw new DALExceptions.DALExceptionRequestFailed("SetContactInfo error res < 1");
            }
        }

        /// <summary>
        /// Deletes one contact by ID after rejecting IDs below 1.
        /// </summary>
        public void RemoveContactInfo(Int32 contactInfoID)
        {
            if (contactInfoID < 1)
            {
                throw new DALExceptions.DALExceptionInvalidParameter("RemoveContactInfo contactInfoID Invalid");
            }
            String res = "DELETE FROM ContactInfo WHERE ID = @id";

            // The affected-row count is discarded, so deleting an ID that does not exist raises
            // nothing here.
            NonQueryRequestWithLock(res, new SqlCeParameter("@id", SqlDbType.Int) { Value = contactInfoID });
        }

        /// <summary>
        /// Deletes several contacts in one call and returns the result of
        /// NonQueryRequestWithListFilter. It returns 0 when any exception occurs, because every
        /// error, including the invalid-argument one, is caught and logged instead of propagated.
        /// </summary>
        public Int32 RemoveContacts(List<Int32> contactsID)
        {
            Int32 col=0;
            try
            {
                // This throw is inside the try block, so a null or empty list is only logged and
                // the method returns 0.
                if (contactsID == null || contactsID.Count == 0)
                {
                    throw new DALExceptions.DALExceptionInvalidParameter("RemoveContacts contactsID Invalid");
                }
                String res = "DELETE FROM ContactInfo";

                lock (this)
                {
                    // The unfiltered DELETE text is passed together with the column name "id" and
                    // the ID list. NonQueryRequestWithListFilter is responsible for restricting
                    // the DELETE to those IDs.
                    col = NonQueryRequestWithListFilter(res, "id", SqlDbType.Int, contactsID);
                }
            }
            catch (Exception e)
            {
                logger.Error("RemoveContacts", e);
            }


            return col;
        }
        #endregion

        #region IDALProfile methods

        /// <summary>
        /// Reads profiles with their extensions. selectionMode chooses the rows, types is forwarded
        /// to GetProfileExtensions, and sort and cameras add the two optional binary columns to the
        /// SELECT.
        /// </summary>
        public List<ProfileBOV9> GetProfiles(ProfileSelectionMode selectionMode, List<int> ids, ProfileExtensionTypes types, Boolean sort, Boolean cameras)
        {
            // The two format slots add ", sortmodifications" and ", CamerasDashboard" only when
            // requested. The reader code below reads those columns only under the same flags, so
            // both must stay in step.
            List<ProfileBOV9> profiles = new List<ProfileBOV9>();

            //Clause depending of the result requested
            StringBuilder conditions = new StringBuilder(string.Format(
                @"SELECT id, Name, Description, Password, ProtectClient, ProtectClientExit, 
                                    ProtectSettings, ProtectDefaultGroup, OrderMode, DefaultGroupID, FavoriteID, TemperatureID,WeatherStationID, Confirmations, 
                                    DisplayFavoritesButtonsMode, DisplayOverviewMenuItem, DisplayGroupsMenuItem, DisplaySequencesMenuItem, 
                                    DisplayCamerasMenuItem, DisplaySettingsMenuItem, DisplaySecurityMenuItem, DisplayEnergyMenuItem, Language, BackgroundID, IsDefaultProfile,
                                    allowsequenceedition, AmPmMode, GraphicalTheme, Version {0} {1} FROM profile"
                , sort ? ", sortmodifications" : string.Empty,
                cameras ? ", CamerasDashboard" : string.Empty
                ));

            // Stays null unless Selection mode is used, and the command adds parameters only when
            // it is non-null.
            SqlCeParameter[] parameters = null;

            // Any mode other than Default or Selection appends no WHERE clause, so every profile
            // is returned.
            switch (selectionMode)
            {
                // More than one row can carry IsDefaultProfile = 1, and all of them are returned.
                case ProfileSelectionMode.Default:
                    conditions.Append(" WHERE IsDefaultProfile = 1");
                    break;
                case ProfileSelectionMode.Selection:
                    // ids must be non-null here, because Count is read without a null check; an
                    // empty list is rejected, since it would produce "IN ()".
                    if (ids.Count == 0)
                        {
                        throw new DALExceptions.DALExceptionInvalidParameter("InvalidParameters GetProfiles");
                    }
                    // One parameter is created per ID, so values are never pasted into the SQL
                    // text.
                    parameters = new SqlCeParameter[ids.Count];
                    conditions.Append(" WHERE id IN (");

                    // Example: ids [4, 7, 9] append "WHERE id IN (@P0,@P1,@P2)", bound to 4, 7 and
                    // 9; the closing parenthesis is added after the last element.
                    for (Int32 i = 0; i < ids.Count; i++)
                    {
                        conditions.Append("@P" + i);
                        parameters.SetValue(new SqlCeParameter("@P" + i, SqlDbType.Int) { Value = ids[i] }, i);
                        if (i < ids.Count - 1)
                        {
                            conditions.Append(",");
                        }
                        else
                        {
                            conditions.Append(")");
                        }
                    }
                    break;
            }

           // Collected in the same order as profiles, so that extensions can be fetched for
           // exactly the rows that were read.
           List<Int32> profileIds = new List<int>();

            // The lock covers only the profile query; the extension fetch below runs after the
            // lock is released.
            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(conditions.ToString(), SqlCeConnectionInstance))
                {
                    if (!(parameters == null))
                    {
                        command.Parameters.AddRange(parameters);
                    }

                    try
                    {
                        using (SqlCeDataReader sqlDataReader = command.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                // Columns are read by name and cast directly, so a NULL in any of
                                // them throws. The catch below only logs, so the profiles read
                                // before the failure are still returned.
                                var profile = new ProfileBOV9((Int32)sqlDataReader["id"], (String)sqlDataReader["Name"], (String)sqlDataReader["Description"], (String)sqlDataReader["Password"], (Boolean)sqlDataReader["ProtectClient"], (Boolean)sqlDataReader["ProtectClientExit"], (Boolean)sqlDataReader["ProtectSettings"], (Boolean)sqlDataReader["ProtectDefaultGroup"], (OrderModeV2)sqlDataReader["OrderMode"], (Int32)sqlDataReader["DefaultGroupID"], (Int32)sqlDataReader["FavoriteID"], (String)sqlDataReader["TemperatureID"], (String)sqlDataReader["WeatherStationID"], (Boolean)sqlDataReader["Confirmations"], (DisplayFavoritesButtonsMode)sqlDataReader["DisplayFavoritesButtonsMode"], (Boolean)sqlDataReader["DisplayOverviewMenuItem"], (Boolean)sqlDataReader["DisplayGroupsMenuItem"], (Boolean)sqlDataReader["DisplaySequencesMenuItem"], (Boolean)sqlDataReader["DisplayCamerasMenuItem"], (Boolean)sqlDataReader["DisplaySettingsMenuItem"], (Boolean)sqlDataReader["DisplaySecurityMenuItem"], (Boolean)sqlDataReader["DisplayEnergyMenuItem"], (String)sqlDataReader["Language"], (String)sqlDataReader["BackgroundID"], (Boolean)sqlDataReader["IsDefaultProfile"], (Boolean)sqlDataReader["allowsequenceedition"], (Boolean)sqlDataReader["AmPmMode"], (GraphicalThemes)sqlDataReader["GraphicalTheme"], (Int64)sqlDataReader["Version"], new List<ProfileExtensionBO>());

                                if (sort)
                                {
                                    // The "as byte[]" conversion turns a DBNull value into null
                                    // instead of throwing.
                                    profile.CustomSort = sqlDataReader["sortmodifications"] as byte[];
                                }

                                if (cameras)
                                {
                                    profile.CamerasDashboard = sqlDataReader["CamerasDashboard"] as byte[];
                                }

                                profiles.Add(profile);

                                // The ID is read from the row again rather than from the profile
                                // object built above.
                                profileIds.Add((Int32)sqlDataReader["id"]);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        logger.Error("GetProfiles", e);
                    }
                }
            }


            // All extensions for the selected IDs are fetched in one call, not one query per
            // profile.
            List<ProfileExtensionBO> extensions = this.GetProfileExtensions(profileIds, types);


            // Each profile receives the extensions whose ProfileId matches its ID; a profile with
            // none gets an empty list.
            profiles.ForEach(profile =>
            {
                profile.Extensions = extensions.Where(e => e.ProfileId == profile.ID).ToList();
            });

            return profiles;
        }

        /// <summary>
        /// Returns profile names keyed by ID, with default profiles sorted first in the query.
        /// </summary>
        public Dictionary<Int32, String> GetProfilesList()
        {
            String res = "SELECT id, name FROM Profile ORDER BY IsDefaultProfile DESC";

            Dictionary<Int32, String> list = new Dictionary<Int32, String>();

            lock (this)
            {
                using (SqlCeCommand command = new SqlCeCommand(res, SqlCeConnectionInstance))
                {
                    try
                    {
                        using (SqlCeDataReader sqlDataReader = command.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                // Dictionary.Add throws on a repeated key, which would route the
                                // error to ExceptionManager.
                                list.Add((Int32)sqlDataReader["id"], (String)sqlDataReader["name"]);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        ExceptionManager(exception, "GetProfilesList " + res);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Creates a profile with default settings. The favorite is created first so that its ID
        /// can be passed to the full AddProfile overload. The other arguments are fixed values,
        /// such as the "0000" and "Auto" strings and the White theme; only the name, the favorite
        /// ID and DateTime.Now.Ticks vary between calls.
        /// </summary>
        public ProfileBOV9 AddProfile(String name)
        {
            // Create a favorite associated to the profile
            FavoriteBO favorite = this.CreateFavorite(name);

            //Creates the new profile
            ProfileBOV9 profile = AddProfile(
                name, 
                String.Empty, 
                "0000",
                false, 
                false, 
                false, 
                false, 
                OrderModeV2.Custom, 
                1, 
                favorite.ID, 
                String.Empty,
                String.Empty,
                true, 
                DisplayFavoritesButtonsMode.ShowAll, 
                true, 
                true, 
                true, 
                true,
                true, 
                true, 
                true,
                "Auto",
                String.Empty, 
                false, 
                true, 
                false, 
                GraphicalThemes.White, 
                DateTime.Now.Ticks);

            // The returned profile comes from the full overload, so its ID and values are whatever
            // that overload produced.
            return profile;
        }

        #endregion
    }
}
