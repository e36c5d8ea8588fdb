namespace Braroren.Domovea.Business.History.Model.WithTariff
{
    /// <summary>
    /// Representing the consumption/cost use by a tariff.
    /// Used to seralize/deserialize the datas with tariff.
    /// </summary>
    public class HistoryTariffDataItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryTariffDataItem" /> class.
        /// </summary>
        /// <param name="tariffId">The tariff id.</param>
        /// <param name="value">The consumption.</param>
        /// <param name="cost">The cost.</param>
        public HistoryTariffDataItem(int tariffId, double value, double cost)
        {
            TariffId = tariffId;
            Value = value;
            Cost = cost;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryTariffDataItem" /> class.
        /// </summary>
        /// <param name="tariffId">The tariff id.</param>
        private HistoryTariffDataItem(int tariffId)
        {
            // This constructor leaves Value and Cost at 0.
            TariffId = tariffId;
        }

        /// <summary>
        /// Gets the id of the tariff.
        /// </summary>
        /// <value>The id.</value>
        public int TariffId { get; private set; }

        /// <summary>
        /// Gets or sets the consumption.
        /// </summary>
        /// <value>The value.</value>
        public double Value { get; set; }

        /// <summary>
        /// Gets or sets the cost of consumption..
        /// </summary>
        /// <value>The cost.</value>
        public double Cost { get; set; }
    }
}
