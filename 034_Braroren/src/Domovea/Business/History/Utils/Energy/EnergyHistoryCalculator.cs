using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Braroren.Domovea.Helpers.Exceptions;

namespace Braroren.Domovea.Business.History.Utils.Energy
{
    /// <summary>
    /// History calculator for energy only with the consumption history data
    /// </summary>
    public class EnergyHistoryCalculator : IHistoryCalculator<double>
    {
        /// <summary>
        /// Gets The default value for this history calculator.
        /// </summary>
        /// <value>
        /// The default value.
        /// </value>
        public double DefaultValue { get { return 0; } }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="datas">The datas.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">If the datas is null</exception>
        public double GetValue(IEnumerable<double> datas)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(datas, "datas");

            // Energy totals are plain sums; an empty sequence gives zero.
            return datas.Sum();
        }

        /// <summary>
        /// Gets the average.
        /// </summary>
        /// <param name="min">The minimum.</param>
        /// <param name="max">The maximum.</param>
        /// <returns></returns>
        public double GetAverage(double min, double max)
        {
            // Averaging is not supported for energy, so callers must not ask this calculator for
            // an average.
            throw new NotSupportedException("the calcul of an average value is not supported for an energy measure");
        }

        /// <summary>
        /// Adds the specified first.
        /// </summary>
        /// <param name="first">The first.</param>
        /// <param name="second">The second.</param>
        /// <returns></returns>
        public double Add(double first, double second)
        {
            return first + second;
        }

        /// <summary>
        /// Gets the cost.
        /// </summary>
        /// <param name="tariffCost">The tariff cost before TVA.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public double GetCost(double tariffCost, double data)
        {
            // Convert the value because the data are in Wh, but the tariff is by kWh and the value 
            // send to this class are in Wh
            var inkWh = data / 1000.0;

            // For example 2500 Wh at a tariff of 0.15 per kWh gives 2.5 times 0.15, that is 0.375.
            return inkWh * tariffCost;
        }

        /// <summary>
        /// Serializes the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public string Serialize(double value)
        {
            // The invariant culture keeps a decimal point whatever the machine's culture, so the
            // value reads back with Deserialize.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Deserializes the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">If data is null</exception>
        public double Deserialize(string data)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(data,"data");
            
            // Parsing with the invariant culture matches the format written by Serialize.
            return Convert.ToDouble(data,CultureInfo.InvariantCulture);
        }
    }
}
