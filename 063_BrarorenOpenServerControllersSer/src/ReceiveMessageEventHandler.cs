/*
 * Callback type that receives a message decoded from the device.
 */
namespace Braroren.Open.Server.Controllers.SerialPortController
{
	public delegate void ReceiveMessageEventHandler(IControllerMessage message);
}
