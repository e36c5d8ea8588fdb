/*
 * Holds a profile's settings in the V3 layout and can convert a ProfileBOV9 down to it. The
 * conversion constructor reads p once for each value, so a null p throws NullReferenceException at
 * the first read. Most values are copied across unchanged. The full screen flag, screen type,
 * sensibility, footer, item size and the three default views are set to fixed values instead.
 */
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Profile settings in the V3 layout: the V2 settings plus the protection of the client exit.
    /// Theme, version, extensions and custom sort came with V4.
    /// </summary>
    [DataContract]
    public class ProfileBOV3 : AObjectBO
    {
        #region constructors

        public ProfileBOV3() { }

        /// <summary>
        /// Converts a ProfileBOV9. The settings both versions hold are copied; the screen and view
        /// settings V9 lacks get the same fixed values as in the V4 to V9 conversions of ProfileBOV2.
        /// </summary>
        public ProfileBOV3(ProfileBOV9 p)
        {
            // ID and Name are written through the inherited fields m_ID and m_Name, which this
            // class does not declare. The remaining values go through the properties below.
            m_ID = p.ID;
            m_Name = p.Name;
            Description = p.Description;
            Password = p.Password;
            ProtectClient = p.ProtectClient;
            ProtectClientExit = p.ProtectClientExit;
            ProtectSettings = p.ProtectSettings;
            ProtectDefaultGroup = p.ProtectDefaultGroup;
            OrderModeV2 = p.OrderModeV2;
            DefaultGroupID = p.DefaultGroupID;
            FavoriteID = p.FavoriteID;
            TemperatureID = p.TemperatureID;
            Confirmations = p.Confirmations;
            DisplayFavoritesButtonsMode = p.DisplayFavoritesButtonsMode;
            DisplayOverviewMenuItem = p.DisplayOverviewMenuItem;
            DisplayGroupsMenuItem = p.DisplayGroupsMenuItem;
            DisplaySequencesMenuItem = p.DisplaySequencesMenuItem;
            DisplayCamerasMenuItem = p.DisplayCamerasMenuItem;
            DisplaySettingsMenuItem = p.DisplaySettingsMenuItem;
            // FullScreenMode and ScreenType take fixed values and read nothing from p, so every
            // converted profile gets the same two values.
            FullScreenMode = false;
            Language = p.Language;
            ScreenType = ScreenTypes.Normal;
            BackgroundID = p.BackgroundID;
            IsDefaultProfile = p.IsDefaultProfile;
            // ScreenSensibility, the footer, the item size and the three default views are fixed
            // in the same way. Every converted profile gets these values, whatever p holds.
            ScreenSensibility = 13;
            FooterVisibility = VisibilityEnum.Hide;
            ItemSize = ItemSize.Small;
            DefaultCameraView = CameraView.Thumbnails;
            DefaultGroupView = GroupView.BigButtons;
            DefaultSequenceView = SequenceView.BigButtons;
            // AllowSequenceEdition is copied from p after the fixed block. Its place in the list
            // changes nothing, since each assignment stands alone.
            AllowSequenceEdition = p.AllowSequenceEdition;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Plain auto-properties with no validation: null strings and any enum value are stored as
        /// given, and none of them are checked against each other.
        /// </summary>
        public string Description { get; set; }
        public string Password { get; set; }
        public bool ProtectClient { get; set; }
        public bool ProtectClientExit { get; set; }
        public bool ProtectSettings { get; set; }
        public bool ProtectDefaultGroup { get; set; }
        public OrderModeV2 OrderModeV2 { get; set; }
        public int DefaultGroupID { get; set; }
        public int FavoriteID { get; set; }
        public string TemperatureID { get; set; }
        public bool Confirmations { get; set; }
        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode { get; set; }
        public bool DisplayOverviewMenuItem { get; set; }
        public bool DisplayGroupsMenuItem { get; set; }
        public bool DisplaySequencesMenuItem { get; set; }
        public bool DisplayCamerasMenuItem { get; set; }
        public bool DisplaySettingsMenuItem { get; set; }
        public bool FullScreenMode { get; set; }
        public string Language { get; set; }
        public ScreenTypes ScreenType { get; set; }
        public string BackgroundID { get; set; }
        public bool IsDefaultProfile { get; set; }
        public int ScreenSensibility { get; set; }
        public VisibilityEnum FooterVisibility { get; set; }
        public ItemSize ItemSize { get; set; }
        public GroupView DefaultGroupView { get; set; }
        public SequenceView DefaultSequenceView { get; set; }
        public CameraView DefaultCameraView { get; set; }
        public bool AllowSequenceEdition { get; set; }

        #endregion
    }
}
