using System.Collections.Generic;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.TimeProgramEngine
{
    /// <summary>
    /// Message to stop device time records
    /// </summary>
    public class EndRecordingMessage : AGatewayMessageBase
    {
        /// <summary>
        /// List of id to stop time records.
        /// </summary>
        public List<int> TimeProgramIds { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ids">List of id to stop time records.</param>
        public EndRecordingMessage(List<int> ids)
            : base()
        {
            TimeProgramIds = ids;
        }
    }
}
