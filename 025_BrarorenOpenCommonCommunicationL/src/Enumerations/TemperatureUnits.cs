namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    /// <summary>
    /// Describes the various temperature units.
    /// </summary>
    public enum TemperatureUnits
    {
        /// <summary>
        /// The celsius temperature unit.
        /// </summary>
        Celsius,

        /// <summary>
        /// The fahrenheit temperature unit.
        /// </summary>
        Fahrenheit,
        Celcius
    }
}
