using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;

namespace Braroren.Open.Server.Controllers.KnxDeviceController
{
    /// <summary>
    /// Delegate that translates a KNX response message into a field bus read response message
    /// </summary>
    /// <param name="knxMessage">The KNX device message response</param>
    /// <param name="fieldBusMessage">The original fieldbus message</param>
    /// <returns>The translated response field bus message</returns>
    public delegate FieldBusReadResponseMessage CreateFieldBusResponseMessageCallback(IKnxMessage knxMessage, IFieldBusMessage fieldBusMessage);
}
