/*
 * CheckBox subclass that carries three dependency properties, an Icon style, an IconPushed style
 * and an IconBrush, with no logic of its own. Nothing in this class chooses between the two styles
 * based on IsChecked.
 */
namespace Braroren.Domovea.Controls
{
    using System.Windows;
    using System.Windows.Media;

    public class IconCheckBox : System.Windows.Controls.CheckBox
    {
        /// <summary>
        /// Each of the three properties uses metadata with a null callback, so all default to null
        /// and no handler runs when they change.
        /// </summary>
        public static readonly DependencyProperty IconPushedProperty = DependencyProperty.Register ("IconPushed", typeof(Style), typeof(IconCheckBox),
                                                                                                      new PropertyMetadata (default(PropertyChangedCallback)));

        public static readonly DependencyProperty IconProperty = DependencyProperty.Register ("Icon", typeof(Style), typeof(IconCheckBox),
                                                                                              new PropertyMetadata (default(PropertyChangedCallback)));

        public static readonly DependencyProperty IconBrushProperty = DependencyProperty.Register ("IconBrush", typeof (Brush), typeof (IconCheckBox)
                                                                                                   , new PropertyMetadata (default(PropertyChangedCallback)));

        public IconCheckBox ()
        {
        }

        public Style IconPushed
        {
            get { return (Style) GetValue (IconPushedProperty); }
            set { SetValue (IconPushedProperty, value); }
        }
        
        public Style Icon
        {
            get { return (Style) GetValue (IconProperty); }
            set { SetValue (IconProperty, value); }
        }

        /// <summary>
        /// The getters' casts return null until a value is set, because no default is registered.
        /// </summary>
        public Brush IconBrush
        {
            get { return (Brush) GetValue (IconBrushProperty); }
            set { SetValue (IconBrushProperty, value); }
        }
    }
}
