/*
 * Keeps the set of supported cultures, switches the thread culture among them and pushes the
 * change to a registered localization manager. The constructor fills a global code list that is
 * the source of every CultureInfo held, two narrower name lists that filter what the main UI and
 * the easy tool offer, and a font for each code. ChangeCulture resolves a name or CultureInfo to a
 * supported culture, falling back to the first entry, sets the current and UI cultures, rebuilds
 * the list and asks the manager to refresh strings and font. Resources and strings are served only
 * after RegisterManager has run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Domovea.Communication.Localization
{
    public class LocalizationService : ILocalizationService
    {
        #region Fields

        /// <summary>
        /// Its first entry, en-US, becomes DefaultCulture.
        /// </summary>
        private readonly List<string> m_CultureCodesGlobal;
        /// <summary>
        /// The main list omits da-DK; the easy tool list omits zh-CHS, tr-TR, nb-NO and sv-SE. Both
        /// only filter the global list and can't add cultures to it.
        /// </summary>
        private readonly List<string> m_CultureCodesMain;
        private readonly List<string> m_CultureCodesEasyTool;

        /// <summary>
        /// Each global code has an entry here; UpdateResources looks up CurrentCulture.Name, so a
        /// code added to the global list without a font would throw there.
        /// </summary>
        private readonly Dictionary<string, FontFamily> m_CultureFonts;

        private readonly List<CultureInfo> m_AvailableCultures = new List<CultureInfo>();
        private ILocalizationManager m_Manager;

        #endregion

        public LocalizationService()
        {
            //IMPORTANT si vous ajoutez une langue a la libary nv, veillez a rajouter la police dans le dictionnaire ci dessus m_CultureFonts ainsi que a ajouter la langue dans la liste des cultures dispo !!! 
            m_CultureCodesGlobal = new List<string>
             {
                "en-US",
                "fr-FR",
                "de-DE",
                "nl-NL",
                "zh-CHS",
                "tr-TR",
                "es-ES",
                "pt-PT",
                "it-IT",
                "da-DK",
                "nb-NO",
                "sv-SE"
             };

            m_CultureCodesMain = new List<string>
             {
                "en-US",
                "fr-FR",
                "de-DE",
                "nl-NL",
                "zh-CHS",
                "tr-TR",
                "es-ES",
                "pt-PT",
                "it-IT",
                "nb-NO",
                "sv-SE"
             };

            m_CultureCodesEasyTool = new List<string>
             {
                "en-US",
                "fr-FR",
                "de-DE",
                "nl-NL",
                "es-ES",
                "pt-PT",
                "it-IT",
                "da-DK"
             };

            m_CultureFonts = new Dictionary<string, FontFamily>
             {
                { "en-US",  new FontFamily("Arial") },
                { "fr-FR",  new FontFamily("Arial") },
                { "de-DE",  new FontFamily("Arial") },
                { "nl-NL",  new FontFamily("Arial") },
                { "zh-CHS", new FontFamily("SimSun") },
                { "tr-TR",  new FontFamily("Arial") },
                { "es-ES",  new FontFamily("Arial") },
                { "pt-PT",  new FontFamily("Arial") },
                { "it-IT",  new FontFamily("Arial") },
                { "da-DK",  new FontFamily("Arial") },
                { "nb-NO",  new FontFamily("Arial") },
                { "sv-SE",  new FontFamily("Arial") },
             };

            InitializeAvailableCultures();
        }

        #region Implementation of ILocalizationService

        public CultureInfo CurrentCulture { get; private set; }

        public CultureInfo DefaultCulture { get; private set; }

        public ICollection<CultureInfo> AvailableCultures
        {
            get
            {
                // Each read builds a new list, so changes to the returned collection don't affect
                // the service.
                return
                    m_AvailableCultures.Where(culture => this.m_CultureCodesMain.Contains(culture.Name)).ToList();
            }
        }

        public ICollection<CultureInfo> AvailableCulturesEasyTool
        {
            get
            {
                return
                    m_AvailableCultures.Where(culture => m_CultureCodesEasyTool.Contains(culture.Name)).ToList();
            }
        }

        private void InitializeAvailableCultures()
        {
            // Currently the resources are not generic so by hard coding with which cultures are available.
            // Otherwise one can utilize method retrieveLanguages() from class LocalizationManager to query available culture file extensions.
            this.m_AvailableCultures.Clear();
            // New CultureInfo objects are created on every call, so callers compare cultures by
            // Name rather than by reference.
            this.m_CultureCodesGlobal.ForEach(
                 culture => this.m_AvailableCultures.Add(new CultureInfo(culture)));

            DefaultCulture = this.m_AvailableCultures[0];
            // Null when the thread's culture name matches no listed code, for example en-GB;
            // ChangeCulture sets a listed culture on the thread before calling this, so afterwards
            // it is non-null.
            CurrentCulture = this.m_AvailableCultures.FirstOrDefault(culture => culture.Name == Thread.CurrentThread.CurrentCulture.Name);
        }

        /// <summary>
        /// Changes the culture to the specified culture.
        /// </summary>
        /// <param name="cultureName">Name of the culture to change to.</param>
        public void ChangeCulture(string cultureName)
        {
            // Null, empty or "auto" in any letter case selects DefaultCulture; otherwise a full
            // name or a two-letter code matches, so "fr-FR" or "fr" gives fr-FR, and an unknown
            // name falls back to the default.
            var culture = DefaultCulture;

            if (!string.IsNullOrEmpty(cultureName) && cultureName.ToLower() != "auto")
            {
                culture = this.m_AvailableCultures.FirstOrDefault(c => c.Name == cultureName || c.TwoLetterISOLanguageName == cultureName) ?? culture;
            }

            this.ChangeCulture(culture);
        }

        /// <summary>
        /// Changes the culture for resources.
        /// </summary>
        /// <param name="culture">The culture.</param>
        public void ChangeCulture(CultureInfo culture)
        {
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                // A culture whose Name isn't listed is dropped in favor of DefaultCulture, so this
                // method never puts an unsupported culture on the thread.
                if (culture != null && !this.m_AvailableCultures.Any(c => c.Name == culture.Name))
                {
                    culture = null;
                }

                // The thread cultures are set before the rebuild because
                // InitializeAvailableCultures reads CurrentCulture from the thread, and
                // UpdateResources then picks the font for that new culture.
                Thread.CurrentThread.CurrentCulture = culture ?? this.DefaultCulture;
                Thread.CurrentThread.CurrentUICulture = culture ?? this.DefaultCulture;

                this.InitializeAvailableCultures();
                this.UpdateResources();
            });
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the string values on all the elements that use the string table.
        /// </summary>
        public void UpdateResources()
        {
            // Does nothing until RegisterManager has run; past this check CurrentCulture must be
            // non-null for the font lookup, which holds after ChangeCulture.
            if (this.m_Manager != null)
            {
                this.m_Manager.UpdateResources();
                this.m_Manager.DefaultFontFamily = this.m_CultureFonts[CurrentCulture.Name];
            }
        }

        public string GetString(string resourcesManagerName, string key)
        {
            if (this.m_Manager == null)
            {
                // Without a manager every key yields this fixed text instead of throwing.
                return "[Not found]";
            }

            return this.m_Manager.GetString(resourcesManagerName, key);
        }

        public void RegisterManager(ILocalizationManager manager)
        {
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }

            // A later call replaces the earlier manager.
            this.m_Manager = manager;
        }
        #endregion
    }

    internal class CultureResult
    {
        public CultureInfo Culture { get; set; }
    }
}
