/*
 * Message passed to ReceiveMessage handlers, exposing its post-send delay.
 */
namespace Braroren.Open.Server.Controllers.SerialPortController
{
    public interface IControllerMessage
    {
        int DelayAfterSend
        {
            get;
        }
    }
}
