/*
 * Maps a CO2ThresholdState to one of five brushes, shifted up one step: Disable gets Level1,
 * threshold Level1 gets Level2, and so on until threshold Level4 gets Level5.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Evtarix.Modules.Equipments.Converters
{
  public class CO2ThresholdStateToColorConverter : IValueConverter
  {
    public Brush Level1 { get; set; }
    public Brush Level2 { get; set; }
    public Brush Level3 { get; set; }
    public Brush Level4 { get; set; }
    public Brush Level5 { get; set; }

    public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
    {
      // Level1 is also the fallback for any state value that has no case below.
      Brush brush = Level1;

      // The cast runs with no type check, so a null value throws here instead of falling back to
      // Level1.
      switch ( (CO2ThresholdState) value )
      {
        case CO2ThresholdState.Disable:
          brush = Level1;
          break;

        case CO2ThresholdState.Level1:
          brush = Level2;
          break;

        case CO2ThresholdState.Level2:
          brush = Level3;
          break;

        case CO2ThresholdState.Level3:
          brush = Level4;
          break;

        case CO2ThresholdState.Level4:
          brush = Level5;
          break;

        default:
          break;
      }


      return brush;
    }

    public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
    {
      throw new NotSupportedException();
    }
  }
}
