using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Domovea.Helpers.Exceptions;

namespace Braroren.Domovea.Business.History.Utils.Fluid
{
    /// <summary>
    /// Class that represent a concrete history calculator
    /// Gives a value, cost and consumption for the fluid type
    /// </summary>
    public class FluidHistoryCalculator : IHistoryCalculator<double>
    {
        /// <summary>
        /// Gets the default value (0.0)
        /// </summary>
        public double DefaultValue
        {
            get { return 0.0; }
        }

        /// <summary>
        /// Get the sum of all items
        /// </summary>
        /// <param name="datas">The datas to merge</param>
        /// <returns>The sum of all items</returns>
        public double GetValue(IEnumerable<double> datas)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(datas, "datas");
            // An empty sequence sums to 0, so a period with no data reads as zero consumption,
            // unlike the speed calculator's NaN.
            return datas.Sum();
        }

        /// <summary>
        /// Get average not supported for fluid values
        /// </summary>
        /// <param name="min">Not used (unsupported)</param>
        /// <param name="max">Not used (unsupported)</param>
        /// <returns>Nothing, throws an unsupported operation exception</returns>
        public double GetAverage(double min, double max)
        {
            // Averaging is meaningless for accumulated fluid quantities; only the speed calculator
            // supports it.
            throw new System.NotSupportedException("the calcul of an average value is not supported for an energy measure");
        }

        /// <summary>
        /// Adds the two specified number
        /// </summary>
        /// <param name="first">The first number to add</param>
        /// <param name="second">The second number to add</param>
        /// <returns>The sum of the two numbers specified</returns>
        public double Add(double first, double second)
        {
            return first + second;
        }

        /// <summary>
        /// Compute the cost for the fluid using data
        /// </summary>
        /// <param name="tariffCost">The tariff cost</param>
        /// <param name="data">The data</param>
        /// <returns>The cost of the data</returns>
        public double GetCost(double tariffCost, double data)
        {
            // Cost is consumption times the unit price, e.g. 12.5 units at 0.15 gives 1.875.
            double cost = data;

            return cost * tariffCost;
        }

        /// <summary>
        /// Serializes the cumulated fluid value for storing purpose
        /// </summary>
        /// <param name="value">The value to serialize</param>
        /// <returns>The value serialized</returns>
        public string Serialize(double value)
        {
            // Invariant culture keeps a dot separator so Deserialize reads the same text back on
            // any locale.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Deserializes the fluid value from the returned server stored serialized fluid 
        /// </summary>
        /// <param name="data">The data that contains the value</param>
        /// <returns>The value found</returns>
        public double Deserialize(string data)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(data, "data");

            return Convert.ToDouble(data, CultureInfo.InvariantCulture);
        }
    }
}
