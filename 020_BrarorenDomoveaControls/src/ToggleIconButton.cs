/*
 * ToggleButton subclass that holds separate icon styles, brushes and text labels for its checked
 * and unchecked states as six dependency properties. None of them has a change callback or a
 * non-null default. The class never reads IsChecked itself, so the choice of which icon, brush or
 * label to show is made outside this class.
 */
namespace Braroren.Domovea.Controls
{
    using System.Windows;
    using System.Windows.Media;

    public class ToggleIconButton : System.Windows.Controls.Primitives.ToggleButton
    {
        /// <summary>
        /// Passing default(PropertyChangedCallback) picks the callback overload of
        /// PropertyMetadata, so the default value is null rather than some empty Style.
        /// </summary>
        public static readonly DependencyProperty CheckedIconProperty = DependencyProperty.Register ("CheckedIcon", typeof(Style), typeof(ToggleIconButton),
                                                                                                     new PropertyMetadata (default(PropertyChangedCallback)));

        public static readonly DependencyProperty CheckedIconBrushProperty = DependencyProperty.Register ("CheckedIconBrush", typeof (Brush), typeof (ToggleIconButton), new PropertyMetadata (default(PropertyChangedCallback)));

        public static readonly DependencyProperty UncheckedIconProperty = DependencyProperty.Register ("UncheckedIcon", typeof(Style), typeof(ToggleIconButton),
                                                                                                       new PropertyMetadata (default(PropertyChangedCallback)));

        public static readonly DependencyProperty UncheckedIconBrushProperty = DependencyProperty.Register ("UncheckedIconBrush", typeof (Brush), typeof (ToggleIconButton), new PropertyMetadata (default(PropertyChangedCallback)));

        /// <summary>
        /// Labels are plain strings that default to null, so anything displaying them shows no text
        /// until one is set.
        /// </summary>
        public static readonly DependencyProperty UncheckedLabelProperty = DependencyProperty.Register ("UncheckedLabel", typeof (string), typeof (ToggleIconButton), new PropertyMetadata (default(PropertyChangedCallback)));

        public static readonly DependencyProperty CheckedLabelProperty = DependencyProperty.Register ("CheckedLabel", typeof (string), typeof (ToggleIconButton), new PropertyMetadata (default(PropertyChangedCallback)));

        public ToggleIconButton ()
        {
        }

        public Style CheckedIcon
        {
            get { return (Style) GetValue (CheckedIconProperty); }
            set { SetValue (CheckedIconProperty, value); }
        }

        public Style UncheckedIcon
        {
            // Qualifying with this makes no difference; it is the same GetValue call the
            // CheckedIcon getter makes.
            get { return (Style)this.GetValue (UncheckedIconProperty); }
            set { this.SetValue (UncheckedIconProperty, value); }
        }

        public Brush CheckedIconBrush
        {
            get { return (Brush) this.GetValue (CheckedIconBrushProperty); }
            set { this.SetValue ( CheckedIconBrushProperty, value); }
        }

        public Brush UncheckedIconBrush
        {
            get { return (Brush) this.GetValue (UncheckedIconBrushProperty); }
            set { this.SetValue (UncheckedIconBrushProperty, value); }
        }
        
        /// <summary>
        /// Each wrapper only forwards to GetValue and SetValue; bindings and styles set the
        /// dependency property directly and bypass these setters, so logic added to a setter would
        /// not run in those cases.
        /// </summary>
        public string UncheckedLabel
        {
            get { return (string) this.GetValue (UncheckedLabelProperty); }
            set { this.SetValue (UncheckedLabelProperty, value); }
        }

        public string CheckedLabel
        {
            get { return (string) this.GetValue (CheckedLabelProperty); }
            set { this.SetValue (CheckedLabelProperty, value); }
        }
    }
}
