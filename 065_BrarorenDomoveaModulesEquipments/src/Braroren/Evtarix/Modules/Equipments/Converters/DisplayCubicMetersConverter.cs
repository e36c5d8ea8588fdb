using System;
using System.Windows.Data;
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Localization;

namespace Braroren.Evtarix.Modules.Equipments.Converters
{
	/// <summary>
	/// Formats cubic metres in three precision bands; the parameter "graph" gives a bare number for
	/// chart axes, and "legend" gives the unit only.
	/// </summary>
	public class DisplayCubicMetersConverter : IValueConverter
	{

    #region Singleton Instance
    private static DisplayCubicMetersConverter m_Instance;

    public static DisplayCubicMetersConverter Instance
    {
      get
      {
        if( m_Instance == null )
        {
          m_Instance = new DisplayCubicMetersConverter();
        }

        return m_Instance;
      }
    }
    #endregion

		#region Implementation of IValueConverter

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

      // Any parameter other than "legend", including null, shows the value.
      bool showValue = parameter == null || !(parameter.ToString().ToLower() == "legend");


      // The graph path runs before the NaN check, so NaN reaches GetRuleToApply and is handled by
      // rule 3.
      if(parameter != null && parameter.ToString().ToLower() == "graph")
      {
        int ruleToApply = GetRuleToApply(val);
        switch(ruleToApply)
        {
          case 1:
            return ApplyRule1(val, true, false);
          case 2:
            return ApplyRule2(val, true, false);
          case 3:
            return ApplyRule3(val, true, false);
        }
      }

			if (!double.IsNaN(val))
			{
				int ruleToApply = GetRuleToApply(val);

				switch (ruleToApply)
				{
				  case 1:
            return ApplyRule1(val, showValue, true);
				  case 2:
            return ApplyRule2(val, showValue, true);
				  case 3:
            return ApplyRule3(val, showValue, true);
				}
			}

			// This default text is reached only when the value is NaN and the parameter is not
			// "graph".
			return string.Format("{0} {1}", MeasuringResources.DefaultCubicMetersValue, MeasuringResources.M3);
		}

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
		#endregion
		
		#region Data conversion implementations

		private string ApplyRule1(double val, bool showValue, bool showUnit)
		{
      // For example, 3.47 is truncated to 3.4.
      double truncatedValue = (Math.Truncate((double)val * 10) / 10);
			return FormatValue(truncatedValue, MeasuringResources.M3, showValue, showUnit);
		}

		private string ApplyRule2(double val, bool showValue, bool showUnit)
		{
			double roundedVal = RoundToSemi(val);

			return FormatValue(roundedVal, MeasuringResources.M3, showValue, showUnit);
		}

    private object ApplyRule3(double val, bool showValue, bool showUnit)
		{
      double roundedVal = Math.Round(val, 0, MidpointRounding.AwayFromZero);
			return FormatValue(roundedVal, MeasuringResources.M3, showValue, showUnit);
		}

		private int GetRuleToApply(double val)
		{
			// Bands: 0 to 10 truncate to tenths, above 10 to 50 snap to halves, above 50 round to
			// whole numbers. Negative values and NaN fall into the last band.
			if (val >= 0 && val <= 10) return 1;
			if (val > 10 && val <= 50) return 2;
			if (val > 50) return 3;

		    return 3;
		}

		private string FormatValue(double val, string unit, bool showValue, bool showUnit)
		{
			// Text output goes through the cubic-metres-per-hour formatter, so the two show
			// numbers the same way.
			return DisplayCubicMetersHourConverter.FormatValue(val, unit, showValue, showUnit);
		}

    /// <summary>
    /// Uses .3 and .8 as snap limits, which differ from the .25 and .75 used for currency: 12.27
    /// rounds to 12.3 and becomes 12.5.
    /// </summary>
    public static double RoundToSemi(double val)
    {
      double decimalPart = Math.Round(Math.Round(val, 1, MidpointRounding.AwayFromZero) - Math.Floor(val), 1, MidpointRounding.AwayFromZero);
      if (decimalPart < .3)
        return Math.Floor(val);
      if (decimalPart < .8)
        return Math.Floor(val) + 0.5;

      return Math.Ceiling(val);
    }
		#endregion
	}
}
