/*
 * Picks a WPF Style for a MeasureType value from six style properties, one for each handled
 * measure type, with Lux served by LuminosityStyle. Any other measure type, or a value that is not
 * a MeasureType, yields null, so the target gets no style. ConvertBack throws
 * NotSupportedException, so bindings that use this converter must be one-way.
 */
using System;
using System.Windows;
using System.Windows.Data;

using Braroren.Domovea.Business.History.Enums;

namespace Braroren.Evtarix.Modules.Equipments.Converters
{
  public class MeasureTypeToStyleConverter : IValueConverter
  {
    #region Public properties

    public Style EnergyStyle { get; set; }
    public Style Co2Style { get; set; }
    public Style HumidityStyle { get; set; }
    public Style LuminosityStyle { get; set; }
    public Style TemperatureStyle { get; set; }
    public Style WindSpeedStyle { get; set; }
    #endregion

    #region Implementation of IValueConverter
    public object Convert(
      object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
    {
      Style style = null;
      // The type test lets null and values of other types skip the cast and fall through to the
      // null result.
      if ( value is MeasureType )
      {
        MeasureType type = (MeasureType) value;

        switch ( type )
        {
          case MeasureType.Energy:
            style = EnergyStyle;
            break;

          case MeasureType.CO2:
            style = Co2Style;
            break;

          case MeasureType.Humidity:
            style = HumidityStyle;
            break;

          case MeasureType.Lux:
            style = LuminosityStyle;
            break;

          case MeasureType.Temperature:
            style = TemperatureStyle;
            break;

          case MeasureType.WindSpeed:
            style = WindSpeedStyle;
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
