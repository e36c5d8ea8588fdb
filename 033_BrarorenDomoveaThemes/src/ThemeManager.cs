using System.Windows;

namespace Braroren.Domovea.Themes
{
    /// <summary>
    /// Noms des themes disponibles.
    /// </summary>
    public static class ThemeNames
    {
        public const string Light = "Light";
        public const string Dark = "Dark";

        /// <summary>
        /// Also the fallback used by ApplyTheme for any unknown name.
        /// </summary>
        public const string Default = Dark;
    }
    /// <summary>
    /// Gestionnaire de themes.
    /// </summary>
    public static class ThemeManager
    {
        /// <summary>
        /// Starts empty so the first ApplyTheme call always loads, whichever name it gets.
        /// </summary>
        private static string m_CurrentTheme = string.Empty;
        /// <summary>
        /// Obtient le thème courant.
        /// </summary>
        public static string CurrentTheme
        {
            get
            {
                return m_CurrentTheme;
            }
        }

        /// <summary>
        /// Applique un theme.
        /// </summary>
        /// <param name="themeName">Nom du theme a appliquer.</param>
        /// <returns>Le theme.</returns>
        public static string ApplyTheme(string themeName)
        {
            // Asking again for the current theme keeps the resources as they are and returns at
            // once.
            if (themeName == m_CurrentTheme)
            {
                return m_CurrentTheme;
            }
            // Clearing removes every merged dictionary of the application, not only those from a
            // theme, before the new set is added.
            Application.Current.Resources.MergedDictionaries.Clear();
            Theme theme;
            switch (themeName)
            {
                case ThemeNames.Light:
                    theme = new LightTheme();
                    m_CurrentTheme = ThemeNames.Light;
                    break;
                // Any name other than "Light", including null or a misspelling, selects the dark
                // theme; the returned value shows which was applied.
                default: 
                    theme = new DarkTheme();
                    m_CurrentTheme = ThemeNames.Dark;
                    break;
            }
            theme.LoadThemeResources();
            return m_CurrentTheme;
        }
    }
}
