namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    using System;
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// Describes stored custom content. Keeps its own GUID as a string and a display name apart
    /// from the base ResourceName.
    /// </summary>
    public class CustomResourceInfo : AResourceInfo
    {
        /// <summary>
        /// The m_ GUID
        /// </summary>
        private string m_Guid;

        /// <summary>
        /// The m_ friendly name
        /// </summary>
        private string m_FriendlyName;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomResourceInfo" /> class.
        /// </summary>
        public CustomResourceInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomResourceInfo" /> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="creationDate">The creation date.</param>
        /// <param name="size">The size.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        /// <param name="guid">The GUID.</param>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="url">The URL.</param>
        public CustomResourceInfo(string id, DateTime creationDate, int size, string friendlyName, string guid, string name, ResourceType type, string url)
            : base(creationDate, id, name, size, url)
        {
            // The name argument goes to the base ResourceName, while friendlyName is kept
            // separately here.
            this.FriendlyName = friendlyName;
            // Stored as a string, so no format check is made; it may be any text or null.
            this.Guid = guid;
            // An enum left unset by the parameterless constructor holds its zero value.
            this.ResourceType = type;
        }

        /// <summary>
        /// Gets or sets the GUID.
        /// </summary>
        /// <value>The GUID.</value>
        public string Guid
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the friendly.
        /// </summary>
        /// <value>The name of the friendly.</value>
        public string FriendlyName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public ResourceType ResourceType
        {
            get;
            set;
        }
    }
}
