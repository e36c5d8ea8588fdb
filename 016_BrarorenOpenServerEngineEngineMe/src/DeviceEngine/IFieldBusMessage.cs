/*
 * Device message that also reports which field bus type it belongs to.
 */
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    public interface IFieldBusMessage : IDeviceMessage
    {
        FieldBusType FBType { get; }
    }
}
