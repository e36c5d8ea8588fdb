using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Domovea.Helpers.Exceptions;

namespace Braroren.Domovea.Business.History.Utils.Temperature
{
    /// <summary>
    /// a calculator specialized for historical temperature series
    /// </summary>
    public class TemperatureHistoryCalculator : IHistoryCalculator<double>
    {
        #region constants

        /// <summary>
        /// "G" with invariant culture gives the shortest round-trippable-enough text with a '.'
        /// decimal separator, so Deserialize can read it back on any machine locale.
        /// </summary>
        private const string TemperatureFormat = "G";

        #endregion

        #region IHistoryCalculator implementation

        /// <see cref="IHistoryCalculator{T}.DefaultValue"/>
        public double DefaultValue
        {
            get
            {
                return 0;
            }
        }

        /// <see cref="IHistoryCalculator{T}.GetValue"/>
        public double GetValue(IEnumerable<double> data)
        {
            // the supplied data must not be null
            ThrowHelper.TryIfNullThrowArgumentNullException(data, "data");

            // retrieve the data as a list
            var temperatures = data as IList<double> ?? data.ToList();

            // An empty series yields NaN rather than DefaultValue, so callers can tell "no data"
            // apart from a real zero average; Average() would throw here instead.
            if (temperatures.Count == 0)
            {
                // empty data, return NaN
                return double.NaN;
            }

            return temperatures.Average();
        }

        /// <see cref="IHistoryCalculator{T}.GetAverage"/>
        public double GetAverage(double min, double max)
        {
            // Midpoint of the range, e.g. min 18 and max 22 give 20.
            return (min + max) / 2;
        }

        /// <summary>
        /// Calculcates the addition of two temperatures.<br/>
        /// <remarks>WARNING: this method is not usable.</remarks>
        /// </summary>
        public double Add(double first, double second)
        {
            // Temperatures are not summed, so any caller that aggregates by addition must not use
            // this calculator.
            throw new NotSupportedException("the addition of two values is not supported for a temperature measure");
        }

        /// <summary>
        /// Calculates the cost.<br/>
        /// <remarks>WARNING: this method is not usable.</remarks>
        /// </summary>
        public double GetCost(double tariffCost, double data)
        {
            throw new NotSupportedException("the calcul of a cost is not supported for a temperature measure");
        }

        /// <seealso cref="IHistoryCalculator{T}.Serialize"/>
        public string Serialize(double value)
        {
            return value.ToString(TemperatureFormat, CultureInfo.InvariantCulture);
        }

        /// <seealso cref="IHistoryCalculator{T}.Deserialize"/>
        public double Deserialize(string data)
        {
            // supplied data must not be null or empty
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(data, "data");

            // Invariant culture must match Serialize; "21.5" parses as 21.5 whatever the user's
            // locale.
            return Convert.ToDouble(data, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
