/*
 * Defines the abstract base for user profiles: identity, language, default group and device
 * references, protection settings, which sections are displayed, view settings, theme, sorting and
 * notification flags. It derives from Prism's NotificationObject. Every property except
 * ProfileType uses the same setter: compare with the backing field, return on equality, store the
 * value, then raise PropertyChanged for that property name. Derived classes choose the profile
 * kind once through the protected constructor, and ProfileType cannot change afterwards because
 * its setter is private. No setter validates its input, so ranges and cross-field rules are not
 * enforced here.
 */
using System;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.ViewModel;
using Braroren.Domovea.Business.Profiles.Enums;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Evtarix.Business.HouseConfig.Sorting;

namespace Braroren.Domovea.Business.Profiles.Model
{
    /// <summary>
    /// ExtendedProfile
    /// </summary>
    public abstract class ProfileExtended : NotificationObject
    {
        /// <summary>
        /// Backing fields without an initializer hold their type defaults: strings such as m_Name
        /// start as null, bools as false, and the ints and m_Version as 0.
        /// </summary>
        int m_Id;
        string m_Name;
        string m_Description;
        string m_Language;
        bool m_IsDefaultProfile;
        int m_DefaultGroupId;
        string m_TemperatureDevicedId;
        string m_WeatherStationId;
        OrderMode m_OrderMode;
        bool m_IsConfirmationsEnabled;
        string m_BackgroundId;
        int m_FavoriteId;
        string m_ProtectionCode;
        bool m_IsProtectionEnabled;
        bool m_IsProtectionExitEnabled;
        bool m_IsProtectionSettingsEnabled;
        bool m_IsProtectionDefaultGroupEnabled;
        bool m_IsSequenceEditionAllowed;
        bool m_IsDashboardDisplayed;
        bool m_IsDevicesDisplayed;
        bool m_IsSequencesDisplayed;
        bool m_IsCamerasDisplayed;
        bool m_IsSecurityDisplayed;
        bool m_IsEnergyDisplayed;
        bool m_IsSettingsDisplayed;
        DisplayFavoritesButtonsMode m_DisplayFavoritesButtonsMode;
        GraphicalTheme m_Theme ;
        SortIndexes m_CustomSort;
        long m_Version;
        GroupView m_GroupView;
        SequenceView m_SequenceView;
        CameraView m_CameraView;
        DashboardCamera m_DashboardCamera;
        bool m_IsAmPmMode;
        bool m_DisplayDoorphoneNotifications;
        bool m_DisplaySecurityNotifications;
        bool m_DisplayEnergySynthesisOnDashboard;
        bool m_DisplaySequenceNotifications;
        /// <summary>
        /// Initialized to 20, the only backing field here with a non-default starting value.
        /// </summary>
        int m_TimeDisplayForWidgetItem = 20;
        /// <summary>
        /// Protected, so only derived classes construct profiles; DomotouchProfileExtended and
        /// PcProfileExtended pass ProfileType.Domotouch and ProfileType.Pc.
        /// </summary>
        protected ProfileExtended(ProfileType profileType)
        {
            ProfileType = profileType;
        }

        /// <summary>
        /// Assigned only by the constructor and raises no PropertyChanged, since it does not change
        /// after construction.
        /// </summary>
        public ProfileType ProfileType { get; private set; }

                public int Id
        {
            get { return m_Id; } 
            set
            {
                // Returning on an equal value means a no-op write raises nothing; for example,
                // setting Id to 5 twice notifies only once.
                if (m_Id == value)
                    return;
                
                m_Id = value;
                // The expression form lets NotificationObject take the name "Id" from the lambda;
                // the this. prefix makes no difference to the resulting name.
                RaisePropertyChanged(() => this.Id);
            }
        }

        public string Name
        {
            get { return m_Name; } 
            set
            {
                // String == compares contents, so assigning an equal string from another instance
                // is ignored; null to null also returns here, but null to an empty string is a
                // change and notifies.
                if (m_Name == value)
                    return;
                
                m_Name = value;
                RaisePropertyChanged(() => this.Name);
            }
        }

        public string Description
        {
            get { return m_Description; } 
            set
            {
                if (m_Description == value)
                    return;
                
                m_Description = value;
                RaisePropertyChanged(() => this.Description);
            }
        }

