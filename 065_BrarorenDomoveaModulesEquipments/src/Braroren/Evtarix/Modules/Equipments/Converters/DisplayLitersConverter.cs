using System;
using System.Windows.Data;
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Localization;

namespace Braroren.Evtarix.Modules.Equipments.Converters
{
	/// <summary>
	/// Shows litres below 1000 and switches to cubic metres from 1000 up, with coarser precision as
	/// the volume grows.
	/// </summary>
	public class DisplayLitersConverter : IValueConverter
	{
		#region Singleton Instance
		private static DisplayLitersConverter m_Instance;

		public static DisplayLitersConverter Instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new DisplayLitersConverter();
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

      // The graph path skips the NaN check, so NaN goes to rule 4 and shows as the default value
      // text.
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
          case 4:
            return ApplyRule4(val, true, false);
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
				  case 4:
            return ApplyRule4(val, showValue, true);
				}
			}

      return string.Format("{0} {1}", MeasuringResources.DefaultLitersValue, MeasuringResources.L);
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
      // Rounds to whole litres, with midpoints away from zero: 2.5 becomes 3.
      return FormatValue(Math.Round(val, MidpointRounding.AwayFromZero), MeasuringResources.L, showValue, showUnit);
		}

    private string ApplyRule2(double val, bool showValue, bool showUnit)
		{
      // Divides by 1000 before truncating to tenths: 1234 litres becomes 1.2 cubic metres.
      double truncatedVal = (Math.Truncate((double)val/1000 * 10) / 10);
			return FormatValue(truncatedVal, MeasuringResources.M3, showValue, showUnit);
		}

		private object ApplyRule3(double val, bool showValue, bool showUnit)
		{
      // For example, 12700 litres is 12.7 cubic metres, which snaps to 12.5.
      double roundedVal = RoundToSemi(val/1000);
			return FormatValue(roundedVal, MeasuringResources.M3, showValue, showUnit);
		}

    private object ApplyRule4(double val, bool showValue, bool showUnit)
    {
      // For example, 62500 litres becomes 63 cubic metres.
      double roundedVal = Math.Round(val/1000, MidpointRounding.AwayFromZero);
      return FormatValue(roundedVal, MeasuringResources.M3, showValue, showUnit);
    }

		private int GetRuleToApply(double val)
		{
      // Bands, in litres: below 1000, 1000 to 10000, above 10000 to 50000, and above 50000.
      // Negative values and NaN fall to rule 4.
      if (val >= 0 && val < 1000) return 1;
      if (val >= 1000 && val <= 10000) return 2;
			if (val > 10000 && val <= 50000) return 3;
			if (val > 50000) return 4;

      return 4;
		}

		private string FormatValue( double val, string unit, bool showValue, bool showUnit )
		{
			// Formatting goes through the litres-per-second formatter, which prints the number
			// with no fixed precision.
			return DisplayLitersSecondConverter.FormatValue(val, unit, showValue, showUnit);
		}

    /// <summary>
    /// Snaps the fraction after rounding it to one decimal: below .3 goes down, below .8 goes to
    /// .5, otherwise up.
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
