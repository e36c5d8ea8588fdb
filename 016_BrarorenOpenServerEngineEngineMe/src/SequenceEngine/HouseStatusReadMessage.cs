using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.SequenceEngine
{
    /// <summary>
    /// Requests the current house status; carries no data of its own.
    /// </summary>
    public class HouseStatusReadMessage : AGatewayMessageBase, ISequenceMessage
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.EngineMessage");

        public HouseStatusReadMessage() : base() { }
    }
}
