using Braroren.Domovea.Business.Update;

namespace Braroren.Domovea.Infrastructure.Events.Update
{
    /// <summary>
    /// A class, unlike the struct payloads, so every subscriber receives the same instance and sees
    /// any change another makes.
    /// </summary>
    public class UpdatePayload
    {
        /// <summary>
        /// Type of the update to be applied.
        /// </summary>
        public UpdateType Type { get; set; }

        /// <summary>
        /// Indicate if the checking process was done in silent mode.
        /// </summary>
        public bool IsSilent { get; set; }

        /// <summary>
        /// Indicate if the checking process was launched on Client startup.
        /// </summary>
        public bool IsStartup { get; set; }
    }
}