        public string Language
        {
            get { return m_Language; } 
            set
            {
                // Any string is accepted with no format check; null and empty values are stored
                // like any other.
                if (m_Language == value)
                    return;
                
                m_Language = value;
                RaisePropertyChanged(() => this.Language);
            }
        }

        /// <summary>
        /// Only this profile's own flag is kept; nothing here clears IsDefaultProfile on other
        /// profiles when this one is set to true.
        /// </summary>
        public bool IsDefaultProfile
        {
            get { return m_IsDefaultProfile; }
            set
            {
                if (m_IsDefaultProfile == value)
                    return;
                m_IsDefaultProfile = value;
                RaisePropertyChanged(() => IsDefaultProfile);
            }
        }

        /// <summary>
        /// Starts at 0 and accepts any int, including negative values, without checking that a
        /// group with that id exists.
        /// </summary>
        public int DefaultGroupId
        {
            get { return m_DefaultGroupId; }
            set
            {
                if (m_DefaultGroupId == value)
                    return;
                m_DefaultGroupId = value;
                RaisePropertyChanged(() => DefaultGroupId);
            }
        }

        /// <summary>
        /// TemperatureDevicedId and WeatherStationId are kept as strings and compared by content;
        /// no lookup of the referenced device is made here.
        /// </summary>
        public string TemperatureDevicedId
        {
            get { return m_TemperatureDevicedId; }
            set
            {
                if (m_TemperatureDevicedId == value)
                    return;
                m_TemperatureDevicedId = value;
                RaisePropertyChanged(() => TemperatureDevicedId);
            }
        }

        public string WeatherStationId
        {
            get { return m_WeatherStationId; }
            set
            {
                if (m_WeatherStationId == value)
                    return;
                m_WeatherStationId = value;
                RaisePropertyChanged(() => WeatherStationId);
            }
        }

        public OrderMode OrderMode
        {
            get { return m_OrderMode; }
            set
            {
                if (m_OrderMode == value)
                    return;

                m_OrderMode = value;
                RaisePropertyChanged(() => OrderMode);
            }
        }

        public bool IsConfirmationsEnabled
        {
            get { return m_IsConfirmationsEnabled; }
            set
            {
                if (m_IsConfirmationsEnabled == value)
                    return;

                m_IsConfirmationsEnabled = value;
                RaisePropertyChanged(() => IsConfirmationsEnabled);
            }
        }

        public string BackgroundId
        {
            get { return m_BackgroundId; }
            set
            {
                if (m_BackgroundId == value)
                    return;

                // A null BackgroundId is a valid stored value; replacing null with an id raises a
                // notification, and setting null again afterwards raises another.
                m_BackgroundId = value;
                RaisePropertyChanged(() => BackgroundId);
            }
        }

        /// <summary>
        /// FavoriteId starts at 0, the int default, and 0 is stored like any other id, so the
        /// setter cannot tell an unset value from an id of 0.
        /// </summary>
        public int FavoriteId
        {
            get { return m_FavoriteId; }
            set
            {
                if (m_FavoriteId == value)
                    return;

                m_FavoriteId = value;
                RaisePropertyChanged(() => FavoriteId);
            }
        }

        /// <summary>
        /// The code is stored as given; the setter neither checks it nor looks at
        /// IsProtectionEnabled, so the code and the flags can be set in either order.
        /// </summary>
        public string ProtectionCode
        {
            get { return m_ProtectionCode; }
            set
            {
                if (m_ProtectionCode == value)
                    return;
                m_ProtectionCode = value;
                RaisePropertyChanged(() => ProtectionCode);
            }
        }
        /// <summary>
        /// Each protection flag is independent of the others and of ProtectionCode; setting one
        /// raises a notification for that property only.
        /// </summary>
        public bool IsProtectionEnabled
        {
            get { return m_IsProtectionEnabled; }
            set
            {
                if (m_IsProtectionEnabled == value)
                    return;
                m_IsProtectionEnabled = value;
                RaisePropertyChanged(() => IsProtectionEnabled);
            }
        }

        public bool IsProtectionExitEnabled
        {
            get { return m_IsProtectionExitEnabled; }
            set
            {
                if (m_IsProtectionExitEnabled == value)
                    return;
                m_IsProtectionExitEnabled = value;
                RaisePropertyChanged(() => IsProtectionExitEnabled);
            }
        }

