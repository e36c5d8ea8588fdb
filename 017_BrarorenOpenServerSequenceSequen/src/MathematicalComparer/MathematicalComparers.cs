/*
 * Maps each ComparisonOperator to a comparer and supplies the ordering rule all comparers share.
 * The static constructor fills the map once, registering GreaterThan and LessThan under the same
 * instances as Superior and Inferior. GetComparer looks an operator up and returns null for one
 * not registered. Compare orders two boxed values by trying numeric, string, date, time and enum
 * rules in turn, and returns -1 when no rule fits.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.MathematicalComparer
{
    public static class MathematicalComparers
    {
        private static Dictionary<ComparisonOperator, IMathematicalComparer> m_MathematicalComparers;

        static MathematicalComparers()
        {
            m_MathematicalComparers = new Dictionary<ComparisonOperator, IMathematicalComparer>();

            m_MathematicalComparers.Add(ComparisonOperator.Equality, new EqualityComparer());
            m_MathematicalComparers.Add(ComparisonOperator.Inferior, new InferiorComparer());
            m_MathematicalComparers.Add(ComparisonOperator.InferiorOrEqual, new InferiorOrEqualComparer());
            m_MathematicalComparers.Add(ComparisonOperator.NotEquality, new NotEqualityComparer());
            m_MathematicalComparers.Add(ComparisonOperator.Superior, new SuperiorComparer());
            m_MathematicalComparers.Add(ComparisonOperator.SuperiorOrEqual, new SuperiorOrEqualComparer());
            m_MathematicalComparers.Add(ComparisonOperator.SuperiorAndInferior, new SuperiorAndInferiorComparer());
            m_MathematicalComparers.Add(ComparisonOperator.InferiorAndSuperior, new InferiorAndSuperiorComparer());
            // GreaterThan and LessThan share the strict Superior and Inferior comparers, so
            // 5 GreaterThan 5 is false.
            m_MathematicalComparers.Add(ComparisonOperator.GreaterThan, m_MathematicalComparers[ComparisonOperator.Superior]);
            m_MathematicalComparers.Add(ComparisonOperator.LessThan, m_MathematicalComparers[ComparisonOperator.Inferior]);
        }

        public static IMathematicalComparer GetComparer(ComparisonOperator comparisonOperation)
        {
            IMathematicalComparer result = null;
            // An unregistered operator leaves result null, which callers receive instead of an
            // exception.
            m_MathematicalComparers.TryGetValue(comparisonOperation, out result);

            return result;
        }

        /// <summary>
        /// Method to compare to objects it different from Comparer.Compare because here there are Compare(1.0, true)
        /// and Comparer.Compare(1.0, true) returns -1 where here it's 0 because they're equal
        /// </summary>
        /// <param name="left">The first object</param>
        /// <param name="right">The second object</param>
        /// <returns>
        /// a positive (>0) value if left is > than right
        /// a negative (&lt;0) value if left is &lt; than right
        /// 0 if left == right.
        /// </returns>
        /// <exception cref="System.ArgumentException">
        /// A compare is tried between different types
        /// </exception>
        internal static int Compare(object left, object right)
        {
            // -1 is the result for any pair no branch handles, such as a long with an int, a
            // decimal with a double, or two nulls.
            int compareResult = -1;

            // Int16, Int32, UInt16, UInt32, Double and Boolean are compared as doubles, with true
            // as 1.0 and false as 0.0, so true equals 1.0 and 3 is less than 3.5.
            if ((left is Int32 || left is Int16 || left is Double || left is UInt16 || left is UInt32 || left is Boolean)
                && (right is Int32 || right is Int16 || right is Double || right is UInt16 || right is UInt32 || right is Boolean))
            {
                compareResult = CompareNumericalObjects(left, right);
            }
            else if (left is String && (right is Int32 || right is Int16 || right is Double || right is UInt16 || right is UInt32 || right is Boolean)
                || (left is Int32 || left is Int16 || left is Double || left is UInt16 || left is UInt32 || left is Boolean) && right is String)
            {
                try
                {
                    // A numeric string is parsed with invariant culture, so "12" against 5
                    // compares 12.0 with 5.0 and gives a positive result.
                    compareResult = CompareNumericalObjects(left, right);
                }
                catch (Exception)
                {
                    // The conversion is not possible certainly because the String is not numerical, try a string comparison
                    compareResult = left.ToString().CompareTo(right.ToString());
                }
            }
            else if (left is String || right is String)
            {
                // With a string on either side the other value is turned into text with ToString,
                // so it must not be null; string.CompareTo uses the current culture's ordering.
                compareResult = left.ToString().CompareTo(right.ToString());

            }
            else if (left is DateTime && right is DateTime)
            {
                compareResult = ((DateTime)left).CompareTo((DateTime)right);
            }
            else if (left is TimeSpan && right is TimeSpan)
            {
                TimeSpan leftTimeSpan = (TimeSpan)left;
                compareResult = leftTimeSpan.CompareTo((TimeSpan)right);
            }
            else if ((left is TimeSpan && right is DateTime) || (left is DateTime && right is TimeSpan))
            {
                if (left is TimeSpan)
                {
                    DateTime rightConverted = (DateTime)right;
                    // Only hours, minutes and seconds of the DateTime are used; its date and
                    // milliseconds are dropped, so a TimeSpan of 10:00:00 equals any date at
                    // 10:00:00.500.
                    TimeSpan rightConvertTimeSpan = new TimeSpan(rightConverted.Hour, rightConverted.Minute, rightConverted.Second);
                    compareResult = ((TimeSpan)left).CompareTo(rightConvertTimeSpan);
                }
                else
                {
                    DateTime leftConverted = (DateTime)left;
                    TimeSpan leftConvertTimeSpan = new TimeSpan(leftConverted.Hour, leftConverted.Minute, leftConverted.Second);
                    compareResult = leftConvertTimeSpan.CompareTo((TimeSpan)right);
                }
            }
            else if (left is Enum && right is Enum)
            {
                // Unboxing to int needs both enums to have int as their underlying type; the two
                // enum types need not match.
                compareResult = ((int)left).CompareTo((int)right);
            }

            return compareResult;
        }

        private static int CompareNumericalObjects(object left, object right)
        {
            double leftDouble = Convert.ToDouble(left, NumberFormatInfo.InvariantInfo);
            double rightDouble = Convert.ToDouble(right, NumberFormatInfo.InvariantInfo);

            return leftDouble.CompareTo(rightDouble);
        }
    }
}
