using System.Collections.Generic;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.TimeProgramEngine
{
    /// <summary>
    /// Message to play list of time records
    /// </summary>
    public class PlayStepsMessage : AGatewayMessageBase
    {
        /// <summary>
        /// List of id to play time records.
        /// </summary>
        public List<int> StepsIds { get; private set; }

        /// <summary>
        /// Force play time records even if already played.
        /// </summary>
        public bool PlayImmediately { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ids">List of id to play time records.</param>
        public PlayStepsMessage(List<int> ids)
            : base()
        {
            StepsIds = ids;
            PlayImmediately = false;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ids">List of id to play time records.</param>
        public PlayStepsMessage(List<int> ids, bool playImmediately)
            : base()
        {
            StepsIds = ids;
            PlayImmediately = playImmediately;
        }
    }
}
