/*
 * Lets the user pick an integer speed by dragging a selector around a circular wheel, with
 * MaximumSpeed + 1 equal slots, speed 0 at the bottom and higher speeds running clockwise.
 * OnApplyTemplate finds the WheelZone and Selector parts and hooks mouse handlers on WheelZone. A
 * press captures the mouse and enters drag mode, moves make the selector follow the pointer's
 * direction, and release sets SelectedSpeed from the release point. Speed, diameter, size and
 * mouse changes all go through ChangeSelectorPosition, which writes the selector's top-left corner
 * to SelectorPosition.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Braroren.Domovea.Helpers;

namespace Braroren.Domovea.Controls
{
 [TemplatePart(Name = "WheelZone", Type = typeof (FrameworkElement))]
 [TemplatePart(Name = "Selector", Type = typeof (FrameworkElement))]
 public class SpeedWheelPicker : Control
 {
  #region DP Declarations

  /// <summary>
  /// It has no change callback, so changing it does not move the selector on its own; zero makes
  /// SpeedFromAngle throw.
  /// </summary>
  public static readonly DependencyProperty MaximumSpeedProperty =
   DependencyProperty.Register("MaximumSpeed", typeof (int), typeof (SpeedWheelPicker), new PropertyMetadata(2));

  public static readonly DependencyProperty SelectorPositionProperty =
   DependencyProperty.Register("SelectorPosition", typeof (Point), typeof (SpeedWheelPicker),
    new PropertyMetadata(new Point(0, 0)));

  public static readonly DependencyProperty WheelDiameterProperty = DependencyProperty.Register(
   "WheelDiameter", typeof (double), typeof (SpeedWheelPicker), new PropertyMetadata(200.0, WheelDiameterPropertyChanged));

  #endregion

  /// <summary>
  /// Set only between a press that captured the mouse and the next release; it makes
  /// ChangeSelectorPosition follow the pointer instead of snapping to SelectedSpeed.
  /// </summary>
  private bool m_IsInDragMode;
  private FrameworkElement m_Selector;
  private FrameworkElement m_WheelZone;

  public SpeedWheelPicker()
  {
   SizeChanged += OnSizeChanged;
   DefaultStyleKey = typeof (SpeedWheelPicker);
  }

  public int MaximumSpeed
  {
   get { return (int) GetValue(MaximumSpeedProperty); }
   set { SetValue(MaximumSpeedProperty, value); }
  }

  public int SelectedSpeed
  {
   get { return (int) GetValue(SelectedSpeedProperty); }
   set { SetValue(SelectedSpeedProperty, value); }
  }

  public double WheelDiameter
  {
   get { return (double) GetValue(WheelDiameterProperty); }
   set { SetValue(WheelDiameterProperty, value); }
  }

  public Point SelectorPosition
  {
   get { return (Point) GetValue(SelectorPositionProperty); }
   set { SetValue(SelectorPositionProperty, value); }
  }

  #region Dependency Properties

  public static readonly DependencyProperty SelectedSpeedProperty =
   DependencyProperty.Register("SelectedSpeed", typeof (int), typeof (SpeedWheelPicker),
    new PropertyMetadata(0, OnSelectedSpeedChanged));

  protected void OnSpeedChanged()
  {
   ChangeSelectorPosition();
  }

  #endregion

  /// <summary>
  /// A result of MaximumSpeed + 1, which rounding near the full circle can produce, is turned into
  /// 0, so the last gap wraps to the start.
  /// </summary>
  protected int SpeedFromMousePosition(Point mousePosition, double radius)
  {
   var Speed = SpeedFromPosition((int) mousePosition.X, (int) mousePosition.Y, radius);
   return Speed <= MaximumSpeed ? Speed : 0;
  }

  /// <summary>
  /// dx grows leftwards and dy upwards from the centre; adding 90 puts the bottom at 0 degrees
  /// (wrapped from 360), left at 90, top at 180 and right at 270.
  /// </summary>
  private int SpeedFromPosition(int x, int y, double radius)
  {
   var dx = -(x - radius);
   var dy = -(y - radius);
   var hypothenuse = Math.Sqrt((dx*dx) + (dy*dy));

   // The point exactly at the centre has no angle, so the current speed is kept.
   if (hypothenuse == 0)
   {
    return SelectedSpeed;
   }
   var angle = (Math.Acos(dx/hypothenuse))*(180/Math.PI);
   if (dy < 0)
   {
    angle = 360 - angle;
   }
   angle = angle + 90;
   return SpeedFromAngle(angle);
  }

  /// <summary>
  /// Standard angle, 0 at the right and growing counterclockwise with y up, in 0 to 360; used only
  /// while dragging.
  /// </summary>
  private double AngleFromPosition(int x, int y, double radius)
  {
   var dx = x - radius;
   var dy = -(y - radius);
   var hypothenuse = Math.Sqrt((dx*dx) + (dy*dy));

   var angle = (Math.Acos(dx/hypothenuse))*(180/Math.PI);
   if (dy < 0)
   {
    angle = 360 - angle;
   }
   return angle;
  }

  /// <summary>
  /// Rounds to the nearest slot boundary. With MaximumSpeed 2 the step is 120: 180 has remainder
  /// 60, not below half a step, so it rounds to 240 and gives 2; 359 rounds to 360 and gives 3.
  /// </summary>
  private int SpeedFromAngle(double angle)
  {
   if (MaximumSpeed == 0)
   {
    throw new ArithmeticException("SpeedFromAngle called with 0 as MaximumSpeed.");
   }
   var stepAngle = 360.0/(MaximumSpeed + 1);
   angle %= 360.0;

   var mod = angle%stepAngle;
   if (mod < stepAngle/2f)
   {
    angle = angle - mod;
   }
   else
   {
    angle = angle - mod;
    angle = angle + (stepAngle);
   }
   var speed = Convert.ToInt32(angle/stepAngle);
   return speed;
  }

  /// <summary>
  /// Point on a track 75 units inside radius, in a y-up frame centred on the wheel; the minus 90
  /// and negated cosine put speed 0 straight down, matching SpeedFromPosition.
  /// </summary>
  private Point SpeedToWheelPosition(double radius, int speed)
  {
   var wheelRadius = radius - 75;
   var stepAngle = 360.0/(MaximumSpeed + 1);

   double angle = speed*stepAngle;
   angle = angle - 90;

   var x = (-Math.Cos(angle/(180/Math.PI)))*wheelRadius;
   var y = (Math.Sin(angle/(180/Math.PI)))*wheelRadius;

   return new Point(x, y);
  }

  private Point MousePositionToWheelPosition(double radius, double angle)
  {
   var wheelRadius = radius - 75;
   var x = (Math.Cos(angle/(180/Math.PI)))*wheelRadius;
   var y = (Math.Sin(angle/(180/Math.PI)))*wheelRadius;

   return new Point(x, y);
  }

  private void ChangeSelectorPosition()
  {
   if (m_WheelZone == null || m_Selector == null)
   {
    return;
   }
   var position = m_IsInDragMode
                   ? MousePositionToWheelPosition(WheelDiameter/2,
                                                  AngleFromPosition((int) Mouse.GetPosition(m_WheelZone).X,
                                                                    (int) Mouse.GetPosition(m_WheelZone).Y,
                                                                    WheelDiameter/2))
                   : SpeedToWheelPosition(WheelDiameter/2 - 1, SelectedSpeed);

   // Flips the y-up offset into y-down screen space and centres the selector on it. With diameter
   // 200, MaximumSpeed 2, speed 0 and a 20 by 20 selector: track radius 99 − 75 = 24, offset (0,
   // −24), corner about (90, 114).
   SelectorPosition = new Point(position.X + WheelDiameter/2 - m_Selector.ActualWidth/2,
                                WheelDiameter/2 - position.Y - m_Selector.ActualHeight/2);
  }

  private static void WheelDiameterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
   var sc = d as SpeedWheelPicker;
   if (sc == null)
   {
    return;
   }
   sc.ChangeSelectorPosition();
  }

  #region Base Overrides

  public override void OnApplyTemplate()
  {
   base.OnApplyTemplate();

   // A missing Selector only makes ChangeSelectorPosition return early; the handlers are hooked
   // only when WheelZone exists, since each one uses it.
   m_Selector = GetTemplateChild("Selector") as FrameworkElement;

   m_WheelZone = GetTemplateChild("WheelZone") as FrameworkElement;
   if (m_WheelZone == null)
   {
    return;
   }

   m_WheelZone.MouseLeftButtonDown += OnMouseLeftButtonDown;
   m_WheelZone.MouseLeftButtonUp += OnMouseLeftButtonUp;
   m_WheelZone.MouseMove += OnMouseMove;
  }

  #endregion

  private void OnSizeChanged(object sender, SizeChangedEventArgs e)
  {
   ChangeSelectorPosition();
  }

  private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
  {
   if (m_WheelZone.CaptureMouse())
   {
    m_IsInDragMode = true;
   }
   ChangeSelectorPosition();
  }


  private void OnMouseMove(object sender, MouseEventArgs e)
  {
   if (m_IsInDragMode == false)
   {
    return;
   }
   ChangeSelectorPosition();
  }

  private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
  {
   m_IsInDragMode = false;
   m_WheelZone.ReleaseMouseCapture();
   // SelectedSpeed's callback runs only when the value changes, so this call is what snaps the
   // selector from the pointer back to its slot when the speed stays the same.
   SelectedSpeed = SpeedFromMousePosition(e.GetPosition(m_WheelZone), WheelDiameter/2);
   ChangeSelectorPosition();
  }

  protected static void OnSelectedSpeedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
  {
   var UIElement = d as SpeedWheelPicker;
   if (UIElement == null)
   {
    return;
   }
   UIElement.OnSpeedChanged();
  }
 }
}
