namespace Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects
{
    /// <summary>
    /// A room or group as the Device Engine hands it to its clients (REST API); ParentId places it
    /// in the group hierarchy.
    /// </summary>
    public class Group
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Icon { get; set; }

        public string Background { get; set; }

        public bool ContainsLights { get; set; }

        public bool ContainsShutters { get; set; }

        public int ParentId { get; set; }
    }
}
