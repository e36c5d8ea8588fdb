using System;
using System.Windows;
using System.Windows.Data;
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Localization;

namespace Braroren.Evtarix.Modules.Equipments.Converters
{
  /// <summary>
  /// The type of the result depends on targetType: a string gets text with a percent sign, a double
  /// gets a rounded number, and any other target gets the default text.
  /// </summary>
  public class DisplayTendencyPercentageConverter : Freezable, IValueConverter
  {
    #region singleton instance
    /// <summary>
    /// A shared lazy instance, even though the type is a Freezable that XAML can also create
    /// directly; each instance has its own MaximumValue.
    /// </summary>
    private static DisplayTendencyPercentageConverter m_Instance = null;
    public static DisplayTendencyPercentageConverter Instance
    {
      get
      {
        if (m_Instance == null)
          m_Instance = new DisplayTendencyPercentageConverter();

        return m_Instance;
      }
    }
    #endregion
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
    /// There is only one rule for now; NaN also gets rule 1.
    /// </summary>
    int GetRuleToApply(double val)
    {
      return 1;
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

      // For a string, NaN gives the default value text followed by the percent sign.
      if (targetType == typeof(string))
      {
        int ruleToApply = GetRuleToApply(val);
        switch (ruleToApply)
        {
          case 1:
            return ApplyStringRule1(val, true, true);
        }
      }
      // For a double, NaN stays NaN after rounding.
      if (targetType == typeof(double))
      {
        int ruleToApply = GetRuleToApply(val);
        switch (ruleToApply)
        {
          case 1:
            return ApplyRule1(val, true, true);
          // This branch cannot be reached while GetRuleToApply always returns 1.
          default:
						return string.Format("{0}{1}", MeasuringResources.DefaultTendencyValue, MeasuringResources.Percentage);
        }
      }
			// For target types other than string and double, a string is returned, which suits
			// object-typed targets.
			return string.Format("{0}{1}", MeasuringResources.DefaultTendencyValue, MeasuringResources.Percentage);
    }


    #endregion

    #region Data conversion implementations

    private double ApplyRule1(double val, bool showValue, bool showUnit)
    {
      // Rounds to a whole percent, with midpoints away from zero: 2.5 becomes 3 and -2.5 becomes
      // -3.
      return Math.Round(val, MidpointRounding.AwayFromZero);
    }

    private string ApplyStringRule1(double val, bool showValue, bool showUnit)
    {
      return FormatValue(val, MeasuringResources.Percentage, showValue, showUnit);
    }
    #endregion

    #region Static methods
    /// <summary>
    /// Unlike the other formatters, there is no space before the unit: "12%". A whole number shows
    /// with no decimals, otherwise one decimal.
    /// </summary>
    public static string FormatValue(double val, string unit, bool showValue, bool showUnit)
    {
      if (!showValue && showUnit) return unit;

      if (showValue && !showUnit)
      {
        if (double.IsNaN(val))
          return DevicesResources.DefaultValue;
        if (val == Math.Floor(val))
          return string.Format("{0:F0}", val);
        return string.Format("{0:F1}", val);
      }

      if (!showValue && !showUnit)
        return string.Empty;

      if (double.IsNaN(val))
        return string.Format("{0}{1}", DevicesResources.DefaultValue, unit);
      if (val == Math.Floor(val))
        return string.Format("{0:F0}{1}", val, unit);
      return string.Format("{0:F1}{1}", val, unit);
    }

    /// <summary>
    /// This converter does not call it; it snaps the fraction at .3 and .8.
    /// </summary>
    public static double RoundToSemi(double val)
    {
      double decimalPart = Math.Round(val, 1, MidpointRounding.AwayFromZero) - Math.Floor(val);
      if (decimalPart < .3)
        return Math.Floor(val);
      if (decimalPart < .8)
        return Math.Floor(val) + 0.5;

      return Math.Ceiling(val);
    }
    #endregion

    #region Private dependency properties
    public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register(
      "MaximumValue",
      typeof(double),
      typeof(DisplayTendencyPercentageConverter),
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
      return new DisplayTendencyPercentageConverter();
    }

    #endregion

    #region Private callbacks
    private static void OnMaximumValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }
    #endregion
  }
}
