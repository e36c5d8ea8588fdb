namespace Braroren.Open.Server.Engine.BusinessObjects.SequenceEngineBusinessObjects
{
    /// <summary>
    /// A house status as the Sequence Engine hands it to its clients (REST API).
    /// </summary>
    public class HouseStatus
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Icon { get; set; }

        public int PublicationScope { get; set; }
    }
}
