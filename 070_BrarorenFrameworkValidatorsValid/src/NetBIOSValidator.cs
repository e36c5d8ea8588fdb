/*
 * Offers two static checks, a NetBIOS name format test and a BSP version gate.
 * IsBSPCompatibleWithNetBIOS relies on ParseVersionFromBSP, which turns a string such as
 * "BSPv1.17" into a number and falls back to 0 whenever it can't. A result of 0 is always below
 * the threshold, so bad input simply reads as incompatible.
 */
using System;
using System.Text.RegularExpressions;
using log4net;
using System.Globalization;

namespace Braroren.Framework.Validators.Validator
{
    public class NetBIOSValidator
    {
        private static readonly ILog logger = LogManager.GetLogger("Braroren.Framework.Validators");
        #region CSTes
        /// <summary>
        /// Anchored at both ends, so the whole name must be 1 to 15 letters, digits or hyphens.
        /// "PC-01" passes; "my_pc" and any 16-character name fail.
        /// </summary>
        private static string
            NETBIOS_NAME_VALIDATOR_REGEX
             = "^[a-zA-Z0-9-]{1,15}$";
        #endregion

        #region Variables
        /// <summary>
        /// The minimum version, inclusive: "BSPv1.19" passes and "BSPv1.17" fails.
        /// </summary>
        private const Double AUTHORIZED_BSP_VERSION = 1.19;
        #endregion

        #region Methods
        public static bool IsBSPCompatibleWithNetBIOS(string bsp)
        {
            double versionNumber = ParseVersionFromBSP(bsp);
            // A null, empty or unparsable BSP gives 0, so it returns false.
            return (versionNumber >= AUTHORIZED_BSP_VERSION);
        }

        private static double ParseVersionFromBSP(string bsp)
        {
            //BSP is e.g. BSPv1.17
            Double versionNumber = 0;
            if(!String.IsNullOrEmpty(bsp))
            {
                // Splitting on 'v' and keeping the last piece turns "BSPv1.17" into "1.17". A
                // string with no 'v' is parsed whole. A string ending in 'v' leaves an empty piece
                // that fails to parse.
                String[] splitString = bsp.Split('v');
                if(splitString != null)
                {
                    string subpart =splitString[splitString.Length-1];
                    //subpart is e.g. 1.17    
                    try
                    {
                        NumberFormatInfo numberFormatInfo = new System.Globalization.NumberFormatInfo();
                        // Fixing the decimal separator to "." lets "1.17" parse the same way
                        // whatever the current culture uses.
                        numberFormatInfo.NumberDecimalSeparator = ".";
                        versionNumber = Double.Parse(subpart, numberFormatInfo);
                    }
                    catch(Exception e)
                    {
                        // The error is logged and swallowed, so versionNumber stays 0.
                        logger.Error("An error occured during the parsing of the BSP version.",e);
                    }

                }
            }
            return versionNumber;
        }

        /// <summary>
        /// Validates the NetBIOS Name input against specific rules:
        ///     -Lenght
        ///     Use of A-Z, 0-9, '-'
        /// </summary>
        /// <param name="netbiosName"></param>
        /// <returns></returns>
        public static bool IsValid(string netbiosName)
        {
            if (String.IsNullOrEmpty(netbiosName))
            {
                return false;
            }
            else
            {
                Regex regex = new Regex(NETBIOS_NAME_VALIDATOR_REGEX);
                if (!regex.IsMatch(netbiosName))
                {
                    return false;
                }
                return true;
            }
        }
        #endregion
    }
}
