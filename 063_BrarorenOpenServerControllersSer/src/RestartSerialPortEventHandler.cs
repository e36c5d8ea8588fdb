/*
 * Callback type raised when the serial device restarts.
 */
namespace Braroren.Open.Server.Controllers.SerialPortController
{
	public delegate void RestartSerialPortEventHandler();
}