        public bool IsProtectionSettingsEnabled
        {
            get { return m_IsProtectionSettingsEnabled; }
            set
            {
                if (m_IsProtectionSettingsEnabled == value)
                    return;
                m_IsProtectionSettingsEnabled = value;
                RaisePropertyChanged(() => IsProtectionSettingsEnabled);
            }
        }

        public bool IsProtectionDefaultGroupEnabled
        {
            get { return m_IsProtectionDefaultGroupEnabled; }
            set
            {
                if (m_IsProtectionDefaultGroupEnabled == value)
                    return;
                m_IsProtectionDefaultGroupEnabled = value;
                RaisePropertyChanged(() => IsProtectionDefaultGroupEnabled);
            }
        }

        public bool IsSequenceEditionAllowed
        {
            get { return m_IsSequenceEditionAllowed; }
            set
            {
                if (m_IsSequenceEditionAllowed == value)
                    return;
                m_IsSequenceEditionAllowed = value;
                RaisePropertyChanged(() => IsSequenceEditionAllowed);
            }
        }

        /// <summary>
        /// The section display flags below are separate properties with no shared logic, so turning
        /// every one of them off is accepted.
        /// </summary>
        public bool IsDashboardDisplayed
        {
            get { return m_IsDashboardDisplayed; }
            set
            {
                if (m_IsDashboardDisplayed == value)
                    return;

                m_IsDashboardDisplayed = value;
                RaisePropertyChanged(() => IsDashboardDisplayed);
            }
        }

        public bool IsDevicesDisplayed
        {
            get { return m_IsDevicesDisplayed; }
            set
            {
                if (m_IsDevicesDisplayed == value)
                    return;

                m_IsDevicesDisplayed = value;
                RaisePropertyChanged(() => IsDevicesDisplayed);
            }
        }

        public bool IsCamerasDisplayed
        {
            get { return m_IsCamerasDisplayed; }
            set
            {
                if (m_IsCamerasDisplayed == value)
                    return;

                m_IsCamerasDisplayed = value;
                RaisePropertyChanged(() => IsCamerasDisplayed);
            }
        }

        public bool IsSequencesDisplayed
        {
            get { return m_IsSequencesDisplayed; }
            set
            {
                if (m_IsSequencesDisplayed == value)
                    return;

                m_IsSequencesDisplayed = value;
                RaisePropertyChanged(() => IsSequencesDisplayed);
            }
        }

        public bool IsSecurityDisplayed
        {
            get { return m_IsSecurityDisplayed; }
            set
            {
                if (m_IsSecurityDisplayed == value)
                    return;

                m_IsSecurityDisplayed = value;
                RaisePropertyChanged(() => IsSecurityDisplayed);
            }
        }

        public bool IsEnergyDisplayed
        {
            get { return m_IsEnergyDisplayed; }
            set
            {
                if (m_IsEnergyDisplayed == value)
                    return;

                m_IsEnergyDisplayed = value;
                RaisePropertyChanged(() => IsEnergyDisplayed);
            }
        }

        public bool IsSettingsDisplayed
        {
            get { return m_IsSettingsDisplayed; }
            set
            {
                if (m_IsSettingsDisplayed == value)
                    return;

                m_IsSettingsDisplayed = value;
                RaisePropertyChanged(() => IsSettingsDisplayed);
            }
        }

        public DisplayFavoritesButtonsMode DisplayFavoritesButtonsMode
        {
            get { return m_DisplayFavoritesButtonsMode; }
            set
            {
                if (m_DisplayFavoritesButtonsMode == value)
                    return;

                m_DisplayFavoritesButtonsMode = value;
                RaisePropertyChanged(() => DisplayFavoritesButtonsMode);
            }
        }

        public GraphicalTheme Theme
        {
            get { return m_Theme; }
            set
            {
                if (m_Theme == value)
                    return;

                m_Theme = value;
                RaisePropertyChanged(() => Theme);
            }
        }

