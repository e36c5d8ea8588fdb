namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The configuration of the KNX controller kept in its controller record: the serial port of
    /// the KNX module and the bus clock settings.
    /// </summary>
    public class KnxControllerConfigurationBO
    {
        public string PortName { get; set; }

        public KnxClockConfigurationBO ClockConfiguration { get; set; }
    }
}
