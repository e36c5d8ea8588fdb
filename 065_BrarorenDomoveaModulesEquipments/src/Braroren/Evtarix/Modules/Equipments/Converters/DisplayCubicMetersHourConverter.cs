using System;
using System.Windows;
using System.Windows.Data;
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Localization;

namespace Braroren.Evtarix.Modules.Equipments.Converters
{
  /// <summary>
  /// A Freezable, so MaximumValue can be bound in XAML resources; this converter never reads it.
  /// </summary>
  public class DisplayCubicMetersHourConverter : Freezable, IValueConverter
  {
    #region Public properties

    public double MaximumValue
    {
      get { return (double)GetValue(MaximumValueProperty); }
      set { SetValue(MaximumValueProperty, value); }
    }

    #endregion

    #region Implementation of IValueConverter

    /// <summary>
    /// Converts a value. 
    /// </summary>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    /// <param name="value">The value that is produced by the binding target.</param><param name="targetType">The type to convert to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return null;
    }

    /// <summary>
    /// Converts a value. 
    /// </summary>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    /// <param name="value">The value produced by the binding source.</param><param name="targetType">The type of the binding target property.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      double val = double.NaN;

      // Test value type
      if (value is double)
        val = (double)value;
      else if (value is int)
        val = (int)value;
      else if (value is string && !double.TryParse(value as string, out val))
        val = double.NaN;

      // A chart axis gets the bare number even for NaN, and FormatValue then gives the default
      // value text.
      if(parameter != null && parameter.ToString().ToLower() == "graph")
        return ApplyRule(val, true, false);

			// Only the parameter "legend" hides the value; the unit is still shown.
			bool showValue = parameter == null || !(parameter.ToString().ToLower() == "legend");

      if (!double.IsNaN(val))
      {
        return ApplyRule(val, showValue, true);
      }

      // Reached only when the value is NaN and there is no "graph" parameter.
      return string.Format("{0} {1}", MeasuringResources.DefaultCubicMetersSecondValue, MeasuringResources.M3h);
    }

    #endregion

    #region Conversion rules

    private string ApplyRule(double val, bool showValue, bool showUnit)
    {
      // Truncates toward zero to one decimal: 2.99 becomes 2.9 and -2.99 becomes -2.9.
      double truncatedValue = (Math.Truncate((double)val * 10) / 10);
      return FormatValue(truncatedValue, MeasuringResources.M3h, showValue, showUnit);
    }
    #endregion

    #region Static methods
    /// <summary>
    /// Shared by other converters. The combinations are: unit only; number only; nothing; or number
    /// with unit. A whole number shows with no decimals, otherwise one decimal, and NaN shows the
    /// default value text.
    /// </summary>
    public static string FormatValue(double val, string unit, bool showValue, bool showUnit)
    {
      if (!showValue && showUnit) 
        return unit;

      if (showValue && !showUnit)
      {
        if (double.IsNaN(val))
          return DevicesResources.DefaultValue;
        if (val == Math.Floor(val))
          return string.Format("{0:F0}", val);
        // F1 rounds for display, so a value given with two decimals, such as 3.47, shows as "3.5".
        return string.Format("{0:F1}", val);
      }

      if (!showValue && !showUnit)
        return string.Empty;

      if(double.IsNaN(val))
        return string.Format("{0} {1}", DevicesResources.DefaultValue, unit);
      if (val == Math.Floor(val))
        return string.Format("{0:F0} {1}", val, unit);
      return string.Format("{0:F1} {1}", val, unit);
    }
    #endregion

    #region Private dependency properties
    /// <summary>
    /// The default is 1.0; the change callback does nothing.
    /// </summary>
    public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register(
      "MaximumValue", 
      typeof (double), 
      typeof (DisplayCubicMetersHourConverter), 
      new PropertyMetadata(1.0, OnMaximumValueChanged));

    #endregion

    #region Freezable Overrides

    /// <summary>
    /// When implemented in a derived class, creates a new instance of the <see cref="T:System.Windows.Freezable"/> derived class.
    /// </summary>
    /// <returns>
    /// The new instance.
    /// </returns>
    protected override Freezable CreateInstanceCore()
    {
      // Needed for Freezable cloning and freezing; it copies no state of its own.
      return new DisplayCubicMetersHourConverter();
    }

    #endregion

    #region Private callbacks
    private static void OnMaximumValueChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
    {
    }
    #endregion
  }
}
