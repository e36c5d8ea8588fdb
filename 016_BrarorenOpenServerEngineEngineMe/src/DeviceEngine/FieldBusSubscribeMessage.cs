namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    /// <summary>
    /// Subscribe message for FieldBus (KNX/ONE/HIF)
    /// </summary>
    public class FieldBusSubscribeMessage : FieldBusActionMessage
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FieldBusSubscribeMessage() : base() { }
    }
}
