/*
 * Turns strings into typed values for a fixed set of target types, and typed values back into
 * strings. StringToTypedValue picks a private helper by comparing the requested Type. Each helper
 * wraps one System.Convert or Enum.Parse call in a try block, logs the exceptions it catches
 * through the shared static logger, and returns null instead of throwing. Results come back as
 * object, so a successful nullable result is boxed as its underlying value and a failed one is a
 * null reference. Exception types a helper does not catch still reach the caller.
 */
namespace Braroren.Framework.Types
{
    using log4net;
    using System;

    public static class ExtandedTypeConvert
    {
        /// <summary>
        /// Every helper reports conversion failures here at Error level instead of throwing them.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("CustomClient.Shared");

        /// <summary>
        /// Returns null without logging when the type is not an enum. Enum.Parse accepts a member
        /// name, a comma-separated list of names, or a numeric string. A null value lands in the
        /// ArgumentNullException handler and an unknown name such as "Foo" lands in the
        /// ArgumentException one; both leave the result null. The derived ArgumentNullException
        /// handler has to come before its base ArgumentException handler for the code to compile.
        /// </summary>
        private static object ConvertToEnumValue(Type propertyType, string value)
        {
            object enumValue = null;
            if (propertyType.IsEnum)
            {
                try
                {
                    enumValue = Enum.Parse(propertyType, value);
                }
                catch (ArgumentNullException exception)
                {
                    logger.Error("Unable to convert to enum " + propertyType.Name + ", null reference", exception);
                }
                catch (ArgumentException exception)
                {
                    logger.Error("Unable to convert '" + value + "' as " + propertyType.Name, exception);
                }
            }
            return enumValue;
        }

        private static bool? ConvertToBooleanValue(string value)
        {
            bool? converted = null;
            try
            {
                // Convert.ToBoolean accepts "True" or "False" in any letter case, with surrounding
                // whitespace. A null string yields false rather than an exception, so null input
                // does not give a null result.
                converted = new bool?(Convert.ToBoolean(value));
            }
            catch (FormatException exception)
            {
                logger.Error("Unable to convert " + value + " as boolean", exception);
            }
            return converted;
        }

        private static char? ConvertToCharValue(string value)
        {
            char? converted = null;
            try
            {
                // The string must be exactly one character long. Both "ab" and "" raise
                // FormatException, null raises ArgumentNullException, and each of these leaves the
                // result null.
                converted = new char?(Convert.ToChar(value));
            }
            catch (ArgumentNullException exception)
            {
                logger.Error("Call to Convert.ToChar() with a null value", exception);
            }
            catch (FormatException exception)
            {
                logger.Error("Unable to convert " + value + " as char", exception);
            }
            return converted;
        }

        private static DateTime? ConvertToDateTimeValue(string value)
        {
            DateTime? converted = null;
            try
            {
                // Parsed with the current culture. A null string yields DateTime.MinValue rather
                // than null.
                converted = new DateTime?(Convert.ToDateTime(value));
            }
            catch (FormatException exception)
            {
                logger.Error("Unable to convert " + value + " as DateTime", exception);
            }
            return converted;
        }

        private static double? ConvertToDoubleValue(string value)
        {
            double? converted = null;
            try
            {
                // Parsing uses the current culture's number format, so "1,5" and "1.5" can give
                // different results depending on the thread culture. A null string yields 0.
                converted = new double?(Convert.ToDouble(value));
            }
            catch (FormatException exception)
            {
                logger.Error("Unable to convert " + value + " as double", exception);
            }
            catch (OverflowException exception)
            {
                logger.Error("Unable to convert " + value + " as double, the value is lesser or greater than a double", exception);
            }
            return converted;
        }

        private static float? ConvertToFloatValue(string value)
        {
            float? converted = null;
            try
            {
                converted = new float?(Convert.ToSingle(value));
            }
            catch (FormatException exception)
            {
                logger.Error("Unable to convert " + value + " as float", exception);
            }
            catch (OverflowException exception)
            {
                logger.Error("Unable to convert " + value + " as float, the value is lesser or greater than a float", exception);
            }
            return converted;
        }

        private static int? ConvertToIntValue(string value)
        {
            int? converted = null;
            try
            {
                // A null string yields 0, not null. "3000000000" exceeds Int32 and takes the
                // OverflowException path, and decimal text such as "1.5" raises FormatException;
                // both return null.
                converted = new int?(Convert.ToInt32(value));
            }
            catch (FormatException exception)
            {
                logger.Error("Unable to convert " + value + " as int", exception);
            }
            catch (OverflowException exception)
            {
                logger.Error("Unable to convert " + value + " as int, the value is lesser or greater than a int", exception);
            }
            return converted;
        }

        private static long? ConvertToLongValue(string value)
        {
            long? converted = null;
            try
            {
                converted = new long?(Convert.ToInt64(value));
            }
            catch (FormatException exception)
            {
                logger.Error("Unable to convert " + value + " as long", exception);
            }
            catch (OverflowException exception)
            {
                logger.Error("Unable to convert " + value + " as long, the value is lesser or greater than a long", exception);
            }
            return converted;
        }

        private static short? ConvertToShortValue(string value)
        {
            short? converted = null;
            try
            {
                // The valid range is -32768 to 32767, so "40000" is logged as an overflow and
                // returns null.
                converted = new short?(Convert.ToInt16(value));
            }
            catch (FormatException exception)
            {
                logger.Error("Unable to convert " + value + " as short", exception);
            }
            catch (OverflowException exception)
            {
                logger.Error("Unable to convert " + value + " as short, the value is lesser or greater than a short", exception);
            }
            return converted;
        }

        /// <summary>
        /// Matches by exact Type equality, so nullable types such as int? match no branch and fall
        /// through to the unmanaged-type log. For example, (typeof(int), "42") returns a boxed 42,
        /// while (typeof(int), "x") logs the failure and returns null.
        /// </summary>
        public static object StringToTypedValue(Type type, string value)
        {
            object typedValue = null;
            if (type == typeof(string))
            {
                // Strings pass through unchanged, including null.
                typedValue = value;
            }
            else if (type.IsEnum)
            {
                typedValue = ConvertToEnumValue(type, value);
            }
            else if (type == typeof(bool))
            {
                typedValue = ConvertToBooleanValue(value);
            }
            else if (type == typeof(char))
            {
                typedValue = ConvertToCharValue(value);
            }
            else if (type == typeof(short))
            {
                typedValue = ConvertToShortValue(value);
            }
            else if (type == typeof(int))
            {
                typedValue = ConvertToIntValue(value);
            }
            else if (type == typeof(long))
            {
                typedValue = ConvertToLongValue(value);
            }
            else if (type == typeof(float))
            {
                typedValue = ConvertToFloatValue(value);
            }
            else if (type == typeof(double))
            {
                typedValue = ConvertToDoubleValue(value);
            }
            else if (type == typeof(DateTime))
            {
                typedValue = ConvertToDateTimeValue(value);
            }
            else
            {
                // Types outside the list above, such as decimal, byte or Guid, are logged and
                // produce null.
                logger.Error("Unable to convert '" + value + "' to the type " + type.Name + ", this type is not managed");
            }
            return typedValue;
        }

        /// <summary>
        /// Relies on the value's own ToString, so numbers and dates are formatted in the current
        /// culture. The value must not be null.
        /// </summary>
        public static string TypedValueToString(object value)
        {
            return value.ToString();
        }
    }
}
