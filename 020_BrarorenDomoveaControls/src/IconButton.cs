/*
 * WPF button that adds two dependency properties, an icon Style and an IconBrush, and has no
 * behaviour of its own.
 */
namespace Braroren.Domovea.Controls
{
    using System.Windows;
    using System.Windows.Media;

    public class IconButton : System.Windows.Controls.Button
    {
        /// <summary>
        /// The typed-null callback selects the PropertyMetadata(PropertyChangedCallback) overload,
        /// so the default value stays null and no code runs when the value changes.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register ("Icon", typeof(Style), typeof(IconButton)
                                                                                              , new PropertyMetadata (default(PropertyChangedCallback)));

        public static readonly DependencyProperty IconBrushProperty = DependencyProperty.Register ("IconBrush", typeof (Brush), typeof (IconButton)
                                                                                                   , new PropertyMetadata (default(PropertyChangedCallback)));

        public IconButton ()
        {
        }

        /// <summary>
        /// Gets or sets style for icon base
        /// </summary>
        public Style Icon
        {
            // The cast returns null while nothing has been set, because the registered default is
            // null.
            get { return (Style) GetValue (IconProperty); }
            set { SetValue (IconProperty, value); }
        }

        public Brush IconBrush
        {
            get { return (Brush)GetValue (IconBrushProperty); }
            set { SetValue ( IconBrushProperty, value); }
        }
    }
}
