/*
 * Callback type raised when the serial device is reset.
 */
namespace Braroren.Open.Server.Controllers.SerialPortController
{
	public delegate void ResetSerialPortEventHandler();
}
