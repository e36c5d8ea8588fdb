/*
 * IconButton subclass that registers its own Icon style and IconBrush dependency properties,
 * separate from the same-named ones on its base.
 */
namespace Braroren.Domovea.Controls
{
    using System.Windows;
    using System.Windows.Media;

    public class CustomIconButton : IconButton
    {
        /// <summary>
        /// Registering Icon again with CustomIconButton as owner creates a distinct property that
        /// hides IconButton.Icon, so bindings or templates that target the base property won't see
        /// values set here.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register ("Icon", typeof(Style), typeof(CustomIconButton),
                                                                                              new PropertyMetadata (default(PropertyChangedCallback)));

        /// <summary>
        /// Also separate from IconButton.IconBrush, for the same reason.
        /// </summary>
        public static readonly DependencyProperty IconBrushProperty = DependencyProperty.Register ("IconBrush", typeof (Brush), typeof (CustomIconButton)
                                                                                                   , new PropertyMetadata (default(PropertyChangedCallback)));

        public CustomIconButton ()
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

        public Brush IconBrush
        {
            get { return (Brush)GetValue (IconBrushProperty); }
            set { SetValue ( IconBrushProperty, value); }
        }
    }
}
