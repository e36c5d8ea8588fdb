using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.BusinessObjects.SequenceEngineBusinessObjects
{
    /// <summary>
    /// A sequence (scenario) as the Sequence Engine hands it to its clients (REST API).
    /// </summary>
    public class Sequence
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// IDs of the groups that contain the sequence.
        /// </summary>
        public List<int> GroupIds { get; set; }
    }
}
