/*
 * Keeps the program's validation patterns as string constants and exposes them in two ways: a
 * named static property per pattern, and a dictionary keyed by the pattern's short name that the
 * static constructor fills once. Callers get pattern text, not Regex objects, and build their own
 * Regex from it, as EmailValidator and SerialNumberValidator do on every call. Every pattern is
 * case-sensitive unless the caller passes RegexOptions.IgnoreCase.
 */
using System;
using System.Collections.Generic;

namespace Braroren.Framework.Validators.Validator
{
    /// <summary>
    /// Regular expression list
    /// </summary>
    public static class RegularExpressions
    {
        #region Constants
        /// <summary>
        /// All of these are compile-time constants, so CUSTOMLABEL_REGEXP can be built by
        /// concatenating CJKREGEX and CYRILLICREGEX.
        /// </summary>
        private const string
            BINARYSENSORBEHAVIOR_REGEXP
            = "^(Normal|Reversed)$",
            COMPORT_REGEXP
            = "^COM([1-9]|[1-9]\\d)$",
            DIMMINGSTEP_REGEXP
            = "^(DimmingStep1|DimmingStep2|DimmingStep3|DimmingStep4|DimmingStep5|DimmingStep6|DimmingStep7)$",
            DEVICEREADINGINDICATION_REGEXP
            = "^(Never|BusConnection|Periodically|Every0001Minute|Every0002Minutes|Every0003Minutes|Every0005Minutes|Every0010Minutes|Every0015Minutes|Every0030Minutes|Every0045Minutes|Every0060Minutes|Every0120Minutes|Every0180Minutes|Every0300Minutes|Every0720Minutes|Every1440Minutes)$",
            TIMERACTIVATION_REGEXP
            = "^(Disabled|TimerON|TimerOFF)$",
            TIMERDURATION_REGEXP
            = "^(\\d|[0-1]\\d|2[0-3])\\:(\\d|[0-5]\\d)\\:(\\d|[0-5][0-9])$",
            PRIORITYMODE_REGEXP
            = "^(PRIORITYON|PRIORITYOFF)$",
            PULSEDELAY_REGEXP
            = "^(HalfASecond|OneSecond|TwoSeconds|ThreeSeconds|FourSeconds|FiveSeconds|TenSeconds|FiftySeconds|TwentySeconds|ThirtySeconds)$",
            IPADDRESS_REGEXP
            = "^(\\d|[1-9]\\d|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d|[1-9]\\d|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d|[1-9]\\d|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d|[1-9]\\d|1\\d\\d|2[0-4]\\d|25[0-5])$",
            IPPORT_REGEXP
            = "^([1-9]|[1-9]\\d|[1-9]\\d\\d|[1-9]\\d\\d\\d|[1-5]\\d\\d\\d\\d|6[0-4]\\d\\d\\d|65[0-4]\\d\\d|655[0-2]\\d|6553[0-5])$",
            KNXADDRESS_REGEXP
            = "^[0-9a-fA-F]{1,4}$|^[ ]$",
            NOCONSTRAINT_REGEXP
            = "^",
            SCENEID_REGEXP
            = "^([1-9]|[1-5]\\d|6[0-4])$",
            SPEEDUNITS_REGEXP
            = "^(KMH|MS)$",
            TEMPERATUREUNITS_REGEXP
            = "^(Celsius|Fahrenheit)$",
            READINGMODE_REGEXP
            = "^(RequestMeterReading|DirectReading)$",
            ELECTRICALENERGY_REGEXP
            = "^(Wh|kWh)$",
            ELECTRICALPOWER_REGEXP
            = "^(W|kW)$",
            ELECTRICALMAXPOWER_REGEXP
            = "^([1-9]\\d\\d|[1-9]\\d\\d\\d|[1-9]\\d\\d\\d\\d|100000)$",
            X10DEVICECODE_REGEXP
            = "^([1-9]|1[0-5])$",
            X10HOUSECODE_REGEXP
            = "^([A-P])$",
            ZEROTOFOURHUNDRED_REGEXP
            = "^(\\d|\\d\\d|[1-3]\\d\\d|400)$",
            ZEROTOHUNDRED_REGEXP
            = "^(\\d|\\d\\d|100)$",
            SERIALNUMBER_REGEXP
            = @"^([a-zA-Z0-9]{5}-){5}([a-zA-Z0-9]{5})$",
            EMAIL_REGEXP
            = @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z",
            CJKREGEX
            = "\\p{IsHangulJamo}|\\p{IsCJKRadicalsSupplement}|\\p{IsCJKSymbolsandPunctuation}|\\p{IsEnclosedCJKLettersandMonths}|\\p{IsCJKCompatibility}|\\p{IsCJKUnifiedIdeographsExtensionA}|\\p{IsCJKUnifiedIdeographs}|\\p{IsHangulSyllables}|\\p{IsCJKCompatibilityForms}",
            CYRILLICREGEX
            = @"\p{IsCyrillic}|\p{IsCyrillicSupplement}",
            CUSTOMLABEL_REGEXP
            = CJKREGEX + "|"+CYRILLICREGEX+"|" + "^([a-zA-Z0-9ÁÅÀÂÄÃÆÇÈÉÊËÌÍÎÏÐÑÓÒÔÕÖŒÚÙÛÜÝãàáâäåæçèéêëìíîïðñöôõóòœüùúûÿýßÞğüşöçİĞÜŞÖÇ\\s\\(\\)\\[\\]\"'\\-,;:\\/!\\?]{0,35})$",
            HTTP_REGEXP
            = "^http://",
            BOOLEAN_REGEXP
            = @"^(True|False)$",
            CODE_REGEXP
            = @"^([0-9]{4,6})$",
            CODESOURCETYPE_REGEXP
            = @"^(Remote|LocalAndRemote)$",
            READWRITEMODE_REGEXP
            = @"^(Read|Write|ReadWrite|Variable)$",
            GENERICDEVICEDATAFORMAT_REGEXP
            = @"^(DatapointType([5-9]|10|1[2-4]|16)|DatapointType5_(Angle|Percent))$",
            UNITVALIDATOR_REGEXP
            = "^(.{0,7})$",
            ROUNDMODE_REGEXP
            = "^(Unit|Tenth|Hundredth)$",
            COMMUNICATIONMODE_REGEXP
            = "^(Knx|VirtualDevice)$",
            ONETOSIX_REGEXP
            = "^[1-6]$",
            ONETOFOUR_REGEXP
            = "^[1-4]$";
        #endregion