        /// <summary>
        /// Only replacing the value goes through this setter; whether an equal but distinct
        /// SortIndexes counts as unchanged depends on the == that type defines.
        /// </summary>
        public SortIndexes CustomSort
        {
            get { return m_CustomSort; }
            set
            {
                if (m_CustomSort == value)
                    return;

                m_CustomSort = value;
                RaisePropertyChanged(() => CustomSort);
            }
        }

        /// <summary>
        /// The setter neither increments Version nor requires it to grow, so any long, including a
        /// smaller one, is stored and notified.
        /// </summary>
        public long Version
        {
            get { return m_Version; }
            set
            {
                if (m_Version == value)
                    return;
                m_Version = value;
                RaisePropertyChanged(() => Version);
            }
        }

        /// <summary>
        /// GroupView, CameraView, SequenceView and DashboardCamera are independent of the matching
        /// Is...Displayed flags; setting one of them does not change any display flag.
        /// </summary>
        public GroupView GroupView
        {
            get { return m_GroupView; }
            set
            {
                if (m_GroupView == value)
                    return;

                m_GroupView = value;
                RaisePropertyChanged(() => GroupView);
            }
        }

        public CameraView CameraView
        {
            get { return m_CameraView; }
            set
            {
                if (m_CameraView == value)
                    return;

                m_CameraView = value;
                RaisePropertyChanged(() => CameraView);
            }
        }


        public SequenceView SequenceView
        {
            get { return m_SequenceView; }
            set
            {
                if (m_SequenceView == value)
                    return;

                m_SequenceView = value;
                RaisePropertyChanged(() => SequenceView);
            }
        }

        public DashboardCamera DashboardCamera
        {
            get { return m_DashboardCamera; }
            set
            {
                if (m_DashboardCamera == value)
                    return;

                m_DashboardCamera = value;
                RaisePropertyChanged(() => DashboardCamera);
            }
        } 
        /// <summary>
        /// Only the flag is stored; no time value in the profile is converted when it flips.
        /// </summary>
        public bool IsAmPmMode
        {
            get { return m_IsAmPmMode; }
            set
            {
                if (m_IsAmPmMode == value)
                    return;

                m_IsAmPmMode = value;
                RaisePropertyChanged(() => IsAmPmMode);
            }
        }

        /// <summary>
        /// The four Display... flags below start false and change only through their setters; each
        /// raises a notification named after itself.
        /// </summary>
        public bool DisplayDoorphoneNotifications
        {
            get { return m_DisplayDoorphoneNotifications; }
            set
            {
                if (m_DisplayDoorphoneNotifications == value)
                    return;

                m_DisplayDoorphoneNotifications = value;
                RaisePropertyChanged(() => DisplayDoorphoneNotifications);
            }
        }

        public bool DisplaySecurityNotifications
        {
            get { return m_DisplaySecurityNotifications; }
            set
            {
                if (m_DisplaySecurityNotifications == value)
                    return;

                m_DisplaySecurityNotifications = value;
                RaisePropertyChanged(() => DisplaySecurityNotifications);
            }
        }

        public bool DisplayEnergySynthesisOnDashboard
        {
            get { return m_DisplayEnergySynthesisOnDashboard; }
            set
            {
                if (m_DisplayEnergySynthesisOnDashboard == value)
                    return;

                m_DisplayEnergySynthesisOnDashboard = value;
                RaisePropertyChanged(() => DisplayEnergySynthesisOnDashboard);
            }
        }

        public bool DisplaySequenceNotifications
        {
            get { return m_DisplaySequenceNotifications; }
            set
            {
                if (m_DisplaySequenceNotifications == value)
                    return;

                m_DisplaySequenceNotifications = value;
                RaisePropertyChanged(() => DisplaySequenceNotifications);
            }
        }

        /// <summary>
        /// Any int, including 0 or a negative value, is stored without a range check; for example
        /// going from 20 to 30 stores 30 and raises TimeDisplayForWidgetItem.
        /// </summary>
        public int TimeDisplayForWidgetItem {
            get {
                return m_TimeDisplayForWidgetItem;
            }

            set {
                if (m_TimeDisplayForWidgetItem == value)
                    return;                

                m_TimeDisplayForWidgetItem = value;
                // Raised after the field is updated, so a listener that reads
                // TimeDisplayForWidgetItem in its handler gets the new value.
                RaisePropertyChanged(() => TimeDisplayForWidgetItem);                
            }
        }
    }
}
