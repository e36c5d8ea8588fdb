/*
 * Chooses a WPF Style for a bound AutomationInstanceState by matching the state against five style
 * properties set on the converter. Conversion runs one way only, because ConvertBack throws
 * NotSupportedException.
 */
using System;
using System.Windows;
using System.Windows.Data;

using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Helpers.Design;

namespace Braroren.Evtarix.Modules.Equipments.Converters
{
  public class AutomationInstanceStateToStyleConverter : IValueConverter
  {
    #region Public properties
    public Style NoneStyle { get; set; }
    public Style SkippedStyle { get; set; }
    public Style ChangedStyle { get; set; }
    public Style SkippedAndChangedStyle { get; set; }
    public Style AllStyle { get; set; }
    #endregion

    #region Implementation of IValueConverter
    public object Convert(
      object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      // Under the designer the method returns null before reading any style property, so the
      // designer shows no style from this converter.
      if(DesignTimeHelper.IsInDesignModeStatic)
        return null;

      // Stays null for a value that is not an AutomationInstanceState, null included, and for any
      // state without a case below, so the target then gets no style.
      Style style = null;
      if ( value is AutomationInstanceState )
      {
        AutomationInstanceState state = (AutomationInstanceState)value;

        switch ( state )
        {
          case AutomationInstanceState.None:
            style = NoneStyle;
            break;

          case AutomationInstanceState.Changed:
            style = ChangedStyle;
            break;

          case AutomationInstanceState.Skipped:
            style = SkippedStyle;
            break;
          case AutomationInstanceState.SkippedAndChanged:
            style = SkippedAndChangedStyle;
            break;

          case AutomationInstanceState.All:
            style = AllStyle;
            break;
        }
      }

      return style;
    }

    public object ConvertBack( 
      object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      throw new NotSupportedException();
    }
    #endregion
  }
}
