/*
 * Converts profile objects to and from flat string dictionaries of extension properties.
 * GetProfileProperties always emits the three serialized default-view keys and, for Pc and
 * Domotouch profiles, adds a type-specific set. SetProfileValues reads the same keys back,
 * applying the common ones first and then those of the profile's type. GetCommonProfileValues and
 * SetCommonProfileValues form a separate pair for notification and dashboard flags, which the
 * other two methods never touch. Timer delays and the detection threshold travel as indexes from
 * EnumerationsHelper, and the alarm time travels as a tick count with a fixed offset added.
 * Readers skip absent keys and leave those properties unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Domovea.Business.Profiles.Enums;
using Braroren.Domovea.Business.Profiles.Model;
using Braroren.Domovea.Helpers.Enumerations;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;

namespace Braroren.Domovea.Business.Profiles.Utils
{
    public static class ProfileExtensionParser
    {
        /// <summary>
        /// Fixed tick count that ConvertToAlarmClockTime adds to every outgoing alarm time; readers
        /// never subtract it and keep only the Hours and Minutes components of what they parse.
        /// </summary>
        private const long ALARMCLOCK_OFFSET_TICKS = 552877920000000000L;
        /// <summary>
        /// One serializer instance shared by every call; it encodes the three default-view objects
        /// and the values of GetCommonProfileValues.
        /// </summary>
        private static readonly GenericSerializer SERIALIZER = new GenericSerializer();
        /// <summary>
        /// Noon, sent in place of any negative wake-up value.
        /// </summary>
        private static readonly TimeSpan DEFAULT_WAKEUP_VALUE = new TimeSpan(12, 00, 0);
        private static readonly TimeSpan ALARMCLOCK_OFFSET = TimeSpan.FromTicks(ALARMCLOCK_OFFSET_TICKS);

        /// <summary>
        /// Throws when profile is null, then merges the common keys with the keys for the profile's
        /// type.
        /// </summary>
        public static Dictionary<string, string> GetProfileProperties(ProfileExtended profile)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(profile, "profile");

            var commonProfileExtensionProperties = GetCommonProfileExtensionProperties(profile);

            Dictionary<string, string> extensionProfileProperties = null;
            // Only Pc and Domotouch add keys; any other type leaves extensionProfileProperties
            // null and gets the common keys alone. The casts use 'as', so a profile whose
            // ProfileType says Pc but whose class is not PcProfileExtended passes null, and the
            // builder throws NullReferenceException.
            switch (profile.ProfileType)
            {
                case ProfileType.Pc:
                    extensionProfileProperties = GetPcProfileExtensionProperties(profile as PcProfileExtended);
                    break;

                case ProfileType.Domotouch:
                    extensionProfileProperties = GetDomotouchProfileExtensionProperties(profile as DomotouchProfileExtended);
                    break;
            }

            if (extensionProfileProperties != null)
            {
                // ToDictionary throws ArgumentException on a repeated key; the default-view keys
                // and the type-specific keys share no name, so the merge holds only while new keys
                // stay distinct.
                return commonProfileExtensionProperties
                    .Concat(extensionProfileProperties)
                    .ToDictionary(property => property.Key, property => property.Value);
            }

            return commonProfileExtensionProperties;
        }

        /// <summary>
        /// Unlike GetProfileProperties, this method has no null check, so a null profile throws
        /// NullReferenceException. Each value is turned into text with ToString and then passed
        /// through SERIALIZER, so a boolean starts as "True" or "False" before serialization.
        /// </summary>
        public static Dictionary<string, string> GetCommonProfileValues(ProfileExtended profile)
        {
            // keep name in lower case because of communication framework
            var commonExtensionProfileProperties = new Dictionary<string, string>
                                                       {
                                                           {"displaydoorphonenotifications", SERIALIZER.Serialize(profile.DisplayDoorphoneNotifications.ToString())},
                                                           {"displaysecuritynotifications", SERIALIZER.Serialize(profile.DisplaySecurityNotifications.ToString())},
                                                           {"displaysequencenotifications", SERIALIZER.Serialize(profile.DisplaySequenceNotifications.ToString())},
                                                           {"displaymultienergyondashboard", SERIALIZER.Serialize(profile.DisplayEnergySynthesisOnDashboard.ToString())},
                                                           {"timedisplayforwidgetitem", SERIALIZER.Serialize(profile.TimeDisplayForWidgetItem.ToString())}
                                                       };
            return commonExtensionProfileProperties;
        }

        /// <summary>
        /// Each view object is handed whole to SERIALIZER; SetCommonProfileExtensionValues reads it
        /// back with the matching Deserialize&lt;T&gt;.
        /// </summary>
        private static Dictionary<string, string> GetCommonProfileExtensionProperties(ProfileExtended profile)
        {
            // keep name in lower case because of communication framework
            var commonExtensionProfileProperties = new Dictionary<string, string>
                                                       {
                                                           {"defaultviewgroup", SERIALIZER.Serialize(profile.GroupView)},
                                                           {"defaultviewcamera", SERIALIZER.Serialize(profile.CameraView)},
                                                           {"defaultviewsequence", SERIALIZER.Serialize(profile.SequenceView)}
                                                       };
            return commonExtensionProfileProperties;
        }

        /// <summary>
        /// Keys here keep mixed case, unlike the other builders. ScreenType goes out as its integer
        /// enum value and FullScreen as "True" or "False". FooterbarVisibility and ItemSize are
        /// copied as they are and may be null.
        /// </summary>
        private static Dictionary<string, string> GetPcProfileExtensionProperties(PcProfileExtended profile)
        {
            var pcExtensionProfileProperties = new Dictionary<string, string>
                                                   {
                                                       {"ScreenType",((Int32)profile.ScreenType).ToString(CultureInfo.InvariantCulture)},
                                                       {"ScreenSensibility",profile.ScreenSensibility.ToString(CultureInfo.InvariantCulture)},
                                                       {"FullScreen",profile.IsFullScreenMode.ToString()},
                                                       {"FooterbarVisibility",profile.FooterBarVisibility},
                                                       {"ItemSize",profile.ItemSize},
                                                   };

            return pcExtensionProfileProperties;
        }

        /// <summary>
        /// Each TimerDelay goes out as its index and not its name. The alarm time goes out as the
        /// Ticks of ConvertToAlarmClockTime: for example, 07:30:45 becomes the offset plus 07:30,
        /// written as a tick count in invariant culture.
        /// </summary>
        private static Dictionary<string, string> GetDomotouchProfileExtensionProperties(DomotouchProfileExtended profile)
        {
            // keep name in lower case because of communication framework
            var pcExtensionProfileProperties = new Dictionary<string, string>
                                                   {
                                                       {"screensaver",ConvertFromTimerDelay(profile.ScreenSaverDelay).ToString(CultureInfo.InvariantCulture)},
                                                       {"turnoffscreen",ConvertFromTimerDelay(profile.TurnOffScreenDelay).ToString(CultureInfo.InvariantCulture)},
                                                       {"computersleep",ConvertFromTimerDelay(profile.ComputerSleepDelay).ToString(CultureInfo.InvariantCulture)},
                                                       {"alarmclockauto",profile.AlarmClockState.ToString()},
                                                       {"alarmclocktime",ConvertToAlarmClockTime(profile.AlarmClockTime).Ticks.ToString(CultureInfo.InvariantCulture)},
                                                       {"screenluminosityautomatic",profile.ScreenLuminosityState.ToString()},
                                                       {"screenluminosityvalue",profile.ScreenLuminosityValue.ToString(CultureInfo.InvariantCulture)},
                                                       {"userdetection",profile.UserDetectionState.ToString()},
                                                       {"userdetectionthreshold",ConvertFromDetectionThreshold(profile.UserDetectionThreshold).ToString(CultureInfo.InvariantCulture)},
                                                       {"ledon",profile.LedState.ToString()},
                                                       {"ledvalue",profile.LedValue.ToString(CultureInfo.InvariantCulture)},
                                                   };

            return pcExtensionProfileProperties;
        }
        /// <summary>
        /// Set values of profile object with profile extensions properties
        /// </summary>
        /// <param name="profile">Profile extended to extend with properties</param>
        /// <param name="profileExtensionProperties">Profile extended properties</param>
        public static void SetProfileValues(ProfileExtended profile, Dictionary<string, string> profileExtensionProperties)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(profile, "profile");
            ThrowHelper.TryIfNullThrowArgumentNullException(profileExtensionProperties, "profileExtensionProperties");

            // common extension properties
            SetCommonProfileExtensionValues(profile, profileExtensionProperties);

            // As in GetProfileProperties, only Pc and Domotouch read extra keys. For a mismatched
            // class the 'as' cast yields null, and the setter then throws NullReferenceException
            // at the first key present.
            switch (profile.ProfileType)
            {
                case ProfileType.Pc:
                    SetPcProfileExtensionValues(profile as PcProfileExtended, profileExtensionProperties);
                    break;
                case ProfileType.Domotouch:
                    SetDomotouchProfileExtensionValues(profile as DomotouchProfileExtended, profileExtensionProperties);
                    break;
            }
        }

        /// <summary>
        /// Reverses GetCommonProfileValues key by key. There is no null check, so a null profile or
        /// dictionary throws NullReferenceException. Values go straight to Boolean.Parse and
        /// Int32.Parse without SERIALIZER, so each must be plain text such as "true" or "15"; other
        /// text throws FormatException. Int32.Parse here uses the current culture.
        /// </summary>
        public static void SetCommonProfileValues(ProfileExtended profile, Dictionary<string, string> commonExtensionProperties)
        {
            if (commonExtensionProperties.ContainsKey("displaydoorphonenotifications"))
            {
                profile.DisplayDoorphoneNotifications = Boolean.Parse(commonExtensionProperties["displaydoorphonenotifications"]);
            }
            if (commonExtensionProperties.ContainsKey("displaysecuritynotifications"))
            {
                profile.DisplaySecurityNotifications = Boolean.Parse(commonExtensionProperties["displaysecuritynotifications"]);
            }
            if (commonExtensionProperties.ContainsKey("displaysequencenotifications"))
            {
                profile.DisplaySequenceNotifications = Boolean.Parse(commonExtensionProperties["displaysequencenotifications"]);
            }
            if (commonExtensionProperties.ContainsKey("displaymultienergyondashboard"))
            {
                profile.DisplayEnergySynthesisOnDashboard = Boolean.Parse(commonExtensionProperties["displaymultienergyondashboard"]);
            }
            if (commonExtensionProperties.ContainsKey("timedisplayforwidgetitem"))
            {
                profile.TimeDisplayForWidgetItem = Int32.Parse(commonExtensionProperties["timedisplayforwidgetitem"]);
            }
        }

        /// <summary>
        /// An absent key keeps the current view; a present one replaces it with the deserialized
        /// object.
        /// </summary>
        private static void SetCommonProfileExtensionValues(ProfileExtended profile, Dictionary<string, string> profileExtensionProperties)
        {
            if (profileExtensionProperties.ContainsKey("defaultviewgroup"))
            {
                profile.GroupView = SERIALIZER.Deserialize<GroupView>(profileExtensionProperties["defaultviewgroup"]);
            }
            if (profileExtensionProperties.ContainsKey("defaultviewcamera"))
            {
                profile.CameraView = SERIALIZER.Deserialize<CameraView>(profileExtensionProperties["defaultviewcamera"]);
            }

            if (profileExtensionProperties.ContainsKey("defaultviewsequence"))
            {
                profile.SequenceView = SERIALIZER.Deserialize<SequenceView>(profileExtensionProperties["defaultviewsequence"]);
            }
        }

        /// <summary>
        /// Reads back three of the five keys that GetPcProfileExtensionProperties writes;
        /// FooterbarVisibility and ItemSize are left as they are. The ScreenType cast accepts any
        /// integer, including one with no named ScreenTypes member.
        /// </summary>
        private static void SetPcProfileExtensionValues(PcProfileExtended profile, Dictionary<string, string> profileExtensionProperties)
        {
            if (profileExtensionProperties.ContainsKey("ScreenType"))
            {
                profile.ScreenType = (ScreenTypes)Int32.Parse(profileExtensionProperties["ScreenType"], CultureInfo.InvariantCulture);
            }
            if (profileExtensionProperties.ContainsKey("ScreenSensibility"))
            {
                profile.ScreenSensibility = Int32.Parse(profileExtensionProperties["ScreenSensibility"], CultureInfo.InvariantCulture);
            }
            if (profileExtensionProperties.ContainsKey("FullScreen"))
            {
                profile.IsFullScreenMode = Boolean.Parse(profileExtensionProperties["FullScreen"]);
            }
        }

        private static void SetDomotouchProfileExtensionValues(DomotouchProfileExtended profile, Dictionary<string, string> profileExtensionProperties)
        {
            if (profileExtensionProperties.ContainsKey("screensaver"))
            {
                // Timer delays arrive as indexes; ConvertToTimerDelay maps them back and hands
                // TimerDelay.DelayNever to EnumerationsHelper as its fallback argument.
                var timereDelayIndex = Int32.Parse(profileExtensionProperties["screensaver"], CultureInfo.InvariantCulture);
                profile.ScreenSaverDelay = ConvertToTimerDelay(timereDelayIndex);
            }
            if (profileExtensionProperties.ContainsKey("turnoffscreen"))
            {
                var timereDelayIndex = Int32.Parse(profileExtensionProperties["turnoffscreen"], CultureInfo.InvariantCulture);
                profile.TurnOffScreenDelay = ConvertToTimerDelay(timereDelayIndex);
            }
            if (profileExtensionProperties.ContainsKey("computersleep"))
            {
                var timereDelayIndex = Int32.Parse(profileExtensionProperties["computersleep"], CultureInfo.InvariantCulture);
                profile.ComputerSleepDelay = ConvertToTimerDelay(timereDelayIndex);
            }
            if (profileExtensionProperties.ContainsKey("alarmclockauto"))
            {
                profile.AlarmClockState = Boolean.Parse(profileExtensionProperties["alarmclockauto"]);

            }
            if (profileExtensionProperties.ContainsKey("alarmclocktime"))
            {
                // ConvertFromAlarmClockTime keeps only the Hours and Minutes components of this
                // TimeSpan, so its days and seconds are discarded.
                var timeSpanTicks = Int64.Parse(profileExtensionProperties["alarmclocktime"], CultureInfo.InvariantCulture);
                var wakeUpValue = TimeSpan.FromTicks(timeSpanTicks);
                profile.AlarmClockTime = ConvertFromAlarmClockTime(wakeUpValue);
            }
            if (profileExtensionProperties.ContainsKey("screenluminosityautomatic"))
            {
                profile.ScreenLuminosityState = Boolean.Parse(profileExtensionProperties["screenluminosityautomatic"]);
            }
            if (profileExtensionProperties.ContainsKey("screenluminosityvalue"))
            {
                profile.ScreenLuminosityValue = Int32.Parse(profileExtensionProperties["screenluminosityvalue"], CultureInfo.InvariantCulture);
            }
            if (profileExtensionProperties.ContainsKey("userdetection"))
            {
                profile.UserDetectionState = Boolean.Parse(profileExtensionProperties["userdetection"]);
            }
            if (profileExtensionProperties.ContainsKey("userdetectionthreshold"))
            {
                // Parsed as UInt16, so negative text or text above 65535 throws OverflowException;
                // the value widens to Int32 for the conversion.
                var detectionThresholdValue = UInt16.Parse(profileExtensionProperties["userdetectionthreshold"], CultureInfo.InvariantCulture);
                profile.UserDetectionThreshold = ConvertToDetectionThreshold(detectionThresholdValue);
            }
            if (profileExtensionProperties.ContainsKey("ledon"))
            {
                profile.LedState = Boolean.Parse(profileExtensionProperties["ledon"]);
            }
            if (profileExtensionProperties.ContainsKey("ledvalue"))
            {
                profile.LedValue = Int32.Parse(profileExtensionProperties["ledvalue"], CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Maps an index to a DetectionThreshold through EnumerationsHelper, which receives
        /// Level200Cm as its fallback argument.
        /// </summary>
        private static DetectionThreshold ConvertToDetectionThreshold(Int32 index)
        {
            return EnumerationsHelper.GetValue<DetectionThreshold>(index, DetectionThreshold.Level200Cm);
        }

        /// <summary>
        /// Gives the index of the enum value, which is the form written under
        /// "userdetectionthreshold".
        /// </summary>
        private static Int32 ConvertFromDetectionThreshold(DetectionThreshold value)
        {
            return EnumerationsHelper.GetIndex<DetectionThreshold>(value);
        }

        private static TimerDelay ConvertToTimerDelay(Int32 index)
        {
            return EnumerationsHelper.GetValue<TimerDelay>(index, TimerDelay.DelayNever);
        }

        private static Int32 ConvertFromTimerDelay(TimerDelay value)
        {
            return EnumerationsHelper.GetIndex<TimerDelay>(value);
        }

        /// <summary>
        /// Builds a time from the Hours and Minutes components only. For example, the ticks of
        /// 2.07:30:45 give 07:30:00, and a negative input keeps negative components.
        /// </summary>
        private static TimeSpan ConvertFromAlarmClockTime(TimeSpan alarmClockTime)
        {
            return new TimeSpan(alarmClockTime.Hours, alarmClockTime.Minutes, 0);
        }

        /// <summary>
        /// A negative input is replaced by DEFAULT_WAKEUP_VALUE. Otherwise days and seconds are
        /// dropped, so 1.07:30:45 becomes 07:30:00. The result is that time plus ALARMCLOCK_OFFSET.
        /// </summary>
        private static TimeSpan ConvertToAlarmClockTime(TimeSpan wakeUpValue)
        {
            TimeSpan offsetTime = ALARMCLOCK_OFFSET;
            var time = wakeUpValue.Ticks < 0 ? DEFAULT_WAKEUP_VALUE : new TimeSpan(wakeUpValue.Hours, wakeUpValue.Minutes, 0);
            return offsetTime.Add(time);
        }
    }
}
