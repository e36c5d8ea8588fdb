using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects
{
    /// <summary>
    /// One named section of a device configuration with its key/value pairs.
    /// </summary>
    public class Metadata
    {
        public string Name { get; set; }

        public List<KeyValue> Values { get; set; }
    }
}
