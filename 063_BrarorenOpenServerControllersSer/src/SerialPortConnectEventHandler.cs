/*
 * Callback type raised after a serial port connects successfully.
 */
namespace Braroren.Open.Server.Controllers.SerialPortController
{
	public delegate void SerialPortConnectEventHandler();
}
