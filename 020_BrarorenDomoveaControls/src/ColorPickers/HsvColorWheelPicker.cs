/*
 * A hue and saturation wheel on top of HsvColorPicker. Presses and drags on the WheelZone template
 * part become a color, taken from the pointer's angle and its distance from the wheel center. Each
 * new SelectedHsvColor moves the Selector part by setting SelectorPosition, the selector's
 * top-left point. Mouse capture and m_IsInDragMode keep a drag going until the button is released
 * or the pointer reaches the white center. Positioning needs both template parts and is redone on
 * size and diameter changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Braroren.Domovea.Controls.ColorPickers
{
    [TemplatePart(Name = "Selector", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "WheelZone", Type = typeof(FrameworkElement))]
    public class HsvColorWheelPicker : HsvColorPicker
    {
        public static readonly DependencyProperty WheelImageSourceProperty =
            DependencyProperty.Register("WheelImageSource", typeof(ImageSource), typeof(HsvColorWheelPicker), null);

        public static readonly DependencyProperty SelectorPositionProperty =
            DependencyProperty.Register("SelectorPosition", typeof(Point), typeof(HsvColorWheelPicker),
            new PropertyMetadata(new Point(0, 0)));

        public static readonly DependencyProperty WheelDiameterProperty =
            DependencyProperty.Register("WheelDiameter", typeof(double), typeof(HsvColorWheelPicker),
            new PropertyMetadata(200.0, WheelDiameterPropertyChanged));

        public static readonly DependencyProperty SetWhiteColorCommandProperty =
            DependencyProperty.Register("SetWhiteColorCommand", typeof(ICommand), typeof(HsvColorWheelPicker));

        /// <summary>
        /// True from a press that captured the mouse until the release, or until the pointer picks
        /// white.
        /// </summary>
        private bool m_IsInDragMode;
        private FrameworkElement m_Selector;
        private FrameworkElement m_WheelZone;

        public HsvColorWheelPicker()
        {
            SizeChanged += OnSizeChanged;
            DefaultStyleKey = typeof(HsvColorWheelPicker);
        }

        public ImageSource WheelImageSource
        {
            get { return (ImageSource)GetValue(WheelImageSourceProperty); }
            set { SetValue(WheelImageSourceProperty, value); }
        }

        public double WheelDiameter
        {
            get { return (double)GetValue(WheelDiameterProperty); }
            set { SetValue(WheelDiameterProperty, value); }
        }

        public Point SelectorPosition
        {
            get { return (Point)GetValue(SelectorPositionProperty); }
            set { SetValue(SelectorPositionProperty, value); }
        }

        public ICommand SetWhiteColorCommand
        {
            get { return (ICommand)GetValue(SetWhiteColorCommandProperty); }
            set { SetValue(SetWhiteColorCommandProperty, value); }
        }

        protected override void OnColorChanged()
        {
            ChangeSelectorPosition();
        }

        public ImageSource ComputeColorWheelImage(Color backgroundColor, double value = 1)
        {
            return null;
        }

        /// <summary>
        /// The position is truncated to whole pixels. Reaching the white center ends the drag, so
        /// further moves are ignored until the next press.
        /// </summary>
        protected HsvColor ColorFromMousePosition(Point mousePosition, double radius)
        {
            var hsv = ColorFromPosition((int)(mousePosition.X), (int)(mousePosition.Y), radius);
            if (hsv.Color == Colors.White)
                m_IsInDragMode = false;
            return hsv;
        }

        /// <summary>
        /// Measures from the center (radius, radius), with y turned upward. With radius 100, (200,
        /// 100) gives hue 0, (100, 0) gives 90 and (100, 200) gives 270, each at saturation 1. A
        /// distance under 3% of the radius gives white, and any point past the rim is held at
        /// saturation 1.
        /// </summary>
        private HsvColor ColorFromPosition(int x, int y, double radius)
        {
            var dx = x - radius;
            var dy = -(y - radius);

            var h = Math.Sqrt(dx * dx + dy * dy);

            var s = h / radius;
            if (s < 0.03)
                return new HsvColor(0, 0, 1);

            if (s > 1)
                s = 1;

            // 4 * Atan(1) is pi, so this converts the arc cosine to degrees. Acos only covers
            // 0..180, so the lower half is mirrored to 180..360 below.
            var at = Math.Acos(dx / h) * (180 / (4 * Math.Atan(1)));
            if (dy < 0)
                at = 360 - at;

            return new HsvColor(at, s, 1);
        }

        /// <summary>
        /// Places the selector at a fixed 65% of the radius in the hue's direction, or at the
        /// center for white or zero saturation. Coordinates are relative to the center, with y up,
        /// so hue 90 with radius 99 gives about (0, 64.35).
        /// </summary>
        private Point HsvColorToWheelPosition(double radius, HsvColor color)
        {
            var h = 0d;
            
            if (color.Color != Colors.White && color.Saturation != 0)
                h = 0.65 * radius;

                       var x = Math.Cos(color.Hue / (180 / (4 * Math.Atan(1)))) * h;
            var y = Math.Sin(color.Hue / (180 / (4 * Math.Atan(1)))) * h;

            return new Point(x, y);
        }

        private void ChangeSelectorPosition()
        {
            if (m_WheelZone == null || m_Selector == null)
                return;

            // Converts to the selector's top-left corner in wheel coordinates, flipping y back
            // down. With diameter 200, the point (0, 64.35) and a 20 by 20 selector, the result is
            // (90, 25.65).
            var wheelPosition = HsvColorToWheelPosition(WheelDiameter / 2 - 1, SelectedHsvColor);
            SelectorPosition = new Point(wheelPosition.X + WheelDiameter / 2 - m_Selector.ActualWidth / 2,
            WheelDiameter / 2 - wheelPosition.Y - m_Selector.ActualHeight / 2);
        }

        /// <summary>
        /// Rebuilds the wheel image and repositions the selector, since both depend on the
        /// diameter.
        /// </summary>
        private static void WheelDiameterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = d as HsvColorWheelPicker;
            if (picker == null)
                return;
            picker.WheelImageSource = picker.ComputeColorWheelImage(Colors.White);
            picker.ChangeSelectorPosition();
        }

        /// <summary>
        /// Mouse handlers are attached only when WheelZone exists. A missing Selector leaves input
        /// working, but the selector never moves.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            m_Selector = GetTemplateChild("Selector") as FrameworkElement;
            m_WheelZone = GetTemplateChild("WheelZone") as FrameworkElement;
            if (m_WheelZone == null)
                return;
            m_WheelZone.MouseLeftButtonDown += OnMouseLeftButtonDown;
            m_WheelZone.MouseLeftButtonUp += OnMouseLeftButtonUp;
            m_WheelZone.MouseMove += OnMouseMove;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            WheelImageSource = ComputeColorWheelImage(Colors.White);
            ChangeSelectorPosition();
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Drag mode depends on getting mouse capture, but the pressed point is applied as a
            // color either way.
            if (m_WheelZone.CaptureMouse())
                m_IsInDragMode = true;
            SelectedHsvColor = ColorFromMousePosition(e.GetPosition(m_WheelZone), WheelDiameter / 2);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!m_IsInDragMode)
                return;
            SelectedHsvColor = ColorFromMousePosition(e.GetPosition(m_WheelZone), WheelDiameter / 2);
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_IsInDragMode = false;
            m_WheelZone.ReleaseMouseCapture();
        }
    }
}
