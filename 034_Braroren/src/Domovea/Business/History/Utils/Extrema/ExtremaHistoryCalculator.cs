using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Domovea.Helpers.Exceptions;

namespace Braroren.Domovea.Business.History.Utils.Extrema
{
    /// <summary>
    /// The extrema speed history calculator
    /// </summary>
    public class ExtremaHistoryCalculator : IHistoryCalculator<double>
    {
        /// <summary>
        /// Speeds are written with one decimal, e.g. 12.345 becomes "12.3", so a round trip through
        /// Serialize can lose precision.
        /// </summary>
        private const string SpeedFormat = "N1";

        /// <summary>
        /// Gets the default value (0.0)
        /// </summary>
        public double DefaultValue
        {
            get { return 0.0; }
        }

        /// <summary>
        /// Get the average of all items
        /// </summary>
        /// <param name="data">The datas to merge</param>
        /// <returns>The average value</returns>
        public double GetValue(IEnumerable<double> data)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(data, "data");
            // Reuses the caller's list when possible so the sequence is enumerated only once.
            var list = data as IList<double> ?? data.ToList();

            if (list.Count != 0)
            {
                // Rounded to two decimals with halves away from zero, e.g. the average of 1.005
                // and 1.005 stored as doubles goes through Average before rounding; 2.125 becomes
                // 2.13.
                return Math.Round(list.Average(), 2, MidpointRounding.AwayFromZero);
            }

            // An empty sequence gives NaN rather than 0, so a period without data stays
            // distinguishable from a zero average.
            return double.NaN;
        }

        /// <summary>
        /// Gets the average of two value
        /// </summary>
        /// <param name="min">The first value</param>
        /// <param name="max">The second value</param>
        /// <returns>The average</returns>
        public double GetAverage(double min, double max)
        {
            return (min + max) / 2.0;
        }

        /// <summary>
        /// Add two values together
        /// </summary>
        /// <param name="first">The first value</param>
        /// <param name="second">The second value</param>
        /// <returns>The addition of the two value</returns>
        public double Add(double first, double second)
        {
            // Speeds cannot be accumulated, so any code path that adds values must not run for a
            // speed measure.
            throw new System.NotSupportedException("the addition of two values is not supported for a speed measure");
        }

        /// <summary>
        /// Calcul the cost for a given data and a given tariff cost
        /// </summary>
        /// <param name="tariffCost">The cost of the tariff</param>
        /// <param name="data">The data we want the associated cost</param>
        /// <returns>The cost</returns>
        public double GetCost(double tariffCost, double data)
        {
            // No cost exists for a speed measure; cost computation must be avoided for it.
            throw new System.NotSupportedException("the calcul of a cost is not supported for a speed measure");
        }

        /// <summary>
        /// Serialize the speed into the string
        /// </summary>
        /// <param name="value">The value to serialize</param>
        /// <returns>A string that represents the value</returns>
        public string Serialize(double value)
        {
            return value.ToString(SpeedFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Transform the string data into a consumption value
        /// </summary>
        /// <param name="data">The string data that contains the value</param>
        /// <returns>The value found</returns>
        public double Deserialize(string data)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(data, "data");
            // Invariant culture matches Serialize, so "12.3" always reads back with a dot
            // separator regardless of the machine's locale.
            return Convert.ToDouble(data, CultureInfo.InvariantCulture);
        }
    }
}
