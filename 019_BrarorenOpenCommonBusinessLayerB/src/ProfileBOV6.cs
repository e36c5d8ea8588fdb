/*
 * Carries one profile's settings on top of AObjectBO, which holds the id and name: password,
 * protection flags, order mode, group, favorite and temperature ids, menu flags, language,
 * background, theme, extensions, a version and two opaque byte arrays. Two constructors take every
 * value explicitly. One constructor each turns a ProfileBO, or a ProfileBOV2 through ProfileBOV9,
 * into this shape. Where a conversion does not read a setting from its source, it writes a fixed
 * value instead. Every conversion is shallow: lists and arrays it copies stay shared with the
 * source object.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    [DataContract()]
    public class ProfileBOV6 : Braroren.Open.Common.BusinessLayer.BusinessObjects.AObjectBO
    {
        private String m_Description;
        /// <summary>
        /// Kept as the string the caller supplies; nothing in this class checks or changes it.
        /// </summary>
        private String m_Password;
        private bool m_ProtectClient;
        private bool m_ProtectClientExit;
        private bool m_ProtectSettings;
        private bool m_ProtectDefaultGroup;
        /// <summary>
        /// The ProfileBO conversion is the one constructor that writes a fixed value here instead
        /// of copying or taking an argument.
        /// </summary>
        private OrderModeV2 m_OrderModeV2;
        private int m_DefaultGroupID;
        private int m_FavoriteID;
        /// <summary>
        /// A string id, unlike the Int32 DefaultGroupID and FavoriteID, and every conversion copies
        /// it through unchanged.
        /// </summary>
        private String m_TemperatureID;
        private bool m_Confirmations;
        private DisplayFavoritesButtonsMode m_DisplayFavoritesButtonsMode;
        private bool m_DisplayOverviewMenuItem;
        private bool m_DisplayGroupsMenuItem;
        private bool m_DisplaySequencesMenuItem;
        private bool m_DisplayCamerasMenuItem;
        private bool m_DisplaySettingsMenuItem;
        private bool m_DisplaySecurityMenuItem;
        private String m_Language;
        private String m_BackgroundID;
        /// <summary>
        /// Only a flag carried with the profile; nothing in this class keeps it unique among
        /// profiles.
        /// </summary>
        private bool m_IsDefaultProfile;
        private bool m_AllowSequenceEdition;
        private GraphicalThemes m_Theme;
        /// <summary>
        /// The parameterless, id-only, ProfileBOV3, ProfileBOV2 and ProfileBO constructors create
        /// an empty list here. The others take the list by reference from the caller or source, so
        /// it may be null or shared.
        /// </summary>
        private List<ProfileExtensionBO> m_Extensions;
        /// <summary>
        /// Copied from ProfileBOV4 and later sources. The ProfileBO, ProfileBOV2 and ProfileBOV3
        /// conversions stamp it with DateTime.Now.Ticks instead, a count of 100-nanosecond
        /// intervals, so two conversions one millisecond apart get versions 10,000 apart.
        /// </summary>
        private Int64 m_Version;

        /// <summary>
        /// Opaque byte payload. This class never reads its contents and only stores the reference.
        /// It stays null unless a constructor argument, a copied source value or the setter
        /// provides one.
        /// </summary>
        private Byte[] m_CustomSort;

        /// <summary>
        /// Opaque byte payload like CustomSort, but only the second explicit constructor and the
        /// ProfileBOV6 through ProfileBOV9 conversions can fill it. Every other constructor leaves
        /// it null.
        /// </summary>
        private Byte[] m_CamerasDashboard; 

        /// <summary>
        /// Leaves every setting at its type default (false, 0, null, enum value zero), except
        /// Extensions. Extensions gets an empty list, so items can be added without a null check.
        /// </summary>
        public ProfileBOV6()
        {
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort=null;
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Builds a profile from explicit values and passes id, name and null to the AObjectBO
        /// constructor. The extensions list is kept by reference, and both byte arrays start out
        /// null.
        /// </summary>
        public ProfileBOV6(Int32 id, String name, String description, String password, Boolean protectClient, Boolean protectClientExit,
            Boolean protectSettings, Boolean protectDefaultGroup, OrderModeV2 orderMode, Int32 defaultGroupID, Int32 favoriteID, String temperatureID,
            Boolean confirmations, DisplayFavoritesButtonsMode favoritesButtonsMode, Boolean displayOverviewMenuItem, Boolean displayGroupsMenuItem, Boolean displaySequencesMenuItem, Boolean displayCamerasMenuItem,
            Boolean displaySettingsMenuItem, Boolean displaySecurityMenuItem, String language, String backgroundID, bool isDefaultProfile, bool allowSequenceEdition, GraphicalThemes theme, Int64 version, List<ProfileExtensionBO> extensions)
            : base(id, name, null)
        {
            m_Description = description;
            m_Password = password;
            m_ProtectClient = protectClient;
            m_ProtectClientExit = protectClientExit;
            m_ProtectSettings = protectSettings;
            m_ProtectDefaultGroup = protectDefaultGroup;
            m_OrderModeV2 = orderMode;
            m_DefaultGroupID = defaultGroupID;
            m_FavoriteID = favoriteID;
            m_TemperatureID=temperatureID;
            m_Confirmations = confirmations;
            m_DisplayFavoritesButtonsMode = favoritesButtonsMode;
            m_DisplayOverviewMenuItem = displayOverviewMenuItem;
            m_DisplayGroupsMenuItem = displayGroupsMenuItem;
            m_DisplaySequencesMenuItem = displaySequencesMenuItem;
            m_DisplayCamerasMenuItem = displayCamerasMenuItem;
            m_DisplaySettingsMenuItem = displaySettingsMenuItem;
            m_DisplaySecurityMenuItem = displaySecurityMenuItem;
            m_Language = language;
            m_BackgroundID = backgroundID;
            m_IsDefaultProfile = isDefaultProfile;
            m_AllowSequenceEdition = allowSequenceEdition;
            m_Theme = theme;
            m_Version = version;
            m_Extensions = extensions;
            // Both byte arrays are null here because this overload has no parameters for them; the
            // next overload accepts them.
            m_CustomSort = null;
            m_CamerasDashboard=null;
        }

        /// <summary>
        /// Same as the previous constructor but also takes customSort and camerasDashboard. Both
        /// arrays are stored by reference, so changes the caller makes to them afterwards show in
        /// this profile.
        /// </summary>
        public ProfileBOV6(Int32 id, String name, String description, String password, Boolean protectClient, Boolean protectClientExit,
            Boolean protectSettings, Boolean protectDefaultGroup, OrderModeV2 orderMode, Int32 defaultGroupID, Int32 favoriteID, String temperatureID,
            Boolean confirmations, DisplayFavoritesButtonsMode favoritesButtonsMode, Boolean displayOverviewMenuItem, Boolean displayGroupsMenuItem, Boolean displaySequencesMenuItem, Boolean displayCamerasMenuItem,
            Boolean displaySettingsMenuItem, Boolean displaySecurityMenuItem, String language, String backgroundID, bool isDefaultProfile, bool allowSequenceEdition, GraphicalThemes theme, Int64 version, List<ProfileExtensionBO> extensions, Byte[] customSort, Byte[] camerasDashboard)
            : base(id, name, null)
        {
            m_Description = description;
            m_Password = password;
            m_ProtectClient = protectClient;
            m_ProtectClientExit = protectClientExit;
            m_ProtectSettings = protectSettings;
            m_ProtectDefaultGroup = protectDefaultGroup;
            m_OrderModeV2 = orderMode;
            m_DefaultGroupID = defaultGroupID;
            m_FavoriteID = favoriteID;
            m_TemperatureID = temperatureID;
            m_Confirmations = confirmations;
            m_DisplayFavoritesButtonsMode = favoritesButtonsMode;
            m_DisplayOverviewMenuItem = displayOverviewMenuItem;
            m_DisplayGroupsMenuItem = displayGroupsMenuItem;
            m_DisplaySequencesMenuItem = displaySequencesMenuItem;
            m_DisplayCamerasMenuItem = displayCamerasMenuItem;
            m_DisplaySettingsMenuItem = displaySettingsMenuItem;
            m_DisplaySecurityMenuItem = displaySecurityMenuItem;
            m_Language = language;
            m_BackgroundID = backgroundID;
            m_IsDefaultProfile = isDefaultProfile;
            m_AllowSequenceEdition = allowSequenceEdition;
            m_Theme = theme;
            m_Version = version;
            m_Extensions = extensions;
            m_CustomSort = customSort;
            m_CamerasDashboard = camerasDashboard;
        }

        /// <summary>
        /// Converts a ProfileBOV9 by copying every setting, including both byte arrays. The
        /// AObjectBO parameterless constructor runs first, then id and name are written straight
        /// into the inherited fields. A null p throws NullReferenceException.
        /// </summary>
        public ProfileBOV6(ProfileBOV9 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectClientExit = p.ProtectClientExit;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            m_OrderModeV2 = p.OrderModeV2;
            m_DefaultGroupID = p.DefaultGroupID;
            m_FavoriteID = p.FavoriteID;
            m_TemperatureID = p.TemperatureID;
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            // Shared reference, not a copy: from here on the new profile and p hold the same
            // Extensions list, and the same holds for both byte arrays.
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
            m_CamerasDashboard = p.CamerasDashboard;
        }

        /// <summary>
        /// Same field-for-field shallow copy as the ProfileBOV9 conversion, reading from a
        /// ProfileBOV8.
        /// </summary>
        public ProfileBOV6(ProfileBOV8 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectClientExit = p.ProtectClientExit;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            m_OrderModeV2 = p.OrderModeV2;
            m_DefaultGroupID = p.DefaultGroupID;
            m_FavoriteID = p.FavoriteID;
            m_TemperatureID = p.TemperatureID;
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
            m_CamerasDashboard = p.CamerasDashboard;
        }

        /// <summary>
        /// Same shallow copy again for a ProfileBOV7 source, with no fixed values filled in.
        /// </summary>
        public ProfileBOV6(ProfileBOV7 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectClientExit = p.ProtectClientExit;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            m_OrderModeV2 = p.OrderModeV2;
            m_DefaultGroupID = p.DefaultGroupID;
            m_FavoriteID = p.FavoriteID;
            m_TemperatureID = p.TemperatureID;
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
            m_CamerasDashboard = p.CamerasDashboard;
        }

        /// <summary>
        /// Copy constructor. The result shares its Extensions list and both byte arrays with p, so
        /// changing the list or an array through either object changes it for both.
        /// </summary>
        public ProfileBOV6(ProfileBOV6 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectClientExit = p.ProtectClientExit;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            m_OrderModeV2 = p.OrderModeV2;
            m_DefaultGroupID = p.DefaultGroupID;
            m_FavoriteID = p.FavoriteID;
            m_TemperatureID = p.TemperatureID;
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
            m_CamerasDashboard = p.CamerasDashboard;
        }

        /// <summary>
        /// Converts a ProfileBOV5 by copying everything it reads, CustomSort included.
        /// CamerasDashboard is the one field not read from p.
        /// </summary>
        public ProfileBOV6(ProfileBOV5 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectClientExit = p.ProtectClientExit;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            m_OrderModeV2 = p.OrderModeV2;
            m_DefaultGroupID = p.DefaultGroupID;
            m_FavoriteID = p.FavoriteID;
            m_TemperatureID = p.TemperatureID;
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = p.DisplaySecurityMenuItem;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
            // Set to null rather than read from p, so a profile converted from ProfileBOV5 always
            // starts without a dashboard payload.
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Converts a ProfileBOV4. Like the ProfileBOV5 conversion it leaves CamerasDashboard null,
        /// and it also does not read DisplaySecurityMenuItem from p.
        /// </summary>
        public ProfileBOV6(ProfileBOV4 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectClientExit = p.ProtectClientExit;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            m_OrderModeV2 = p.OrderModeV2;
            m_DefaultGroupID = p.DefaultGroupID;
            m_FavoriteID = p.FavoriteID;
            m_TemperatureID = p.TemperatureID;
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            // Fixed to true, so DisplaySecurityMenuItem is true for every profile converted from
            // ProfileBOV4, ProfileBOV3, ProfileBOV2 or ProfileBO.
            m_DisplaySecurityMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = p.Theme;
            m_Version = p.Version;
            m_Extensions = p.Extensions;
            m_CustomSort = p.CustomSort;
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Converts a ProfileBOV3 and reads fewer settings than the later conversions. Theme,
        /// version, extensions and both byte arrays get fixed starting values instead of values
        /// from p.
        /// </summary>
        public ProfileBOV6(ProfileBOV3 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectClientExit = p.ProtectClientExit;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            m_OrderModeV2 = p.OrderModeV2;
            m_DefaultGroupID = p.DefaultGroupID;
            m_FavoriteID = p.FavoriteID;
            m_TemperatureID = p.TemperatureID;
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            // Not read from p. Every profile converted from ProfileBOV3, ProfileBOV2 or ProfileBO
            // starts with GraphicalThemes.Default.
            m_Theme = GraphicalThemes.Default;
            // The version becomes the moment of conversion in local clock ticks. Converting the
            // same source twice yields two different versions, and the value depends on the
            // machine's clock and time zone.
            m_Version = DateTime.Now.Ticks;
            // A new empty list, not shared with the source, so extensions added later belong to
            // this profile alone.
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Converts a ProfileBOV2 with the same fixed values as the ProfileBOV3 conversion, plus
        /// one more: ProtectClientExit is not read from p.
        /// </summary>
        public ProfileBOV6(ProfileBOV2 p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            // Fixed to true for ProfileBOV2 and ProfileBO sources, whatever ProtectClient, which
            // is still copied, holds in p.
            m_ProtectClientExit = true;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            m_OrderModeV2 = p.OrderModeV2;
            m_DefaultGroupID = p.DefaultGroupID;
            m_FavoriteID = p.FavoriteID;
            m_TemperatureID = p.TemperatureID;
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = GraphicalThemes.Default;
            m_Version = DateTime.Now.Ticks;
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Converts a ProfileBO. It adds one more fixed value to those of the ProfileBOV2
        /// conversion: the order mode.
        /// </summary>
        public ProfileBOV6(ProfileBO p)
        {
            m_ID = p.ID;
            m_Name = p.Name;
            m_Description = p.Description;
            m_Password = p.Password;
            m_ProtectClient = p.ProtectClient;
            m_ProtectClientExit = true;
            m_ProtectSettings = p.ProtectSettings;
            m_ProtectDefaultGroup = p.ProtectDefaultGroup;
            // Not read from p. Every profile converted from ProfileBO gets
            // OrderModeV2.ManualByRoom, while DefaultGroupID and FavoriteID are still copied.
            m_OrderModeV2 = OrderModeV2.ManualByRoom;
            m_DefaultGroupID = p.DefaultGroupID;
            m_FavoriteID = p.FavoriteID;
            m_TemperatureID = p.TemperatureID;
            m_Confirmations = p.Confirmations;
            m_DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            m_DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            m_DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            m_DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            m_DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            m_DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            m_DisplaySecurityMenuItem = true;
            m_Language = p.Language;
            m_BackgroundID = p.BackgroundID;
            m_IsDefaultProfile = p.IsDefaultProfile;
            m_AllowSequenceEdition = p.AllowSequenceEdition;
            m_Theme = GraphicalThemes.Default;
            m_Version = DateTime.Now.Ticks;
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
            m_CamerasDashboard = null;
        }

        /// <summary>
        /// Sets only the id. Name and the other settings keep their type defaults, and Extensions
        /// is an empty list. CamerasDashboard is null by field default even though only CustomSort
        /// is set explicitly.
        /// </summary>
        public ProfileBOV6(Int32 id)
        {
            // Written directly to the inherited field after the AObjectBO parameterless
            // constructor has run.
            m_ID = id;
            m_Extensions = new List<ProfileExtensionBO>();
            m_CustomSort = null;
        }

        /// <summary>
        /// Plain pass-through properties follow. No setter validates, copies or raises a
        /// notification, so null strings, any enum value and any ids are accepted as given.
        /// </summary>
        public String Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public String Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        public bool ProtectClient
        {
            get { return m_ProtectClient; }
            set { m_ProtectClient = value; }
        }

        /// <summary>
        /// Conversions from ProfileBOV2 and ProfileBO set it true; the other constructors copy it
        /// or take it from an argument, and the parameterless and id-only ones leave it false.
        /// </summary>
        public bool ProtectClientExit
        {
            get { return m_ProtectClientExit; }
            set { m_ProtectClientExit = value; }
        }

        public bool ProtectSettings
        {
            get { return m_ProtectSettings; }
            set { m_ProtectSettings = value; }
        }

        public bool ProtectDefaultGroup
        {
            get { return m_ProtectDefaultGroup; }
            set { m_ProtectDefaultGroup = value; }
        }

        /// <summary>
        /// The property shares its name with its type OrderModeV2, so inside this class C# resolves
        /// that name to the property or the enum depending on context.
        /// </summary>
        public OrderModeV2 OrderModeV2
        {
            get { return m_OrderModeV2; }
            set { m_OrderModeV2 = value; }
        }

        /// <summary>
        /// Holds whatever id a constructor or caller gave; nothing here checks that it refers to an
        /// existing group, and the default is 0.
        /// </summary>
        public Int32 DefaultGroupID
        {
            get { return m_DefaultGroupID; }
            set { m_DefaultGroupID = value; }
        }

        public Int32 FavoriteID
        {
            get { return m_FavoriteID; }
            set { m_FavoriteID = value; }
        }        

        /// <summary>
        /// Starts null with the parameterless and id-only constructors; otherwise it comes from an
        /// argument or is copied from the source profile.
        /// </summary>
        public String TemperatureID
        {
            get { return m_TemperatureID; }
            set { m_TemperatureID = value; }
        }

        public Boolean Confirmations
        {
            get { return m_Confirmations; }
            set { m_Confirmations = value; }
        }

        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode
        {
            get { return m_DisplayFavoritesButtonsMode; }
            set { m_DisplayFavoritesButtonsMode = value; }
        }
        public Boolean DisplayOverviewMenuItem
        {
            get { return m_DisplayOverviewMenuItem; }
            set { m_DisplayOverviewMenuItem = value; }
        }

        public Boolean DisplayGroupsMenuItem
        {
            get { return m_DisplayGroupsMenuItem; }
            set { m_DisplayGroupsMenuItem = value; }
        }

        public Boolean DisplaySequencesMenuItem
        {
            get { return m_DisplaySequencesMenuItem; }
            set { m_DisplaySequencesMenuItem = value; }
        }

        public Boolean DisplayCamerasMenuItem
        {
            get { return m_DisplayCamerasMenuItem; }
            set { m_DisplayCamerasMenuItem = value; }
        }

        public Boolean DisplaySettingsMenuItem
        {
            get { return m_DisplaySettingsMenuItem; }
            set { m_DisplaySettingsMenuItem = value; }
        }

        /// <summary>
        /// False after the parameterless and id-only constructors, but true after any conversion
        /// from ProfileBOV4, ProfileBOV3, ProfileBOV2 or ProfileBO.
        /// </summary>
        public Boolean DisplaySecurityMenuItem
        {
            get { return m_DisplaySecurityMenuItem; }
            set { m_DisplaySecurityMenuItem = value; }
        }

        public String Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }

        public String BackgroundID
        {
            get { return m_BackgroundID; }
            set { m_BackgroundID = value; }
        }

        /// <summary>
        /// Copied as is by every conversion and never recomputed. With the parameterless
        /// constructor it starts false.
        /// </summary>
        public Boolean IsDefaultProfile
        {
            get { return m_IsDefaultProfile; }
            set { m_IsDefaultProfile = value; }
        }

        public bool AllowSequenceEdition
        {
            get { return m_AllowSequenceEdition; }
            set { m_AllowSequenceEdition = value; }
        }

        public GraphicalThemes Theme
        {
            get { return m_Theme; }
            set { m_Theme = value; }
        }

        /// <summary>
        /// Returns the stored list itself, so adding or removing items through it changes this
        /// profile. After a shallow conversion it also changes the source profile. The value is
        /// null if a constructor or the setter was given null.
        /// </summary>
        public List<ProfileExtensionBO> Extensions
        {
            get { return m_Extensions; }
            set { m_Extensions = value; }
        }

        /// <summary>
        /// No setter of the other properties touches it, so Version only changes when it is
        /// assigned here or set by a constructor.
        /// </summary>
        public Int64 Version {
            get { return m_Version; }
            set { m_Version = value; }
        }

        /// <summary>
        /// Returns and accepts the array reference itself, so writes into the returned array change
        /// the profile's data directly.
        /// </summary>
        public Byte[] CustomSort {
            get { return m_CustomSort;}
            set { m_CustomSort=value;}
        }

        /// <summary>
        /// Same reference semantics as CustomSort. Null means no payload was supplied or copied by
        /// the constructor or setter.
        /// </summary>
        public Byte[] CamerasDashboard {
            get { return m_CamerasDashboard; }
            set { m_CamerasDashboard = value; }
        }
    }
}
