/*
 * RepeatButton subclass that adds only an Icon style dependency property and keeps the
 * repeat-click behaviour of its base.
 */
namespace Braroren.Domovea.Controls
{
    using System.Windows;

    public class IconRepeatButton : System.Windows.Controls.Primitives.RepeatButton
    {
        /// <summary>
        /// Unlike IconButton there is no IconBrush here; the metadata gives a null default and no
        /// change handler.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register ("Icon", typeof (Style), typeof (IconRepeatButton)
                                                                                              , new PropertyMetadata (default(PropertyChangedCallback)));
        public IconRepeatButton ()
        {
        }

        /// <summary>
        /// Gets or sets style for icon base
        /// </summary>
        public Style Icon
        {
            get { return (Style) GetValue (IconProperty); }
            set { SetValue (IconProperty, value); }
        }
    }
}
