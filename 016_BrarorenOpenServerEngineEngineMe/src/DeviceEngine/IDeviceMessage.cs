/*
 * Gateway message that also names its target device through DeviceId.
 */
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    public interface IDeviceMessage : IGatewayMessage
    {
        string DeviceId { get; }
    }
}
