/*
 * Probes serial ports for a KNX interface module. It opens a port with the given settings, sends
 * the 'dvg' version request and waits for a line containing '$0001 '. SearchComPorts tries every
 * port name at one speed with 8N1, and SearchForDefectuousModule tries each listed setting
 * combination on one port. ResetModule reinitialises a module and then checks that it answers at
 * 38400 8N1. Every probe goes through IsKnxModuleAvailable, which opens and disposes its own port
 * and treats any exception as not found.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;
using log4net;

namespace Braroren.Open.Server.Controllers.KnxTapkoDriver
{
    public static class KnxModuleSeeker
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.KNX.Communication");

        public const int DEFAULT_BAUDRATE = 38400;
        /// <summary>
        /// Milliseconds that each probe waits for the version reply.
        /// </summary>
        private static readonly int READTIMEOUT = 1000;
        /// <summary>
        /// The version reply must contain this marker; ReadTo consumes input up to and including
        /// it.
        /// </summary>
        private static readonly string RESPONSE = "$0001 ";
        /// <summary>
        /// ResetModule sends this setup command at 9600 baud 8N1 before restarting the module.
        /// </summary>
        public const string DEFAULT_CONFIG_MESSAGE = "ids (5 50) $51 $00";
        public const StopBits DEFAULT_STOPBITS = StopBits.One;
        public const Parity DEFAULT_PARITY = Parity.None;
        public const int DEFAULT_DATABITS = 8;

        /// <summary>
        /// SearchForDefectuousModule scans these candidate settings: 2 data-bit counts × 3 parities
        /// × 2 stop-bit counts × 6 baud rates gives 72 combinations, and each probe can wait up to
        /// READTIMEOUT.
        /// </summary>
        private static readonly List<int> AVAILABLE_DATABITS = new List<int> {DEFAULT_DATABITS, 7};
        private static readonly List<Parity> AVAILABLE_PARITY = new List<Parity> {Parity.None, Parity.Even, Parity.Odd};
        private static readonly List<StopBits> AVAILABLE_STOPBITS = new List<StopBits> {StopBits.One, StopBits.Two};
        private static readonly List<int> AVAILABLE_BAUDRATES = new List<int> {1200, 2400, 4800, 9600, 19200, DEFAULT_BAUDRATE};

        /// <summary>
        /// Sarch for Tapko COM ports available with the default baudRate
        /// </summary>
        /// <returns></returns>
        public static string SearchComPorts()
        {
            return SearchComPorts(DEFAULT_BAUDRATE);
        }
        /// <summary>
        /// Sarch for Tapko COM ports available with the baudRate in argument
        /// </summary>
        /// <param name="baudRate">BaudRate searched for association</param>
        /// <returns>COM port name on search Succes, else NONE</returns>
        public static string SearchComPorts(int baudRate)
        {
            // Ports are tried in the order GetPortNames returns them, and the first one that
            // answers wins. When none answers, the method returns 'NONE' rather than null.
            string[] comPorts = SerialPort.GetPortNames();
            foreach (string com in comPorts)
            {
                if (IsKnxModuleAvailable(com, baudRate, Parity.None, 8, StopBits.One))
                {
                    return com;
                }
            }

            return "NONE";
        }

        public static bool IsKnxModuleAvailable(string serialPort, int baudRate, Parity parity, int dataBits,
            StopBits stopbits)
        {
            return IsKnxModuleAvailable(serialPort, baudRate, parity, dataBits, stopbits, READTIMEOUT);
        }

        /// <summary>
        /// configuration is read before the guarded probe starts, so it must not be null.
        /// </summary>
        public static bool IsKnxModuleAvailable(SerialPortConfiguration configuration)
        {
            return IsKnxModuleAvailable(configuration.ComPort, configuration.BaudRateValue, configuration.ParityValue,
                configuration.DataBitsValue, configuration.StopBitsValue, READTIMEOUT);
        }

        public static bool IsKnxModuleAvailable(string serialPort, int baudRate, Parity parity, int dataBits, StopBits stopbits, int timeout)
        {
            var found = false;

            if (logger.IsDebugEnabled)
            {
                logger.DebugFormat("IsKnxModuleAvailable serialPort = {0}, baudRate = {1}, Parity ={2}, databits = {3}, stopbits ={4}, timeout ={5}", 
                    serialPort, baudRate, parity, dataBits, stopbits, timeout);
            }

            try
            {
                using (var serialPortDevice = new SerialPort(serialPort, baudRate, parity, dataBits, stopbits))
                {
                    serialPortDevice.Open();
                    serialPortDevice.RtsEnable = true;
                    serialPortDevice.DtrEnable = true;
                    // ReadTimeout bounds the ReadTo in RespondsToGetVersion, so a silent port
                    // costs up to timeout milliseconds per probe.
                    serialPortDevice.ReadTimeout = timeout;
                    found = RespondsToGetVersion(serialPortDevice);
                    if (logger.IsDebugEnabled)
                    {
                        logger.DebugFormat("IsKnxModuleAvailable, RespondsToGetVersion response ={0}", found);
                    }
                }
            }
            catch (Exception ex)
            {
                // Open failures, write timeouts and other I/O errors end up here and leave found
                // false, so a missing port reads as no module.
                if (logger.IsWarnEnabled) logger.Warn("Error in KNXModuleSeeker.IsKNXModuleAvailable : " + serialPort + " " + baudRate, ex);
            }

            return found;
        }

        /// <summary>
        /// Sends 'dvg' after a lone carriage return, then blocks until RESPONSE arrives or the read
        /// timeout fires. Only TimeoutException is caught here; any other exception propagates to
        /// the catch in IsKnxModuleAvailable.
        /// </summary>
        private static bool RespondsToGetVersion(SerialPort port)
        {
            if (port != null)
            {
                // A GET VERSION message is send
                SendCommand(port, "dvg", true, 0);

                // The response is waited for
                try
                {
                    port.ReadTo(RESPONSE);
                    return true;
                }
                catch (TimeoutException)
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Search for problematic serial port definition on device
        /// </summary>
        /// <param name="port">Port defined in hardware gateway</param>
        /// <returns>SerialPortConfiguration representing correct couple or null if not found</returns>
        public static SerialPortConfiguration SearchForDefectuousModule(string port)
        {
            // The loop nesting makes the baud rate vary fastest and the data bits slowest. The
            // first probe is therefore 8 data bits, no parity, one stop bit at 1200, and the 38400
            // defaults are the sixth probe.
            if (!string.IsNullOrEmpty(port))
            {
                foreach (int dataBit in AVAILABLE_DATABITS)
                {
                    foreach (Parity parity in AVAILABLE_PARITY)
                    {
                        foreach (StopBits stopBits in AVAILABLE_STOPBITS)
                        {
                            foreach (int baudRates in AVAILABLE_BAUDRATES)
                            {
                                if (IsKnxModuleAvailable(port, baudRates, parity, dataBit, stopBits))
                                {
                                    return new SerialPortConfiguration(port, dataBit, stopBits, parity, baudRates);
                            
                                }
                            }
                        }
                    }
                }
            }

            if (logger.IsDebugEnabled) logger.Debug("SearchForDefectuousModule failed");
            // SerialPortConfiguration is a class, so this returns null for an empty port name or
            // when no combination answers.
            return default(SerialPortConfiguration);
        }

        /// <summary>
        /// Sends 'gci' at the module's current settings and waits 1 s. It then reopens the port at
        /// 9600 8N1, sends the setup command and the 'dr' restart, and waits 1.5 s after the
        /// restart. Finally it reports whether the module answers at 38400 8N1.
        /// </summary>
        public static bool ResetModule(SerialPortConfiguration configuration)
        {
            try
            {
                using (var serialPortDevice = new SerialPort(configuration.ComPort, configuration.BaudRateValue,
                    configuration.ParityValue, configuration.DataBitsValue, configuration.StopBitsValue))
                {
                    if (logger.IsDebugEnabled) logger.Debug("ResetModule " + configuration.ToString());
                    serialPortDevice.Open();
                    serialPortDevice.RtsEnable = true;
                    serialPortDevice.DtrEnable = true;
                    serialPortDevice.WriteTimeout = 5000;
                    SendCommand(serialPortDevice, "gci", true, 1000);
                }

                // This second open always uses 9600 8N1, whatever the configuration says. The
                // first using block has already closed the port, so it can be reopened here.
                using (var serialPortDevice = new SerialPort(configuration.ComPort, 9600, Parity.None, 8, StopBits.One))
                {
                    if (logger.IsDebugEnabled) logger.Debug("Configure Module during reset " + configuration.ToString());
                    serialPortDevice.Open();
                    serialPortDevice.RtsEnable = true;
                    serialPortDevice.DtrEnable = true;
                    serialPortDevice.WriteTimeout = 5000;
                    SendCommand(serialPortDevice, DEFAULT_CONFIG_MESSAGE, true, 100);
                    SendCommand(serialPortDevice, "dr", false, 1500);
                }

            }
            catch (Exception ex)
            {
                // A failure in either step is only logged; the final probe still runs and decides
                // the result.
                if (logger.IsErrorEnabled) logger.Error("Error in KNXModuleSeeker.ResetModule : " + configuration.ToString(), ex);
            }

           return IsKnxModuleAvailable(configuration.ComPort, DEFAULT_BAUDRATE, Parity.None, 8, StopBits.One, READTIMEOUT);
        }

        /// <summary>
        /// Writes the ASCII command followed by a carriage return, optionally preceded by a lone
        /// carriage return, then flushes the base stream. It then sleeps sleepAfterCommand
        /// milliseconds, skipping the sleep only for 0 and sleeping even when port is null.
        /// </summary>
        private static void SendCommand(SerialPort port, string message, bool flushPrevious, int sleepAfterCommand)
        {
            if (port != null)
            {
                if (logger.IsDebugEnabled)
                {
                    logger.DebugFormat(
                        "SendCommand port = {0}, message = {1}, flushPrevious ={2}, sleepAfterCommand = {3}", 
                        port.PortName, message, flushPrevious, sleepAfterCommand);
                }
                // Encoding.ASCII turns any non-ASCII character into '?', so commands must be plain
                // ASCII.
                byte[] trame = Encoding.ASCII.GetBytes(message);

                if (flushPrevious)
                {
                    // flushes previous command
                    port.Write(new[] { '\r' }, 0, 1);
                }
                port.Write(trame, 0, trame.Length);
                port.Write(new[] { '\r' }, 0, 1);

                port.BaseStream.Flush();
            }

            if (sleepAfterCommand != 0)
            {
                Thread.Sleep(sleepAfterCommand);
            }
        }
    }
}
