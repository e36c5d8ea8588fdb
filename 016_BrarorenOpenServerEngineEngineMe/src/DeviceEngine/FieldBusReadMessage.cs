namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    /// <summary>
    /// Read message for FieldBus (KNX/ONE/HIF)
    /// </summary>
    public class FieldBusReadMessage : FieldBusActionMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FieldBusReadMessage() : base() { }
    }
}
