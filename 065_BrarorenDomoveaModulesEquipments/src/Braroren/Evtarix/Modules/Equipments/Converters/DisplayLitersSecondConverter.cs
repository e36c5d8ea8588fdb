using System;
using System.Windows;
using System.Windows.Data;
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Localization;

namespace Braroren.Evtarix.Modules.Equipments.Converters
{
	/// <summary>
	/// A Freezable, so MaximumValue can be bound; the graph mode picks its precision from
	/// MaximumValue, not from the value.
	/// </summary>
	public class DisplayLitersSecondConverter : Freezable, IValueConverter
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
		/// Rule 0 means no rule applies: negative values, values above 100, and NaN.
		/// </summary>
		int GetRuleToApply(double val)
		{
			if (val >= 0 && val <= 10) return 1;
			if (val > 10 && val <= 100) return 2;

			return 0;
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

      if (parameter != null && parameter.ToString().ToLower() == "graph")
      {
        // The axis precision follows the chart maximum so every label uses the same number of
        // decimals; if the maximum is outside 0 to 100, the code falls through to the text path.
        int ruleToApply = GetRuleToApply(MaximumValue);
        switch (ruleToApply)
        {
          case 1:
            return ApplyRule1(val, true, false);
          case 2:
            return ApplyRule2(val, true, false);
        }
      }

			// Any parameter other than "legend", including null, shows the value.
			bool showValue = parameter == null || !(parameter.ToString().ToLower() == "legend");

			if (!double.IsNaN(val))
			{
				// Values above 100 or below 0 have no rule and show the default text.
				int ruleToApply = GetRuleToApply(val);

				switch (ruleToApply)
				{
				  case 1:
            return ApplyRule1(val, showValue, true);
				  case 2:
            return ApplyRule2(val, showValue, true);
				}
			}

      return string.Format("{0} {1}", MeasuringResources.DefaultLitersSecondValue, MeasuringResources.Ls);
		}


		#endregion

		#region Data conversion implementations

		private string ApplyRule1(double val, bool showValue, bool showUnit)
		{
      // Truncates to hundredths: 1.239 becomes 1.23.
      double truncatedVal = (Math.Truncate((double)val * 100)/100);
      return FormatValue(truncatedVal, MeasuringResources.Ls, showValue, showUnit);
		}

		private string ApplyRule2(double val, bool showValue, bool showUnit)
		{
			double truncatedVal = (Math.Truncate((double)val * 10) / 10);
			return FormatValue(truncatedVal, MeasuringResources.Ls, showValue, showUnit);
		}

		#endregion

		#region Static methods
		public static string FormatValue(double val, string unit, bool showValue, bool showUnit)
		{
      if (!showValue && showUnit) return unit;

		  if (showValue && !showUnit)
		  {
				if (double.IsNaN(val))
					return DevicesResources.DefaultValue;
		    // Prints the number with the default double format, so the trailing zeros already cut
		    // by truncation do not show.
		    return string.Format("{0}", val);
		  }

      if (!showValue && !showUnit)
        return string.Empty;

			if (double.IsNaN(val))
				return string.Format("{0} {1}", DevicesResources.DefaultValue, unit);
      return string.Format("{0} {1}", val, unit);
    }
		#endregion

		#region Private dependency properties
		/// <summary>
		/// The default is 1.0, which selects the two-decimal axis rule until the property is bound.
		/// </summary>
		public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register(
			"MaximumValue",
			typeof(double),
			typeof(DisplayLitersSecondConverter),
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
			return new DisplayLitersSecondConverter();
		}

		#endregion

		#region Private callbacks
		private static void OnMaximumValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}
		#endregion
	}
}
