using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Braroren.Domovea.Modules.Equipments.Converters
{
    /// <summary>
    /// Convert a date group to a string
    /// </summary>
    public class MeasureDateGroupToStringConverter: Freezable, IValueConverter
    {
        /// <summary>
        /// Dependency property
        /// </summary>
        public static readonly DependencyProperty Is24HoursModeProperty =
            DependencyProperty.Register("Is24HoursMode", typeof (bool), typeof (MeasureDateGroupToStringConverter), new PropertyMetadata(true, OnIs24HoursModeChanged));

        /// <summary>
        /// Indicate if hours has to be displayed in 12 or 24 mode
        /// </summary>
        public bool Is24HoursMode
        {
            get { return (bool) GetValue(Is24HoursModeProperty); }
            set { SetValue(Is24HoursModeProperty, value); }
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
            // Anything that is not a recognised "Key$payload" string gives an empty string, never
            // null, so the label just shows blank.
            string newStr = string.Empty;
          
            // First, try to parse the value as a string
            string valueStr = value as string;
            if (valueStr != null)
            {
                // The expected input is "Key$payload", for example "Hour$14" or "DayName$Monday".
                // A string without '$' has one part and is skipped.
                string[] splittedStr = valueStr.Split('$');
                if (splittedStr.Length > 1)
                {
                    switch (splittedStr[0])
                    {
                        case "Hour":
                            {
                                int hour;
                                if (int.TryParse(splittedStr[1], out hour))
                                {
                                    // The hour offset is added to today's midnight. "%h" gives a
                                    // 12-hour value, so "Hour$14" shows 2 instead of 14. The
                                    // leading '%' makes the single letter act as a custom pattern
                                    // rather than a standard format.
                                    newStr = new DateTime(DateTime.Today.AddHours(hour).Ticks).ToString(Is24HoursMode ? "%H" : "%h");
                                }
                                break;
                            }

                        case "DayName":
                        case "DayNumber":
                        case "MonthName":
                            {
                                // For these keys the payload after '$' is shown as it is.
                                newStr = splittedStr[1];
                                break;
                            }

                        case "DayNumberOnly":
                            {
                                int days;
                                if (int.TryParse(splittedStr[1], out days))
                                {
                                    // The day of the month for today plus the offset.
                                    // "DayNumberOnly$-1" on the 1st shows the last day of the
                                    // previous month.
                                    newStr = new DateTime(DateTime.Today.AddDays(days).Ticks).Day.ToString();
                                }
                                break;
                            }
                        // This key reaches here only if the value also contains '$'. The text
                        // shown is whatever follows the first '|', not what follows '$'.
                        case "LastDays":
                            {
                                string[] splittedStr2 = valueStr.Split('|');
                                if (splittedStr2.Length > 1)
                                {
                                    newStr = splittedStr2[1];
                                }
                        break;
                            }

                    }
                }
            }
            // else do nothing
            return newStr;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <exception cref="NotImplementedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding is one-way only; a TwoWay binding would throw here on write-back.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Create a new instance of the freezable object
        /// </summary>
        /// <returns></returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable needs this to clone the converter when WPF copies or freezes it.
            return new MeasureDateGroupToStringConverter();
        }

        /// <summary>
        /// Dependency property changed
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnIs24HoursModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
