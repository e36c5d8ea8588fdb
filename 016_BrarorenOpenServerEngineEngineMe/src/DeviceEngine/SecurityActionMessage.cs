using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    /// <summary>
    /// Message conveying a command destinated to the Security Engine with the corresponding action
    /// </summary>
    public class SecurityActionMessage : AGatewayMessageBase, ISecurityMessage
    {
        /// <summary>
        /// Internal constructor, so outside the assembly only subclasses or loading can create it.
        /// </summary>
        internal SecurityActionMessage()
        {
        }
    }
}
