/*
 * Callback type that receives a device version string.
 */
namespace Braroren.Open.Server.Controllers.SerialPortController
{
	public delegate void GetSerialPortVersionEventHandler(string version);
}
