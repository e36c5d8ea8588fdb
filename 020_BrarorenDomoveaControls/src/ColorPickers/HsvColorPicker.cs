/*
 * A base picker control that holds the selected color as an HsvColor and mirrors its hue,
 * truncated to an integer, into the Hue property. Subclasses react to a new selection by
 * overriding OnColorChanged.
 */
using System.Windows;
using System.Windows.Controls;


namespace Braroren.Domovea.Controls.ColorPickers
{
    public class HsvColorPicker : Control
    {
        public static readonly DependencyProperty SelectedHsvColorProperty =
            DependencyProperty.Register("SelectedHsvColor",
                typeof(HsvColor),
                typeof(HsvColorPicker), new PropertyMetadata(new HsvColor(0, 1, 1), OnSelectedHsvColorChanged));

        public static readonly DependencyProperty HueProperty =
            DependencyProperty.Register("Hue", typeof(int), typeof(HsvColorPicker),
            new PropertyMetadata(default(int), OnHueChanged));

        public HsvColorPicker()
        {
            DefaultStyleKey = typeof(HsvColorPicker);
        }

        public HsvColor SelectedHsvColor
        {
            get { return (HsvColor)GetValue(SelectedHsvColorProperty); }
            set { SetValue(SelectedHsvColorProperty, value); }
        }

        public int Hue
        {
            get { return (int)GetValue(HueProperty); }
            set { SetValue(HueProperty, value); }
        }

        /// <summary>
        /// Empty in this class. It runs before Hue is updated, whenever SelectedHsvColor is
        /// replaced.
        /// </summary>
        protected virtual void OnColorChanged()
        {
        }

        protected static void OnSelectedHsvColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = d as HsvColorPicker;
            if (picker == null)
                return;
            picker.OnColorChanged();
            // Only assigning a different HsvColor instance reaches this callback; changing Hue on
            // the same instance does not. The cast truncates, so 329.9 becomes 329.
            picker.SetValue(HueProperty, (int)picker.SelectedHsvColor.Hue);
        }

        private static void OnHueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = d as HsvColorPicker;
        }
    }
}
