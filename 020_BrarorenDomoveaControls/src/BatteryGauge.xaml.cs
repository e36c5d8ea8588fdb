/*
 * A templated control for a battery gauge. Setting BatteryLoad, a percentage, runs a callback that
 * turns it into DisplayedHeight, a length scaled to the control's height. The other dependency
 * properties are stored here but not read by this class. DisplayedHeight is recomputed only when
 * BatteryLoad changes, so a later resize keeps the old height until the next load change.
 */
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Domovea.Controls
{
    public class BatteryGauge : Control
    {
        public double BatteryLoad
        {
            get { return (double)this.GetValue(BatteryLoadProperty); }
            set { this.SetValue(BatteryLoadProperty, value); }
        }

        public bool IsActive
        {
            get { return (bool)this.GetValue(IsActiveProperty); }
            set { this.SetValue(IsActiveProperty, value); }
        }

        public double BorderThickness
        {
            get { return (double)this.GetValue(BorderThicknessProperty); }
            set { this.SetValue(BorderThicknessProperty, value); }
        }

        public double DisplayedHeight
        {
            get { return (double)this.GetValue(DisplayedHeightProperty); }
            set { this.SetValue(DisplayedHeightProperty, value); }
        }

        public Thickness BottomLevelMargin
        {
            get { return (Thickness)this.GetValue(BottomLevelMarginProperty); }
            set { this.SetValue(BottomLevelMarginProperty, value); }
        }

        public static readonly DependencyProperty BatteryLoadProperty =
            DependencyProperty.Register("BatteryLoad", typeof(double), typeof(BatteryGauge), new PropertyMetadata(0.0, OnBatteryLoadPropertyChanged));

        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(BatteryGauge), new PropertyMetadata(true));

        public static readonly DependencyProperty BorderThicknessProperty =
            DependencyProperty.Register("BorderThickness", typeof(double), typeof(BatteryGauge), new PropertyMetadata(1.0));

        /// <summary>
        /// Registered without metadata, so it starts at 0.0 until the first BatteryLoad change.
        /// </summary>
        public static readonly DependencyProperty DisplayedHeightProperty =
            DependencyProperty.Register("DisplayedHeight", typeof(double), typeof(BatteryGauge));

        public static readonly DependencyProperty BottomLevelMarginProperty =
            DependencyProperty.Register("BottomLevelMargin", typeof(Thickness), typeof(BatteryGauge), new PropertyMetadata(new Thickness(0,0,0,1)));

        private static void OnBatteryLoadPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var batteryGauge = d as BatteryGauge;
            // Le playground de l'élément d'affichage est divisé en 18mm. La valeur calculée calibre ceci en pourcentage.
            var gaugeHeight = double.IsNaN(batteryGauge.Height) ? batteryGauge.ActualHeight : batteryGauge.Height;
            // The load fills at most 90% of the height: a load of 50 on a gauge 40 high gives 50 *
            // 40 * 0.9 / 100 = 18. An explicit Height wins. When Height is unset (NaN),
            // ActualHeight is used instead, which is 0 before the first layout pass, so the result
            // is then 0.
            var displayedValue = ((double)e.NewValue) * gaugeHeight * 0.9 / 100;

            batteryGauge.DisplayedHeight = displayedValue;
        }
    }
}
