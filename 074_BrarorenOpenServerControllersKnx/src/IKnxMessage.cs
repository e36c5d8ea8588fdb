/*
 * Extends the controller message contract with KNX frame data: source and group addresses, payload
 * bytes and message type, plus flags for immediate sending, short values and reads.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.SerialPortController;

namespace Braroren.Open.Server.Controllers.KnxTapkoDriver
{
    public interface IKnxMessage : IControllerMessage
    {
        FieldBusMessageType MessageType { get; set; }

        bool Immediate { get; }
        string PhysicalAddress { get; }
        string GroupAddress { get; }
        byte[] MessageObjects { get; }
        bool Less7Bits { get;  }
        bool IsRead { get; }
    }
}
