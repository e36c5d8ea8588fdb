/*
 * Adds PC display settings (screen type, full-screen mode and ScreenSensibility) to the shared
 * profile data, and fixes the profile kind to ProfileType.Pc through the base constructor. Its
 * properties skip equal values and raise PropertyChanged only after storing a new one.
 */
using System.Linq.Expressions;
using Braroren.Domovea.Business.Profiles.Enums;

namespace Braroren.Domovea.Business.Profiles.Model
{
    /// <summary>
    /// Profile de type pc
    /// </summary>
    public class PcProfileExtended : ProfileExtended
    {
        ScreenTypes m_ScreenType;
        bool m_IsFullScreenMode;
        int m_ScreenSensibility;
        /// <summary>
        /// FooterBarVisibility and ItemSize are plain public string fields starting at "0";
        /// assigning them raises no change notification, unlike the properties below.
        /// </summary>
        public string FooterBarVisibility = "0";

        public string ItemSize = "0";

        public PcProfileExtended()
            : base(ProfileType.Pc)
        {
        }

        public ScreenTypes ScreenType 
        { 
            get { return m_ScreenType; }
            set
            {
                if (m_ScreenType == value)
                    return;

                m_ScreenType = value;
                RaisePropertyChanged(() => ScreenType);
            }
        }

        public bool IsFullScreenMode 
        { 
            get { return m_IsFullScreenMode; }
            set
            {
                if (m_IsFullScreenMode == value)
                    return;

                m_IsFullScreenMode = value;
                RaisePropertyChanged(() => IsFullScreenMode);
            }
        }

        public int ScreenSensibility 
        {
            get { return m_ScreenSensibility; }
            set
            {
                if (m_ScreenSensibility == value)
                    return;

                m_ScreenSensibility = value;
                RaisePropertyChanged(() => ScreenSensibility);
            }
        }
    }
}
