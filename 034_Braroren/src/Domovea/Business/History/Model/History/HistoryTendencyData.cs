namespace Braroren.Domovea.Business.History.Model.History
{
    /// <summary>
    /// The <see cref="HistoryTendencyData"/> represents the current and the reference values of the history statistics based on the period and date.
    /// </summary>
    public class HistoryTendencyData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryTendencyData"/> class.
        /// </summary>
        public HistoryTendencyData()
        {
            // NaN marks a total or cost that is not known yet, unlike zero, which is a real total.
            // Any arithmetic on an unset value stays NaN.
            CurrentTotalValue = double.NaN;
            CurrentTotalCost = double.NaN;
            ReferenceTotalValue = double.NaN;
            ReferenceTotalCost = double.NaN;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryTendencyData"/> class.
        /// </summary>
        /// <param name="currentTotalvalue">The current total value.</param>
        /// <param name="referenceTotalValue">The reference total value.</param>
        /// <param name="currentTotalCost">The current total cost</param>
        /// <param name="referenceTotalCost">The reference total cost.</param>
        public HistoryTendencyData(double currentTotalvalue, double referenceTotalValue, double currentTotalCost, double referenceTotalCost)
        {
            // The argument order (value, reference value, cost, reference cost) differs from the
            // property order, so callers must pass reference values before costs.
            CurrentTotalValue = currentTotalvalue;
            CurrentTotalCost = currentTotalCost;
            ReferenceTotalValue = referenceTotalValue;
            ReferenceTotalCost = referenceTotalCost;
        }

        /// <summary>
        /// Gets the current total value of the history statistics.
        /// </summary>
        public double CurrentTotalValue { get; private set; }
        /// <summary>
        /// Gets the reference total value of the history statistics.
        /// </summary>
        public double ReferenceTotalValue { get; private set; }
        /// <summary>
        /// Gets the total current cost. 
        /// </summary>
        public double CurrentTotalCost { get; private set; }
        /// <summary>
        /// Gets the reference total cost.
        /// </summary>
        public double ReferenceTotalCost { get; private set; }
    }
}
