using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Braroren.Domovea.Localization;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    /// <summary>
    /// Convert a energy in Watts/Hour to a formatted string
    /// </summary>
    public class DisplayWattsHoursConverter : Freezable, IValueConverter
    {
        /// <summary>
        /// Default instance
        /// </summary>
        private static DisplayWattsHoursConverter m_Instance;

        /// <summary>
        /// Default instance
        /// </summary>
        public static DisplayWattsHoursConverter Instance
        {
            // Lazy creation that is not synchronised. It is intended for use from the UI thread,
            // since a Freezable has thread affinity.
            get 
            {
                if (m_Instance == null)
                {
                    m_Instance  = new DisplayWattsHoursConverter(); 
                }
                return DisplayWattsHoursConverter.m_Instance; 
            }
        }

        /// <summary>
        /// Dependency property
        /// </summary>
        public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register("MaximumValue", typeof(double), typeof(DisplayWattsHoursConverter), new PropertyMetadata(1.0, OnMaximumValueChanged));

        /// <summary>
        /// Get or set value of the maximum of end/datas to display
        /// </summary>
        public double MaximumValue
        {
            // Used only when the parameter is "graph": the rule is chosen from this value so that
            // every axis label uses the same unit.
            get { return (double)this.GetValue(MaximumValueProperty); }
            set { SetValue(MaximumValueProperty, value); }
        }

        /// <summary>
        /// Converts a value.
        ///  </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        /// <summary>
        /// Determine the rule to apply based on the value.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private int GetRuleToApply(double val)
        {
            // Same thresholds as the comments on the rules: 500 Wh and 10000 Wh each fall in the
            // lower range.
            if (val >= 0 && val <= 500)
            {
                return 1;
            }
            if (val > 500 && val <= 10000)
            {
                return 2;
            }
            if (val > 10000 && val <= 50000)
            {
                return 3;
            }
            // > 50 000
            return 4;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double doubleVal = Double.NaN;

            // Try to get a double
            if (value is double)
            {
                doubleVal = (double)value;
            }
            else if(value is int)
            {
                doubleVal = (int)value;
            }
            else if(value is string)
            {
                // Parsed with the current culture; empty or non-numeric text leaves the value as NaN,
                // so the default text is shown.
                double parsed;
                if (Double.TryParse(value as string, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out parsed))
                {
                    doubleVal = parsed;
                }
            }

            // If the format contains "kw", we force the user to have the value in kW
            if (parameter != null && parameter.ToString().ToLower() == "kw")
            {
                return ApplyRule2(doubleVal, true, true);
            }

            bool showValue;

            // If the format contains "graph", we apply the rule to screen
            if (parameter != null && parameter.ToString().ToLower() == "graph")
            {
                // Apply rule based on the MaximumValue
                switch (GetRuleToApply(MaximumValue))
                {
                    case 1:
                        return ApplyRule1(doubleVal, true, false);
                    case 2:
                        return ApplyRule2(doubleVal, true, false);
                    case 3:
                        return ApplyRule3(doubleVal, true, false);
                    case 4:
                        return ApplyRule4(doubleVal, true, false);
                }
            }

            // "legend" hides the number and shows only the unit chosen for this value.
            showValue = parameter == null || parameter.ToString().ToLower() != "legend";

            // If we succeeded to parse the value into a double
            if (!double.IsNaN(doubleVal))
            {
                switch (GetRuleToApply(doubleVal))
                {
                    case 1:
                        return ApplyRule1(doubleVal, showValue, true);
                    case 2:
                        return ApplyRule2(doubleVal, showValue, true);
                    case 3:
                        return ApplyRule3(doubleVal, showValue, true);
                    case 4:
                        return ApplyRule4(doubleVal, showValue, true);
                }
            }

            // Reached for null, unsupported types and NaN. The "kw" and "graph" parameters return
            // earlier.
            return string.Format("{0} {1}", MeasuringResources.DefaultWattHourValue, MeasuringResources.Wh);
        }

        /// <summary>
        /// Apply rule 1:
        /// Input from 0 Wh to 500 Wh > display in Wh
        /// Round to the nearest
        /// </summary>
        private string ApplyRule1(double val, bool showValue, bool showUnit)
        {
            // For example, 499.5 Wh gives 500 Wh.
            return FormatValue(Math.Round(val, MidpointRounding.AwayFromZero), MeasuringResources.Wh, showValue, showUnit);
        }

        /// <summary>
        /// Apply rule 2:
        /// Input from 500 Wh to 10 000 Wh > display in kWh
        /// Show with 1 decimal
        /// </summary>
        private string ApplyRule2(double val, bool showValue, bool showUnit)
        {
            // For example, 3249 Wh gives 3.2 kWh. Truncating, not rounding, means 9999 Wh gives
            // 9.9 kWh.
            return FormatValue(Math.Truncate(val * 10 / 1000) / 10, MeasuringResources.kWh, showValue, showUnit);
        }

        /// <summary>
        /// Apply rule 3:
        /// Input from 10 000 Wh to 50 000 Wh > display in kWh
        /// Round to the nearest half
        /// </summary>
        private string ApplyRule3(double val, bool showValue, bool showUnit)
        {
            // For example, 12300 Wh gives 12.3 kWh, which rounds down to 12 kWh; 12600 Wh gives
            // 12.5 kWh.
            return FormatValue(RoundToSemi(val / 1000), MeasuringResources.kWh, showValue, showUnit);
        }

        /// <summary>
        /// Apply rule 4:
        /// Input from 50 000 W/h > display in kWh
        /// Round to the nearest
        /// </summary>
        private string ApplyRule4(double val, bool showValue, bool showUnit)
        {
            // For example, 50500 Wh gives 50.5, which rounds away from zero to 51 kWh.
            return FormatValue(Math.Round(val / 1000, MidpointRounding.AwayFromZero), MeasuringResources.kWh, showValue, showUnit);
        }

        /// <summary>
        /// Format value with unit.
        /// </summary>
        /// <param name="val"></param>
        /// <param name="unit"></param>
        /// <param name="showValue"></param>
        /// <param name="showUnit"></param>
        /// <returns></returns>
        public static string FormatValue(double val, string unit, bool showValue, bool showUnit)
        {
            // If both flags are false the result is an empty string.
            if (showValue || showUnit)
            {
                if (!showValue && showUnit)
                {
                    return unit;
                }

                if (showValue && !showUnit)
                {
                    if (double.IsNaN(val))
                    {
                        return DevicesResources.DefaultValue;
                    }
                    // "{0}" uses the current culture and the shortest round-trip form, so 3.2 may
                    // show as "3,2".
                    return string.Format("{0}", val);
                }

                if (double.IsNaN(val))
                {
                    return string.Format("{0} {1}", DevicesResources.DefaultValue, unit);
                }

                return string.Format("{0} {1}", val, unit);
            }
            return string.Empty;
        }

        /// <summary>
        /// Permet de renvoyer 1 si 1.2, 1.5 si 1.6, 2 si 1.9
        /// </summary>
        public static double RoundToSemi(double val)
        {
            // diff is the tenths part after rounding to one decimal. Below 0.3 it rounds down,
            // below 0.8 it goes to .5, otherwise it rounds up. For example, 1.25 becomes 1.3 (away
            // from zero), giving diff 0.3 and a result of 1.5; 1.75 gives 2.
            var diff = Math.Round(Math.Round(val, 1, MidpointRounding.AwayFromZero) - Math.Floor(val), 1, MidpointRounding.AwayFromZero);
            if (diff < 0.3)
            {
                return Math.Floor(val);
            }

            if (diff < 0.8)
            {
                return Math.Floor(val) + 0.5;
            }

            return Math.Ceiling(val);
        }

        /// <summary>
        /// Create a new instance of the freezable object
        /// </summary>
        /// <returns></returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable needs this to clone the converter when WPF copies or freezes it.
            return new DisplayWattsHoursConverter();
        }

        /// <summary>
        /// Dependency property changed
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnMaximumValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
