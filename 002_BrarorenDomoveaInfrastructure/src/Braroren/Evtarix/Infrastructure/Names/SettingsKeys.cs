/*
 * Holds setting keys for the last profile and server, language, full-screen start, theme, window
 * size and position, SIP accounts and ring tone.
 */
namespace Braroren.Evtarix.Infrastructure.Names
{
    public static class SettingsKeys
    {
        public const string LastProfileId = "LastProfileId";
        /// <summary>
        /// This is a format rather than a key: string.Format(LastProfileValueFormat, "a", "b")
        /// gives a|b, two values joined by a pipe.
        /// </summary>
        public const string LastProfileValueFormat = "{0}|{1}";
        public const string LastServerId = "LastServerId";
        public const string Language = "Language";
        public const string DefaultLanguage = "DefaultLanguage";
        public const string StartInFullScreen = "StartInFullScreen";
        public const string Theme = "Theme";

        /// <summary>
        /// The key strings are FormWidth, FormHeight, FormTop and FormLeft, not the member names.
        /// </summary>
        public const string ApplicationWidth = "FormWidth";
        public const string ApplicationHeight = "FormHeight";
        public const string ApplicationTopPosition = "FormTop";
        public const string ApplicationLeftPosition = "FormLeft";
        public const string SipUserAccount = "SipUserAccount";
        public const string SipCustomUserAccount = "SipCustomUserAccount";
        public const string RingTone = "RingTone";
    }
}
