/*
 * Manages the Profile table in the SQL CE database: it adds, updates and deletes profiles, and
 * hands out two per-profile streams. Each method checks its arguments before taking the lock on
 * this instance. It then runs its statements on the shared SqlCeConnectionInstance while holding
 * that lock. Adding a profile reads back the generated identity and then attaches three default
 * extensions. Updating can also write the profile's extensions. Every successful add, update or
 * remove is reported through OnProfileChanged with the matching ChangeActionEvent. The two removal
 * paths delete the linked favorites as well.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALSqlCE.Resources;
using System.IO;
using Microsoft.Win32;
using System.Collections.Concurrent;
using log4net;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// Concrete implement of DAL for POCKET PC files
    /// </summary>

    public sealed partial class DALSqlCE : IDAL, IDALDevice, IDALCamera, IDALHouseStatus, IDALJournal, IDALCameraArchive, IDALContactInfo,
        IDALServer, IDALSequence, IDALController, IDALDataBaseVersion, IDALEasy, IDALNotifier, IDALFavorite, IDALGroup, IDALProfile,
        IDALProfileExtension, IDALResource, IDALPortal, IDALBRIEPTransaction, IDALSequenceData, IDALSequenceDataFolder, IDALScheduler,
        IDALMeasuring, IDALETSInstallation, IDALCRUDAccessor
    {
        #region Required Implementation Public Methods

        #region Profile manager

        /// <summary>
        /// Inserts a new profile row and returns a ProfileBOV9 built from the arguments, the
        /// generated ID and three default extensions. If the insert does not report exactly one
        /// row, the object from the parameterless constructor is returned instead. Validation and
        /// the profile-count limit are checked before any database work, so bad input throws
        /// without touching the table.
        /// </summary>
        public ProfileBOV9 AddProfile(string name, string description, string password, bool protectClient, bool protectClientExit, bool protectSettings, 
            bool protectDefaultGroup, OrderModeV2 orderMode, int defaultGroupID, int favoriteID, string temperatureID, string weatherStationID,
            bool confirmations, DisplayFavoritesButtonsMode favoritesButtonsMode, bool displayOverviewMenuItem,
            bool displayGroupsMenuItem, bool displaySequencesMenuItem, bool displayCamerasMenuItem,
            bool displaySettingsMenuItem, bool displaySecurityMenuItem, bool displayEnergyMenuItem,
            string language, string backgroundID, bool isDefaultProfile, bool allowSequenceEdition,
            bool amPmMode, GraphicalThemes theme, long version)
        {
            // Check maximum number of profiles has not been reached
            if (GetNumberOfProfiles() >= m_MaxProfiles)
            {
                // The count is read before the lock is taken. For example, with m_MaxProfiles at
                // 10 and 10 rows present, 10 >= 10 throws here.
                throw new DALExceptionMaxElementReached("Max of profiles");
            }
            // The pattern accepts exactly four ASCII digits: "0123" passes, while "123", "12a4"
            // and "12345" are rejected.
            Regex pswReg = new Regex(@"^[0-9]{4}$");

            // Rules: the name must be non-empty and at most NORMAL_FIELD_SIZE characters. The
            // description may be empty but not null, and at most 200 characters. The password must
            // match the pattern. Both IDs must be non-negative, the language must be non-empty and
            // the background must be non-null. The temperature and weather station IDs are not
            // checked and may be null.
            if (String.IsNullOrEmpty(name) || name.Length > NORMAL_FIELD_SIZE || description == null || description.Length > 200 || String.IsNullOrEmpty(password) || password.Length > 4
                || !pswReg.IsMatch(password) || favoriteID < 0 || defaultGroupID < 0 || string.IsNullOrEmpty(language) || backgroundID == null)
            {
                throw new DALExceptionInvalidParameter("InvalidParameters AddProfile");
            }

            // The column list and VALUES list must stay in the same order, and each @name must
            // match a parameter added below. Note that the column allowsequenceedition is
            // lower-case.
            string query = @"INSERT INTO Profile (
                                Name, Description, Password, ProtectClient, ProtectClientExit, ProtectSettings, ProtectDefaultGroup,
                                OrderMode, DefaultGroupID, FavoriteID, TemperatureID, WeatherStationID, Confirmations,
                                DisplayFavoritesButtonsMode, DisplayOverviewMenuItem, DisplayGroupsMenuItem,
                                DisplaySequencesMenuItem, DisplayCamerasMenuItem, DisplaySettingsMenuItem, DisplaySecurityMenuItem, DisplayEnergyMenuItem,
                                Language, BackgroundID, IsDefaultProfile, allowsequenceedition, AmPmMode, GraphicalTheme, Version)
                               VALUES (      
                                @Name, @Description, @Password, @ProtectClient, @ProtectClientExit, @ProtectSettings, @ProtectDefaultGroup,
                                @OrderMode, @DefaultGroupID, @FavoriteID, @TemperatureID, @WeatherStationID, @Confirmations,
                                @DisplayFavoritesButtonsMode, @DisplayOverviewMenuItem, @DisplayGroupsMenuItem,
                                @DisplaySequencesMenuItem, @DisplayCamerasMenuItem, @DisplaySettingsMenuItem, @DisplaySecurityMenuItem, @DisplayEnergyMenuItem,
                                @Language, @BackgroundID, @IsDefaultProfile, @allowsequenceedition, @AmPmMode, @GraphicalTheme, @Version)";

            ProfileBOV9 newProfile = new ProfileBOV9();
            // The insert and the later SELECT @@IDENTITY must run under the same lock on the same
            // connection. Otherwise another insert in between could change the identity that is
            // read back.
            lock (this)
            {
                Int32 rows = 0;
                // The command is disposed after the insert. The identity query gets its own
                // command further down.
                using (SqlCeCommand cmd = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    try
                    {
                        cmd.Parameters.Add("@Name", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@Description", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@Password", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@ProtectClient", SqlDbType.Bit);
                        cmd.Parameters.Add("@ProtectClientExit", SqlDbType.Bit);
                        cmd.Parameters.Add("@ProtectSettings", SqlDbType.Bit);
                        cmd.Parameters.Add("@ProtectDefaultGroup", SqlDbType.Bit);
                        cmd.Parameters.Add("@OrderMode", SqlDbType.Int);
                        cmd.Parameters.Add("@DefaultGroupID", SqlDbType.Int);
                        cmd.Parameters.Add("@FavoriteID", SqlDbType.Int);
                        cmd.Parameters.Add("@TemperatureID", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@WeatherStationID", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@Confirmations", SqlDbType.Bit);
                        cmd.Parameters.Add("@DisplayFavoritesButtonsMode", SqlDbType.Int);
                        cmd.Parameters.Add("@DisplayOverviewMenuItem", SqlDbType.Bit);
                        cmd.Parameters.Add("@DisplayGroupsMenuItem", SqlDbType.Bit);
                        cmd.Parameters.Add("@DisplaySequencesMenuItem", SqlDbType.Bit);
                        cmd.Parameters.Add("@DisplayCamerasMenuItem", SqlDbType.Bit);
                        cmd.Parameters.Add("@DisplaySettingsMenuItem", SqlDbType.Bit);
                        cmd.Parameters.Add("@DisplaySecurityMenuItem", SqlDbType.Bit);
                        cmd.Parameters.Add("@DisplayEnergyMenuItem", SqlDbType.Bit);
                        cmd.Parameters.Add("@Language", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@BackgroundID", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@IsDefaultProfile", SqlDbType.Bit);
                        cmd.Parameters.Add("@allowsequenceedition", SqlDbType.Bit);
                        cmd.Parameters.Add("@AmPmMode", SqlDbType.Bit);
                        cmd.Parameters.Add("@GraphicalTheme", SqlDbType.Int);
                        cmd.Parameters.Add("@Version", SqlDbType.BigInt);
                        // Parameters are declared with their SQL types and prepared first; values
                        // are assigned only afterwards.
                        cmd.Prepare();
                        cmd.Parameters["@Name"].Value = name;
                        cmd.Parameters["@Description"].Value = description;
                        cmd.Parameters["@Password"].Value = password;
                        cmd.Parameters["@ProtectClient"].Value = protectClient;
                        cmd.Parameters["@ProtectClientExit"].Value = protectClientExit;
                        cmd.Parameters["@ProtectSettings"].Value = protectSettings;
                        cmd.Parameters["@ProtectDefaultGroup"].Value = protectDefaultGroup;
                        // Enums are stored as their integer values in Int columns.
                        cmd.Parameters["@OrderMode"].Value = (int)orderMode;
                        cmd.Parameters["@DefaultGroupID"].Value = defaultGroupID;
                        cmd.Parameters["@FavoriteID"].Value = favoriteID;
                        cmd.Parameters["@TemperatureID"].Value = temperatureID;
                        cmd.Parameters["@WeatherStationID"].Value = weatherStationID;
                        cmd.Parameters["@Confirmations"].Value = confirmations;
                        cmd.Parameters["@DisplayFavoritesButtonsMode"].Value = (int)favoritesButtonsMode;
                        cmd.Parameters["@DisplayOverviewMenuItem"].Value = displayOverviewMenuItem;
                        cmd.Parameters["@DisplayGroupsMenuItem"].Value = displayGroupsMenuItem;
                        cmd.Parameters["@DisplaySequencesMenuItem"].Value = displaySequencesMenuItem;
                        cmd.Parameters["@DisplayCamerasMenuItem"].Value = displayCamerasMenuItem;
                        cmd.Parameters["@DisplaySettingsMenuItem"].Value = displaySettingsMenuItem;
                        cmd.Parameters["@DisplaySecurityMenuItem"].Value = displaySecurityMenuItem;
                        cmd.Parameters["@DisplayEnergyMenuItem"].Value = displayEnergyMenuItem;
                        cmd.Parameters["@Language"].Value = language;
                        cmd.Parameters["@BackgroundID"].Value = backgroundID;
                        cmd.Parameters["@IsDefaultProfile"].Value = isDefaultProfile;
                        cmd.Parameters["@allowsequenceedition"].Value = allowSequenceEdition;
                        cmd.Parameters["@AmPmMode"].Value = amPmMode;
                        cmd.Parameters["@GraphicalTheme"].Value = theme;
                        cmd.Parameters["@Version"].Value = version;
                        // Initialize no set values to DBNull.Value
                        foreach (SqlCeParameter p in cmd.Parameters)
                        {
                            // Nullable arguments, such as a null temperatureID or
                            // weatherStationID, would otherwise be sent as null. Here they are
                            // stored as database NULL instead.
                            if (p.Value == null)
                            {
                                p.Value = DBNull.Value;
                            }
                        }
                        // rows stays 0 if ExecuteNonQuery throws and ExceptionManager returns. In
                        // that case the identity step is skipped and the empty profile is
                        // returned.
                        rows = cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // Any exception from parameter setup or execution is passed to
                        // ExceptionManager, tagged with the method name and the SQL text.
                        ExceptionManager(ex, "AddProfile " + query);
                    }
                }
                // If insert successful, retrieves its auto-generated identity
                if (rows == 1)
                {
                    // @@IDENTITY returns the last identity value generated on this connection,
                    // which is the ID of the row just inserted.
                    query = "SELECT @@IDENTITY";
                    Int32 identity = 0;
                    using (SqlCeCommand cmd = new SqlCeCommand(query, SqlCeConnectionInstance))
                    {
                        try
                        {
                            // The scalar is converted through its string form to Int32. If this
                            // step fails and ExceptionManager returns, identity stays 0 and the
                            // returned profile and its extensions carry ID 0.
                            identity = Int32.Parse(cmd.ExecuteScalar().ToString());
                        }
                        catch (Exception ex)
                        {
                            ExceptionManager(ex, "AddProfile " + query);
                        }
                    }
                    // The returned object mirrors the arguments rather than re-reading the row.
                    // The extension list starts empty and is filled just below.
                    newProfile = new ProfileBOV9(identity, name, description, password, protectClient, protectClientExit, protectSettings,
                            protectDefaultGroup, orderMode, defaultGroupID, favoriteID, temperatureID, weatherStationID, confirmations,
                            favoritesButtonsMode, displayOverviewMenuItem,
                            displayGroupsMenuItem, displaySequencesMenuItem, displayCamerasMenuItem,
                            displaySettingsMenuItem, displaySecurityMenuItem, displayEnergyMenuItem,
                            language, backgroundID, isDefaultProfile, allowSequenceEdition,
                            amPmMode, theme, version, new List<ProfileExtensionBO>());
                    // Add default extensions to profile
                    newProfile.Extensions.Add(CreateExtension(newProfile.ID, ProfileExtensionTypes.ClientPC, String.Format(ProfileExtensionResources.ClientPCConfiguration, new object[] { true, 0, 0, 0, 13, 1, 0, 0 })));
                    // Each default extension is made by CreateExtension from a resource format
                    // string filled with fixed values. NORMAL_FIELD_SIZE is among the values
                    // passed for the Domotouch8 configuration. The order of these format arguments
                    // must match the placeholders in the resource strings.
                    newProfile.Extensions.Add(CreateExtension(newProfile.ID, ProfileExtensionTypes.Domotouch8, String.Format(ProfileExtensionResources.Domotouch8Configuration, 1, 0, 1, 1, 0, 0, false, new DateTime(1753, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks, true, 2, false, 20, true, NORMAL_FIELD_SIZE)));
                    newProfile.Extensions.Add(CreateExtension(newProfile.ID, ProfileExtensionTypes.Common, String.Format(ProfileExtensionResources.CommonConfiguration, new object[] { true, true, true, true })));
                    // The handler is raised while the lock is still held, after the extensions are
                    // attached, so subscribers see the complete profile.
                    if (OnProfileChanged != null)
                    {
                        OnProfileChanged(ChangeActionEvent.Add, newProfile);
                    }
                }
            }
            // When the insert did not succeed, this is the parameterless-constructed ProfileBOV9,
            // not null.
            return newProfile;
        }

        /// <summary>
        /// Overwrites every column of the profile row whose ID is profile.ID with the object's
        /// values. On a one-row match it may also save the extensions and raise an Update event.
        /// Nothing is returned, so callers cannot tell from the result whether any row matched.
        /// </summary>
        public void SetProfile(ProfileBOV9 profile)
        {
            Regex pswReg = new Regex(@"^[0-9]{4}$");

            // These are the same field rules as AddProfile, applied to the object. A null profile
            // is rejected here, before any property is read.
            if (profile == null || String.IsNullOrEmpty(profile.Name) || profile.Name.Length > NORMAL_FIELD_SIZE || profile.Description == null || profile.Description.Length > 200 ||
                String.IsNullOrEmpty(profile.Password) || profile.Password.Length > 4 || !pswReg.IsMatch(profile.Password) || profile.FavoriteID < 0 ||
                profile.DefaultGroupID < 0 || string.IsNullOrEmpty(profile.Language) || profile.BackgroundID == null)
            {
                throw new DALExceptionInvalidParameter("SetProfile invalid parameters");
            }

            string query = @"UPDATE Profile SET Name=@Name, Description=@Description, Password=@Password,
                                ProtectClient=@ProtectClient, ProtectClientExit=@ProtectClientExit, ProtectSettings=@ProtectSettings,
                                ProtectDefaultGroup=@ProtectDefaultGroup, OrderMode=@OrderMode, DefaultGroupID=@DefaultGroupID,
                                FavoriteID=@FavoriteID, TemperatureID=@TemperatureID, WeatherStationID=@WeatherStationID, Confirmations=@Confirmations,
                                DisplayFavoritesButtonsMode=@DisplayFavoritesButtonsMode,
                                DisplayOverviewMenuItem=@DisplayOverviewMenuItem, DisplayGroupsMenuItem=@DisplayGroupsMenuItem,
                                DisplaySequencesMenuItem=@DisplaySequencesMenuItem, DisplayCamerasMenuItem=@DisplayCamerasMenuItem,
                                DisplaySettingsMenuItem=@DisplaySettingsMenuItem, DisplaySecurityMenuItem=@DisplaySecurityMenuItem, 
                                DisplayEnergyMenuItem=@DisplayEnergyMenuItem, Language=@Language, BackgroundID=@BackgroundID,
                                IsDefaultProfile=@IsDefaultProfile, allowsequenceedition=@allowsequenceedition, 
                                AmPmMode=@AmPmMode, GraphicalTheme=@GraphicalTheme, Version=@Version
                                WHERE ID=@ProfileID";
            int rows = 0;
            lock (this)
            {
                using (SqlCeCommand cmd = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    try
                    {
                        cmd.Parameters.Add("@Name", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@Description", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@Password", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@ProtectClient", SqlDbType.Bit);
                        cmd.Parameters.Add("@ProtectClientExit", SqlDbType.Bit);
                        cmd.Parameters.Add("@ProtectSettings", SqlDbType.Bit);
                        cmd.Parameters.Add("@ProtectDefaultGroup", SqlDbType.Bit);
                        cmd.Parameters.Add("@OrderMode", SqlDbType.Int);
                        cmd.Parameters.Add("@DefaultGroupID", SqlDbType.Int);
                        cmd.Parameters.Add("@FavoriteID", SqlDbType.Int);
                        cmd.Parameters.Add("@TemperatureID", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@WeatherStationID", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@Confirmations", SqlDbType.Bit);
                        cmd.Parameters.Add("@DisplayFavoritesButtonsMode", SqlDbType.Int);
                        cmd.Parameters.Add("@DisplayOverviewMenuItem", SqlDbType.Bit);
                        cmd.Parameters.Add("@DisplayGroupsMenuItem", SqlDbType.Bit);
                        cmd.Parameters.Add("@DisplaySequencesMenuItem", SqlDbType.Bit);
                        cmd.Parameters.Add("@DisplayCamerasMenuItem", SqlDbType.Bit);
                        cmd.Parameters.Add("@DisplaySettingsMenuItem", SqlDbType.Bit);
                        cmd.Parameters.Add("@DisplaySecurityMenuItem", SqlDbType.Bit);
                        cmd.Parameters.Add("@DisplayEnergyMenuItem", SqlDbType.Bit);
                        cmd.Parameters.Add("@Language", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@BackgroundID", SqlDbType.NVarChar);
                        cmd.Parameters.Add("@ProfileID", SqlDbType.Int); // Condition operand
                        cmd.Parameters.Add("@IsDefaultProfile", SqlDbType.Bit);
                        cmd.Parameters.Add("@allowsequenceedition", SqlDbType.Bit);
                        cmd.Parameters.Add("@AmPmMode", SqlDbType.Bit);
                        cmd.Parameters.Add("@GraphicalTheme", SqlDbType.Int);
                        cmd.Parameters.Add("@Version", SqlDbType.BigInt);
                        cmd.Prepare();
                        // After validation, Name, Description, Password and Language cannot be
                        // null. The null checks matter for TemperatureID, WeatherStationID and
                        // BackgroundID. Null temperature or weather station IDs become empty
                        // strings here, whereas AddProfile stores them as database NULL.
                        cmd.Parameters["@Name"].Value = profile.Name == null ? string.Empty : profile.Name;
                        cmd.Parameters["@Description"].Value = profile.Description == null ? string.Empty : profile.Description;
                        cmd.Parameters["@Password"].Value = profile.Password == null ? string.Empty : profile.Password;
                        cmd.Parameters["@ProtectClient"].Value = profile.ProtectClient;
                        cmd.Parameters["@ProtectClientExit"].Value = profile.ProtectClientExit;
                        cmd.Parameters["@ProtectSettings"].Value = profile.ProtectSettings;
                        cmd.Parameters["@ProtectDefaultGroup"].Value = profile.ProtectDefaultGroup;
                        cmd.Parameters["@OrderMode"].Value = (int)profile.OrderModeV2;
                        cmd.Parameters["@DefaultGroupID"].Value = profile.DefaultGroupID;
                        cmd.Parameters["@FavoriteID"].Value = profile.FavoriteID;
                        cmd.Parameters["@TemperatureID"].Value = profile.TemperatureID == null ? string.Empty : profile.TemperatureID;
                        cmd.Parameters["@WeatherStationID"].Value = profile.WeatherStationID == null ? string.Empty : profile.WeatherStationID;
                        cmd.Parameters["@Confirmations"].Value = profile.Confirmations;
                        cmd.Parameters["@DisplayFavoritesButtonsMode"].Value = (int)profile.DisplayFavoritesButtonsMode;
                        cmd.Parameters["@DisplayOverviewMenuItem"].Value = profile.DisplayOverviewMenuItem;
                        cmd.Parameters["@DisplayGroupsMenuItem"].Value = profile.DisplayGroupsMenuItem;
                        cmd.Parameters["@DisplaySequencesMenuItem"].Value = profile.DisplaySequencesMenuItem;
                        cmd.Parameters["@DisplayCamerasMenuItem"].Value = profile.DisplayCamerasMenuItem;
                        cmd.Parameters["@DisplaySettingsMenuItem"].Value = profile.DisplaySettingsMenuItem;
                        cmd.Parameters["@DisplaySecurityMenuItem"].Value = profile.DisplaySecurityMenuItem;
                        cmd.Parameters["@DisplayEnergyMenuItem"].Value = profile.DisplayEnergyMenuItem;
                        cmd.Parameters["@Language"].Value = profile.Language == null ? string.Empty : profile.Language;
                        cmd.Parameters["@BackgroundID"].Value = profile.BackgroundID == null ? string.Empty : profile.BackgroundID;
                        // @ProfileID is only used in the WHERE clause. If no row has this ID,
                        // nothing is updated and rows is 0.
                        cmd.Parameters["@ProfileID"].Value = profile.ID;
                        cmd.Parameters["@IsDefaultProfile"].Value = profile.IsDefaultProfile;
                        cmd.Parameters["@allowsequenceedition"].Value = profile.AllowSequenceEdition;
                        cmd.Parameters["@AmPmMode"].Value = profile.AmPmMode;
                        cmd.Parameters["@GraphicalTheme"].Value = (int)profile.Theme;

                        // A zero Version is replaced with the current local time in ticks. This
                        // changes the caller's object as well, so the Version it holds afterwards
                        // matches the stored value.
                        if (profile.Version == 0)
                        {
                            profile.Version = DateTime.Now.Ticks;
                        }
                        cmd.Parameters["@Version"].Value = profile.Version;

                        // Initialize no set values to DBNull.Value
                        foreach (SqlCeParameter p in cmd.Parameters)
                        {
                            if (p.Value == null)
                            {
                                p.Value = DBNull.Value;
                            }
                        }
                        // The update and any extension writes run inside the same lock, so no
                        // other call on this instance can interleave between them.
                        rows = cmd.ExecuteNonQuery();
                        // Extensions are written only when exactly one row was updated and a
                        // handler is subscribed to OnProfileChanged. With no subscriber, only the
                        // profile row itself is updated.
                        if (rows == 1 && OnProfileChanged != null)
                        {
                            // If profile extensions objects are provided, then set their values
                            if (profile.Extensions != null)
                            {
                                // Each extension is saved through SetProfileExtension, in list
                                // order. A null Extensions list skips this step, while the profile
                                // row stays updated.
                                profile.Extensions.ForEach(ext => SetProfileExtension(ext, false));
                            }
                            OnProfileChanged(ChangeActionEvent.Update, profile);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the update, the extension writes or the handler all end
                        // up in ExceptionManager.
                        ExceptionManager(ex, "SetProfile " + query);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes one profile by ID and deletes the given favorite. The profile's extensions are
        /// removed by the database cascade. Both IDs must be non-negative, or
        /// DALExceptionInvalidParameter is thrown before the lock.
        /// </summary>
        public void RemoveProfile(int profileID, int favoriteID)
        {
            if (profileID < 0 || favoriteID < 0)
            {
                throw new DALExceptionInvalidParameter("InvalidParameters for RemoveProfile");
            }

            int rows;
            lock (this)
            {
                // More profile's related data (its extensions) are removed by cascading effect.
                rows = NonQueryRequest("DELETE FROM Profile WHERE ID = @id", new SqlCeParameter("@id", SqlDbType.Int) { Value = profileID });

                // The favorite is removed whatever the delete returned, so it goes even when no
                // profile row matched profileID.
                RemoveFavorite(favoriteID);

                if (rows == 1 && OnProfileChanged != null)
                {
                    // The Remove event carries only the deleted ID; every other field of this
                    // object holds empty or default values. Subscribers should rely only on ID.
                    ProfileBOV9 prof = new ProfileBOV9(profileID, null, null, null, false, false, false, false, OrderModeV2.Alpha, 0, 0, null, null, false, DisplayFavoritesButtonsMode.ShowAll, false, false, false, false, false, false, false, null, null, false, true, false, GraphicalThemes.Default, 0, new List<ProfileExtensionBO>());
                    OnProfileChanged(ChangeActionEvent.Remove, prof);
                }
            }
        }

        

        /// <summary>
        /// Deletes several profiles and their favorites in one pass and returns the number of
        /// profile rows deleted. Any exception inside is logged and turned into a return value of
        /// 0, so this method does not throw after validation. Null or empty lists throw
        /// DALExceptionInvalidParameter.
        /// </summary>
        public int RemoveProfiles(List<int> profilesID, List<int> favoritesID)
        {
            if (profilesID == null || profilesID.Count <= 0 || favoritesID == null || favoritesID.Count <= 0)
            {
                throw new DALExceptionInvalidParameter("RemoveProfiles profilesID Invalid");
            }

            int rows;
            try
            {
                lock (this)
                {
                    // The delete is filtered on the id column by the values in profilesID.
                    rows = NonQueryRequestWithListFilter("DELETE FROM Profile", "id", SqlDbType.Int, profilesID);
                    // Favorites are removed whatever the profile delete returned.
                    RemoveFavorites(favoritesID);

                    // As soon as any row was deleted, a Remove event is raised for every ID in
                    // profilesID, including IDs that matched no row. For example, the list [3, 7]
                    // with only 3 present gives rows 1 but two events.
                    if (rows > 0)
                    {
                        // Each event gets its own object carrying only the profile ID, built the
                        // same way as in RemoveProfile.
                        profilesID.ForEach(profileID =>
                        {
                            ProfileBOV9 prof = new ProfileBOV9(profileID, null, null, null, false, false, false, false, OrderModeV2.Alpha, 0, 0, null, null, false, DisplayFavoritesButtonsMode.ShowAll, false, false, false, false, false, false, false, null, null, false, true, false, GraphicalThemes.Default, 0, new List<ProfileExtensionBO>());
                            if (OnProfileChanged != null)
                            {
                                OnProfileChanged(ChangeActionEvent.Remove, prof);
                            }
                        });
                    }
                    return rows;
                }
            }
            catch (Exception ex)
            {
                // Leaving the lock block through an exception releases the lock before this
                // handler runs. A failure in the delete, the favorites removal or an event handler
                // returns 0, even if some rows were already deleted.
                logger.Error("RemoveProfiles", ex);
                return 0;
            }
        }

        /// <summary>
        /// this stream will contains the profile's group sorting information
        /// </summary>
        /// <param name="profileId"></param>
        /// <returns></returns>
        public Stream GetProfileSortingOrder(int profileId)
        {
           // GetProfileStream is given the sortmodifications column and the method name as the
           // label for this call.
           return GetProfileStream(profileId, "sortmodifications", "GetProfileSortingOrder");
        }

        /// <summary>
        /// Returns the stream from the profile's CamerasDashboard column. The stream is fetched the
        /// same way as the sorting order, differing only in the column and the label.
        /// </summary>
        public Stream GetProfileCamerasDashboard(int profileId)
        {
            return GetProfileStream(profileId, "CamerasDashboard", "GetProfileCamerasDashboard");
        }
        #endregion Profile manager
        #endregion Implementation Interface IDAL
    }
}
