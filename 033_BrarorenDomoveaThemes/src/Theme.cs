/*
 * Adds a fixed list of shared XAML resource dictionaries to the application's merged resources,
 * one pack URI at a time. Subclasses first add their own brush and image dictionaries, then call
 * the base LoadThemeResources, then set IsLoaded.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace Braroren.Domovea.Themes
{
    /// <summary>
    /// LoadThemeResources here checks IsLoaded but never sets it, so the overriding methods mark
    /// the theme as loaded after this call returns.
    /// </summary>
    public abstract class Theme
    {
        /// <summary>
        /// Nom du thème.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Vrai si les ressources ont été chargées.
        /// </summary>
        public bool IsLoaded { get; set; }
        /// <summary>
        /// Charge le dictionnaire a partir du chemin fourni.
        /// </summary>
        protected ResourceDictionary LoadDictionary(Uri dictionaryUri)
        {
            // Setting Source makes WPF read and parse the XAML at that pack URI at this point, so
            // a missing or invalid resource fails here and not when the dictionary is merged.
            var dictionary = new ResourceDictionary {Source = dictionaryUri};
            return dictionary;
        }

        /// <summary>
        /// Charge les ressources du thème.
        /// </summary>
        public virtual void LoadThemeResources()
        {
            if (IsLoaded == false)
            {
                // Order matters: WPF searches merged dictionaries from the last one added
                // backwards, so on a duplicate key a later entry wins, for example Windows.xaml
                // over Common.xaml. These shared dictionaries are added after a theme's Brushes
                // and Images, so they also win over those on any shared key.
                List<string> dictionaries = new List<string>
                {
                    "/Braroren.Domovea.Themes;component/Themes/Common/BatteryGauge.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/Converters.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/Common.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/Containers.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/Icons.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/CheckBoxes.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/Buttons.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/Keyboards.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/Scrolls.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/ListBoxes.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/Loading.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/Panels.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/ProgressBars.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/RetroClock.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/Sliders.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/TabControls.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/TextBoxes.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/CheckBoxes.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/Gauges.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/Charts.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/VideoPlayer.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/ColorPickers.xaml",
                    "/Braroren.Domovea.Themes;component/Themes/Common/Windows.xaml",
                    
                };
                dictionaries.ForEach(dico =>
                {
                    var uri = new Uri(dico, UriKind.RelativeOrAbsolute);
                    // Each dictionary is appended to the application-wide list, so its keys
                    // resolve for every element in the application; Application.Current must
                    // already exist when this runs.
                    Application.Current.Resources.MergedDictionaries.Add(LoadDictionary(uri));
                });                
            }
        }
    }
}
