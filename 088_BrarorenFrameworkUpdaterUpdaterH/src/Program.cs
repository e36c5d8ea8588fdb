/*
 * Starts the updater window only for administrator users, and shows a localized warning box to
 * anyone else. Arguments arrive as "key|value" strings. ParseArguments turns them into a
 * dictionary for the form and moves the CultureInfo entry into a static field, which
 * SetCurrentCulture then applies to the main thread. Parsing must therefore run before the culture
 * is set, and both must run before the form is created so that its text uses the chosen culture.
 */
using Braroren.Framework.System;
using log4net;
using System;
using System.Collections.Generic;
using System.Globalization;
using Braroren.Framework.Updater.UpdaterHMI.Localization;
using System.Threading;
using System.Windows.Forms;

namespace Braroren.Framework.Updater.UpdaterHMI
{
    /// <summary>
    ///     Main programm class
    /// </summary>
    internal static class Program
    {
        #region Members

        /// <summary>
        /// Stays empty unless a CultureInfo argument was parsed, and empty means the application
        /// culture is kept.
        /// </summary>
        private static string s_CultureConfig = string.Empty;

        private static ILog LOGGER = LogManager.GetLogger("Braroren.Framework.Updater");

        #endregion

        #region Public Methods

        /// <summary>
        ///     Main entry point of the updater hmi application
        /// </summary>
        /// <param name="args">
        ///     Application arguments.
        ///     If CultureInfo|culture is passed the program will set the culture with the parameters passed.
        ///     For unrecognized culture parameters it will use the "en" culture.
        ///     If no CultureInfo is passed will use the default Application.CurrentCulture for the UI.
        /// </param>
        [STAThread]
        private static void Main(string[] args)
        {
            if (UserRights.IsUserAdministrator())
            {
                var parsedArgs = ParseArguments(args);
                // Relies on s_CultureConfig having been filled by the ParseArguments call just
                // above.
                SetCurrentCulture(s_CultureConfig);
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // The form gets the dictionary without the CultureInfo entry, or null when no
                // arguments were given.
                Application.Run(new UpdaterForm(parsedArgs));
            }
            else
            {
                MessageBox.Show(string.Format("{0} ({1})", LocalizationResx.Error, "AdminPrivilegesRequired"), LocalizationResx.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Sets both the formatting culture and the UI resource culture of the current thread.
        /// </summary>
        private static void SetCurrentCulture(string cultureConfig)
        {
            if (!string.IsNullOrEmpty(cultureConfig))
            {
                CultureInfo culture = null;
                try
                {
                    // For example "fr" yields the specific culture fr-FR, while an unrecognised
                    // name throws and is handled by the catch.
                    culture = CultureInfo.CreateSpecificCulture(cultureConfig);
                }
                catch (Exception exc)
                {
                    // Couldn't parse the culture parameter
                    LOGGER.Warn("Cannot use the culture defined in the configuration (" + cultureConfig + ") => using " + Application.CurrentCulture.TwoLetterISOLanguageName, exc);
                    // An unparsable value falls back to the specific English culture.
                    culture = CultureInfo.CreateSpecificCulture("en");
                }
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
            else
            {
                //Default CultureInfo
                Thread.CurrentThread.CurrentCulture = Application.CurrentCulture;
                Thread.CurrentThread.CurrentUICulture = Application.CurrentCulture;
            }
        }

        /// <summary>
        /// Splits each argument at '|' into key and value, so "CultureInfo|de-DE" sets
        /// s_CultureConfig to "de-DE" and "Mode|Silent" is added as Mode → Silent.
        /// </summary>
        private static Dictionary<string, string> ParseArguments(string[] args)
        {
            Dictionary<string, string> argsList = null;
            if (args != null && args.Length > 0)
            {
                argsList = new Dictionary<string, string>();
                foreach (var itemArg in args)
                {
                    //code|param
                    var argParams = itemArg.Split('|');
                    if (argParams[0] == "CultureInfo")
                    {
                        s_CultureConfig = argParams[1];
                        // The culture entry is kept out of the returned dictionary.
                        continue;
                    }
                    argsList.Add(argParams[0], argParams[1]);
                }
            }
            // Null when args is null or empty, so callers must accept a null dictionary.
            return argsList;
        }
        #endregion
    }
}
