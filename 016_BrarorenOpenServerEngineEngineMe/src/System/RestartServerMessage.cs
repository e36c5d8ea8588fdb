/*
 * Parameterless server restart request with no data beyond the base message.
 */
using Braroren.Framework.Messaging;
namespace Braroren.Open.Server.Engine.EngineMessage.System
{ 
    public class RestartServerMessage : AGatewayMessageBase
    {
        public RestartServerMessage()
            : base()
        {
        }
    }
}
