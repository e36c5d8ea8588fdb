using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects
{
    /// <summary>
    /// A camera as the Device Engine hands it to its clients (REST API).
    /// </summary>
    public class Camera
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Urn { get; set; }

        /// <summary>
        /// IDs of the groups that contain the camera.
        /// </summary>
        public List<int> GroupIds { get; set; }
    }
}
