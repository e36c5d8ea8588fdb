using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects
{
    /// <summary>
    /// A device as the Device Engine hands it to its clients (REST API): identity, type, groups
    /// and configuration metadata.
    /// </summary>
    public class Device
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Icon { get; set; }

        public string Urn { get; set; }

        public BasicType BasicType { get; set; }

        /// <summary>
        /// One entry per child element of the device configuration; null when it has none.
        /// </summary>
        public List<Metadata> Metadata { get; set; }

        /// <summary>
        /// IDs of the groups that contain the device.
        /// </summary>
        public List<int> GroupsIds { get; set; }
    }
}
