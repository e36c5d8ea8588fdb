using System.Globalization;
using System.Threading;

using Braroren.Domovea.Localization;

using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    /// <summary>
    /// A profile language view model used to dscribe a profile language wherever data expect for a common language type for XAML
    /// </summary>
    public class ProfileLanguageViewModel : NotificationObject
    {   
        #region attributes

        #region private attributes

        /// <summary>
        /// Holds culture information for the language
        /// </summary>
        private readonly CultureInfo m_CultureInfo;

        #endregion

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileLanguageViewModel"/> class.
        /// </summary>
        /// <param name="culture">The culture.</param>
        public ProfileLanguageViewModel(CultureInfo culture)
        {
            // A null culture stands for the automatic language choice, as CultureName shows.
            this.m_CultureInfo = culture;
        }

        #endregion

        #region properties

        public CultureInfo Culture
        {
            get
            {
                return m_CultureInfo;
            }
        }

        /// <summary>
        /// For a null culture, this shows the localized "Automatic" label. Otherwise it shows the
        /// native name of the parent culture, so "fr-FR" displays as "Français".
        /// </summary>
        public string CultureName
        {
            get
            {
                if (m_CultureInfo == null)
                {
                    return Thread.CurrentThread.CurrentUICulture.TextInfo.ToTitleCase(
                        SettingsResources.Automatic);
                }
                return m_CultureInfo.TextInfo.ToTitleCase(m_CultureInfo.Parent.NativeName);
            }
        }

        #endregion
    }
}
