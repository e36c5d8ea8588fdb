using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;

namespace Braroren.Open.Server.Controllers.KnxDeviceController
{
    /// <summary>
    /// Callback that translates a field bus message into a KNX message
    /// </summary>
    /// <param name="fieldBusActionMessage">The Field bus action message</param>
    /// <returns>The KNX message</returns>
    public delegate IKnxMessage CreateKnxMessageCallback(IFieldBusMessage fieldBusActionMessage);
}
