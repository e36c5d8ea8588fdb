namespace Braroren.Framework.Messaging
{
    /// <summary>
    /// Message priority.
    /// </summary>
    public enum MessagePriority
    {
        /// <summary>
        /// Low priority message.
        /// </summary>
        Low,
        
        /// <summary>
        /// Normal priority message.
        /// </summary>
        Normal,
        
        /// <summary>
        /// High priority message.
        /// </summary>
        High,
    }
}
