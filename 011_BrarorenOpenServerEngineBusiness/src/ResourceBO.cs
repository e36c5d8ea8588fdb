/*
 * Describes a resource by Id, name, path, type and kind; it does not implement ITimeProgramBO.
 */
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    public class ResourceBO
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Path { get; set; }

        public ResourceType Type { get; set; }

        public ResourceKind Kind { get; set; }
    }
}
