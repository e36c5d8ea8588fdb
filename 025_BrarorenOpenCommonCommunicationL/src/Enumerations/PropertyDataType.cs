namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes the type of the data of an item.
    /// </summary>
    public enum PropertyDataType
    {
        /// <summary>
        /// No data type; the default value of zero for this enum.
        /// </summary>
        None,

        /// <summary>
        /// The object contains energy data.
        /// </summary>
        ElectricalConsomation,

        /// <summary>
        /// The object contains power data.
        /// </summary>
        ElectricalProduction,

        /// <summary>
        /// The object contains temperature data.
        /// </summary>
        Temperature,

        /// <summary>
        /// The object contains humidity data.
        /// </summary>
        Humidity,

        /// <summary>
        /// The object contains luminosity data.
        /// </summary>
        Luminosity,

        /// <summary>
        /// The object contains CO2 data.
        /// </summary>
        CO2,

        /// <summary>
        /// The object contains WindSpeed data.
        /// </summary>
        WindSpeed,

        /// <summary>
        /// The object contains WaterQuantity data.
        /// </summary>
        Water,

        /// <summary>
        /// The object contains GasQuantity data.
        /// </summary>
        Gas,

        Integer16,

        String,

        Float,

        Alarm,

        Media,

        Thermostat,

        Counter,

        KeyValue
    }
}
