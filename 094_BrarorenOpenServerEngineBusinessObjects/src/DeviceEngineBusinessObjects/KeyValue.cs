namespace Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects
{
    /// <summary>
    /// One key/value pair of a device metadata section.
    /// </summary>
    public class KeyValue
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
