namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    using System.Collections.Generic;
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// Search request: criteria pairs filtered to one server resource type.
    /// </summary>
    public class ResourceCriteria
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceCriteria" /> class.
        /// </summary>
        public ResourceCriteria()
        {
        }

        /// <summary>
        /// Gets or sets the criterias.
        /// </summary>
        /// <value>The criterias.</value>
        public List<Criteria> Criterias
        {
            // Not initialised, so this stays null until assigned; readers must handle null as well
            // as an empty list.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the resource.
        /// </summary>
        /// <value>The type of the resource.</value>
        public ServerResourceType ResourceType
        {
            get;
            set;
        }
    }
}
