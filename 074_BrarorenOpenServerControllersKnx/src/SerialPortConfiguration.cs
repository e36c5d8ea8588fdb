/*
 * Holds the port name and line settings found by the module seeker. The values are fixed once
 * constructed because every setter is private.
 */
using System.IO.Ports;

namespace Braroren.Open.Server.Controllers.KnxTapkoDriver
{
    public class SerialPortConfiguration
    {
        public int DataBitsValue { get; private set; }
        public StopBits StopBitsValue { get; private set; }
        public Parity ParityValue { get; private set; }
        public int BaudRateValue { get; private set; }
        public string ComPort { get; private set; }

        /// <summary>
        /// Leaves ComPort null and the other settings at their type defaults.
        /// </summary>
        public SerialPortConfiguration()
        {
        }

        public SerialPortConfiguration(string port, int data, StopBits stop, Parity parity, int baudRate)
        {
            ComPort = port;
            DataBitsValue = data;
            StopBitsValue = stop;
            ParityValue = parity;
            BaudRateValue = baudRate;
        }

        /// <summary>
        /// The fields appear in a different order from the constructor parameters, e.g.
        /// 'COM3,None,38400,8,One'.
        /// </summary>
        public override string ToString()
        {
            return ComPort + "," +
                   ParityValue + "," +
                   BaudRateValue + "," +
                   DataBitsValue + "," +
                   StopBitsValue;
        }
    }
}
