using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Themes.Selectors;

namespace Braroren.Domovea.Themes
{
    /// <summary>
    /// Sélectionne un template en fonction de la valeur des touches du clavier.
    /// </summary>
    public class KeyTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Obtient ou définit le template des boutons "BackSpace".
        /// </summary>
        public DataTemplate BackSpaceTemplate { get; set; }

        /// <summary>
        /// Obtient ou définit le template des boutons "Shift".
        /// </summary>
        public DataTemplate ShiftTemplate { get; set; }

        /// <summary>
        /// Obtient ou définit le template des boutons "&lt;".
        /// </summary>
        public DataTemplate LeftTemplate { get; set; }

        /// <summary>
        /// Obtient ou définit le template des boutons ">".
        /// </summary>
        public DataTemplate RightTemplate { get; set; }

        /// <summary>
        /// Obtient ou définit le template des boutons "Enter".
        /// </summary>
        public DataTemplate EnterTemplate { get; set; }

        /// <summary>
        /// Obtient ou définit le template des boutons "Escape".
        /// </summary>
        public DataTemplate EscapeTemplate { get; set; }

        /// <summary>
        /// Obtient ou définit le template par défaut.
        /// </summary>
        public DataTemplate DefaultTemplate { get; set; }
               
        /// <summary>
        /// Surcharge de la méthode SelectTemplate : sélectionne le template en fonction de la valeur de la touche.
        /// </summary>
        /// <param name="item">Valeur de la touche du clavier.</param>
        /// <param name="container">Keyboard parent.</param>
        /// <returns>Le template associé à la touche du clavier.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Only string items are matched; any other item type, including null, yields
            // DefaultTemplate.
            var name = item as string;
            var template = DefaultTemplate;

            // Names are compared exactly and case-sensitively, so "esc" or "Enter" fall through to
            // DefaultTemplate.
            if ( name != null )
            {
                // A matched key returns its own property even when that property was never set, so
                // an unset special template yields null rather than DefaultTemplate.
                switch (name)
                {
                    // BackSpace "<<<<" and Left "<" are distinct literals; switching on exact
                    // strings keeps "<" from matching the longer one.
                    case KeyboardSpecialKeysNames.BackSpace:
                        template = BackSpaceTemplate;
                        break;
                    case KeyboardSpecialKeysNames.Shift:
                        template = ShiftTemplate;
                        break;
                    case KeyboardSpecialKeysNames.Left:
                        template = LeftTemplate;
                        break;
                    case KeyboardSpecialKeysNames.Right:
                        template = RightTemplate;
                        break;
                    case KeyboardSpecialKeysNames.Enter:
                        template = EnterTemplate;
                        break;
                    case KeyboardSpecialKeysNames.Escape:
                        template = EscapeTemplate;
                        break;
                }
            }
            // Returns DefaultTemplate for every unmatched string, e.g. "a" or "1".
            return template;
        }
    }
}
