/*
 * Toggle button that can be locked in the checked state: while IsToggleAllowed is false, user
 * toggles are undone and the button is forced back to checked. Changing IsToggleAllowed resets
 * IsChecked to its opposite, and a single check on the first Loaded applies the lock to the
 * initial state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Braroren.Domovea.Controls.Revealers
{
 public class AutoHideContentToggleButton : ToggleButton
 {
  public static readonly DependencyProperty IsToggleAllowedProperty =
   DependencyProperty.Register("IsToggleAllowed", typeof (bool), typeof (AutoHideContentToggleButton),
    new PropertyMetadata(false, OnIsToggleAllowedPropertyChanged));

  public AutoHideContentToggleButton()
  {
   Loaded += AutoHideContentToggleButtonLoaded;
  }

  public bool IsToggleAllowed
  {
   get { return (bool) GetValue(IsToggleAllowedProperty); }
   set { SetValue(IsToggleAllowedProperty, value); }
  }

  private void AutoHideContentToggleButtonLoaded(object sender, RoutedEventArgs e)
  {
   Loaded -= AutoHideContentToggleButtonLoaded;
   CheckPermission(null);
  }


  private static void OnIsToggleAllowedPropertyChanged(DependencyObject dependencyObject,
                                                       DependencyPropertyChangedEventArgs e)
  {
   var UIElement = dependencyObject as AutoHideContentToggleButton;
   if (UIElement != null)
   {
    UIElement.IsChecked = !UIElement.IsToggleAllowed;
   }
  }


  protected override void OnChecked(RoutedEventArgs e)
  {
   CheckPermission(e);
   
   base.OnChecked(e);
  }

  protected override void OnUnchecked(RoutedEventArgs e)
  {
   CheckPermission(e);
   base.OnUnchecked(e);
  }


  /// <summary>
  /// Sets IsChecked back to true and, when called from a toggle, marks the routed event handled
  /// before the base method raises it; when toggling is allowed it does nothing.
  /// </summary>
  private void CheckPermission(RoutedEventArgs e)
  {
   if (!IsToggleAllowed)
   {
    IsChecked = true;
    if (e != null)
    {
     e.Handled = true;
    }
   }
  }
 }
}