        #region Variables

        /// <summary>
        /// Holds pattern text keyed by the constant's name without the "_REGEXP" suffix. It uses
        /// the default comparer, so keys are case-sensitive.
        /// </summary>
        private static Dictionary<String, String> m_RegExList;

        #endregion

        #region Constructor
        /// <summary>
        /// Runs once, before first use of the class. Dictionary.Add throws on a duplicate key, so
        /// adding a name twice fails type initialization. DIMMINGSTEP and SPEEDUNITS have
        /// properties but no dictionary entry.
        /// </summary>
        static RegularExpressions()
        {
            m_RegExList = new Dictionary<string, string>();
            // "^" matches at the start of any string, so every input passes, including the empty
            // string.
            m_RegExList.Add("NOCONSTRAINT", NOCONSTRAINT_REGEXP);
            m_RegExList.Add("IPADDRESS", IPADDRESS_REGEXP);
            // Accepts 1 to 65535 without leading zeros. "0", "080" and "65536" fail.
            m_RegExList.Add("IPPORT", IPPORT_REGEXP);
            // Accepts COM1 through COM99. "COM0" and "COM100" fail.
            m_RegExList.Add("COMPORT", COMPORT_REGEXP);
            // Accepts either 1 to 4 hex digits or a single space. Each branch carries its own
            // anchors, so "1A2F" and " " match but "" does not.
            m_RegExList.Add("KNXADDRESS", KNXADDRESS_REGEXP);
            // "\d\d" allows a leading zero, so "05" and "00" match alongside "100"; "101" fails.
            m_RegExList.Add("ZEROTOHUNDRED", ZEROTOHUNDRED_REGEXP);
            // Accepts 0 to 400; "401" fails.
            m_RegExList.Add("ZEROTOFOURHUNDRED", ZEROTOFOURHUNDRED_REGEXP);
            // Accepts 1 to 64 without leading zeros.
            m_RegExList.Add("SCENEID", SCENEID_REGEXP);
            m_RegExList.Add("TEMPERATUREUNITS", TEMPERATUREUNITS_REGEXP);
            // A single uppercase letter from A to P; lowercase fails without IgnoreCase.
            m_RegExList.Add("X10HOUSECODE", X10HOUSECODE_REGEXP);
            // Accepts 1 to 15; "16" fails.
            m_RegExList.Add("X10DEVICECODE", X10DEVICECODE_REGEXP);
            m_RegExList.Add("BINARYSENSORBEHAVIOR", BINARYSENSORBEHAVIOR_REGEXP);
            // Six groups of five letters or digits joined by hyphens, 35 characters in all.
            m_RegExList.Add("SERIALNUMBER", SERIALNUMBER_REGEXP);
            // Only lowercase letters are listed, so EmailValidator passes IgnoreCase to accept
            // uppercase. "\A" and "\Z" anchor the whole input.
            m_RegExList.Add("EMAIL", EMAIL_REGEXP);
            // The first alternatives are unanchored, so one CJK or Cyrillic character anywhere
            // makes IsMatch succeed whatever else the string holds. Only the last branch is
            // anchored; it limits Latin labels to 0 to 35 of the listed characters, so the empty
            // string also matches.
            m_RegExList.Add("CUSTOMLABEL", CUSTOMLABEL_REGEXP);
            m_RegExList.Add("HTTP", HTTP_REGEXP);
            m_RegExList.Add("DEVICEREADINGINDICATION", DEVICEREADINGINDICATION_REGEXP);
            m_RegExList.Add("READINGMODE", READINGMODE_REGEXP);
            m_RegExList.Add("ELECTRICALENERGY", ELECTRICALENERGY_REGEXP);
            m_RegExList.Add("ELECTRICALPOWER", ELECTRICALPOWER_REGEXP);
            // Accepts 100 to 100000; "99" and "100001" fail.
            m_RegExList.Add("ELECTRICALMAXPOWER", ELECTRICALMAXPOWER_REGEXP);
            m_RegExList.Add("TIMERACTIVATION", TIMERACTIVATION_REGEXP);
            // Accepts H:M:S with hours 0 to 23 and an optional leading zero on each part.
            // "7:05:00" and "23:59:59" match; "24:00:00" fails.
            m_RegExList.Add("TIMERDURATION", TIMERDURATION_REGEXP);
            m_RegExList.Add("PRIORITYMODE", PRIORITYMODE_REGEXP);
            m_RegExList.Add("BOOLEAN", BOOLEAN_REGEXP);
            m_RegExList.Add("PULSEDELAY", PULSEDELAY_REGEXP);
            // Four to six digits; leading zeros are allowed, as in "0012".
            m_RegExList.Add("CODE", CODE_REGEXP);
            m_RegExList.Add("READWRITEMODE", READWRITEMODE_REGEXP);
            m_RegExList.Add("CODESOURCETYPE", CODESOURCETYPE_REGEXP);
            // Accepts DatapointType5 to 10, 12 to 14 and 16, plus DatapointType5_Angle and
            // DatapointType5_Percent. "DatapointType11" fails.
            m_RegExList.Add("GENERICDEVICEDATAFORMAT", GENERICDEVICEDATAFORMAT_REGEXP);
            // Any 0 to 7 characters other than a newline.
            m_RegExList.Add("UNITVALIDATOR", UNITVALIDATOR_REGEXP);
            m_RegExList.Add("ROUNDMODE", ROUNDMODE_REGEXP);
            m_RegExList.Add("COMMUNICATIONMODE", COMMUNICATIONMODE_REGEXP);
            m_RegExList.Add("ONETOSIX", ONETOSIX_REGEXP);
            m_RegExList.Add("ONETOFOUR", ONETOFOUR_REGEXP);


        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns the shared instance, not a copy, so any change made through it is seen by every
        /// later lookup.
        /// </summary>
        public static Dictionary<String, String> RegExList
            {
                get
                {
                    return m_RegExList;
                }
            }

        /// <summary>Regular expression for activation of sensor behavior</summary>
        public static string BINARYSENSORBEHAVIOR { get { return BINARYSENSORBEHAVIOR_REGEXP; } }
        /// <summary>Regular expression for code</summary>
        public static string CODE { get { return CODE_REGEXP; } }
        /// <summary>Regular expression for source of codes</summary>
        public static string CODESOURCETYPE { get { return CODESOURCETYPE_REGEXP; } }
        /// <summary>Regular expression for serial ports</summary>
        public static string COMPORT { get { return COMPORT_REGEXP; } }
        /// <summary>Regular expression for dimming step</summary>
        public static string DIMMINGSTEP { get { return DIMMINGSTEP_REGEXP; } }
        /// <summary>Regular expression for IP address</summary>
        public static string IPADDRESS { get { return IPADDRESS_REGEXP; } }
        /// <summary>Regular expression for IP port</summary>
        public static string IPPORT { get { return IPPORT_REGEXP; } }
        /// <summary>Regular expression for KNX address</summary>
        public static string KNXADDRESS { get { return KNXADDRESS_REGEXP; } }
        /// <summary>Regular expression for string with no constraint</summary>
        public static string NOCONSTRAINT { get { return NOCONSTRAINT_REGEXP; } }
        /// <summary>Regular expression for lighting scene identifier</summary>
        public static string SCENEID { get { return SCENEID_REGEXP; } }
        /// <summary>Regular expression for speed units</summary>
        public static string SPEEDUNITS { get { return SPEEDUNITS_REGEXP; } }
        /// <summary>Regular expression for temperature units</summary>
        public static string TEMPERATUREUNITS { get { return TEMPERATUREUNITS_REGEXP; } }
        /// <summary>Regular expression for X10 House code</summary>
        public static string X10HOUSECODE { get { return X10HOUSECODE_REGEXP; } }
        /// <summary>Regular expression for X10 device code</summary>
        public static string X10DEVICECODE { get { return X10DEVICECODE_REGEXP; } }
        /// <summary>Regular expression for 0 to 400</summary>
        public static string ZEROTOFOURHUNDRED { get { return ZEROTOFOURHUNDRED_REGEXP; } }
        /// <summary>Regular expression for 0 to 100</summary>
        public static string ZEROTOHUNDRED { get { return ZEROTOHUNDRED_REGEXP; } }
        /// <summary>Regular expression for serial number</summary>
        public static string SERIALNUMBER { get { return SERIALNUMBER_REGEXP; } }
        /// <summary>Regular expression for Email</summary>
        public static string EMAIL { get { return EMAIL_REGEXP; } }
        /// <summary>Regular expression for Boolean</summary>
        public static string BOOLEAN { get { return BOOLEAN_REGEXP; } }
        /// <summary>Regular expression for pulse delay</summary>
        public static string PULSEDELAY { get { return PULSEDELAY_REGEXP; } }
        /// <summary>Regular expression for Mode defining number of digit in KNX address for read and write operations (1 or 2 byte address, variable size).
        /// </summary>
        public static string READWRITEMODE { get { return READWRITEMODE_REGEXP; } }
        /// <summary>Regular expression for generic device data type</summary>
        public static string GENERICDEVICEDATAFORMAT { get { return GENERICDEVICEDATAFORMAT_REGEXP; } }
        /// <summary>Regular expression for Unit symbol</summary>
        public static string UNITVALIDATOR { get { return UNITVALIDATOR_REGEXP; } }
        /// <summary>Regular expression for round mode</summary>
        public static string ROUNDMODE { get { return ROUNDMODE_REGEXP; } }
        /// <summary>Regular expression for communication mode (Device manager)</summary>
        public static string COMMUNICATIONMODE { get { return COMMUNICATIONMODE_REGEXP; } }
        /// <summary>Regular expression for 1..6</summary>
        public static string ONETOSIX { get { return ONETOSIX_REGEXP; } }
        /// <summary>Regular expression for 1..4</summary>
        public static string ONETOFOUR { get { return ONETOFOUR_REGEXP; } }


        #endregion
    }
}
