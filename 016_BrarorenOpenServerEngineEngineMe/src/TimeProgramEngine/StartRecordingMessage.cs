using System.Collections.Generic;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.TimeProgramEngine
{
    /// <summary>
    /// Message to start device time records
    /// </summary>
    public class StartRecordingMessage : AGatewayMessageBase
    {
        /// <summary>
        /// List of id to record time programs.
        /// </summary>
        public List<int> TimeProgramIds { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ids">List of id to record time records.</param>
        public StartRecordingMessage(List<int> ids)
            : base()
        {
            TimeProgramIds = ids;
        }
    }
}
