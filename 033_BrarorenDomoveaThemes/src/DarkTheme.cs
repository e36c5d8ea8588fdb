/*
 * Loads the dark theme's brush and image dictionaries into the application's merged resources,
 * then the shared dictionaries from Theme, and does this only while IsLoaded is still false.
 */
using System;
using System.Windows;

namespace Braroren.Domovea.Themes
{
    public class DarkTheme : Theme
    {
        public override void LoadThemeResources()
        {
            if (IsLoaded == false)
            {
                Application.Current.Resources.MergedDictionaries.Add(LoadDictionary(new Uri("/Braroren.Domovea.Themes;component/Themes/Dark/Brushes.xaml", UriKind.RelativeOrAbsolute)));
                Application.Current.Resources.MergedDictionaries.Add(LoadDictionary(new Uri("/Braroren.Domovea.Themes;component/Themes/Dark/Images.xaml", UriKind.RelativeOrAbsolute)));
                // The base call comes before IsLoaded is set, because the base method skips all of
                // its work once IsLoaded is true.
                base.LoadThemeResources();
                IsLoaded = true;
            }
        }
    }
}
