namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    using System;

    /// <summary>
    /// Base for every stored resource description. The parameterless constructor leaves Id,
    /// ResourceName and ResourceUrl null, CreationDate at DateTime.MinValue and Size at zero, so
    /// consumers must tolerate unset values.
    /// </summary>
    public abstract class AResourceInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AResourceInfo" /> class.
        /// </summary>
        public AResourceInfo() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="AResourceInfo" /> class.
        /// </summary>
        /// <param name="creation">The creation date.</param>
        /// <param name="id">The id.</param>
        /// <param name="resName">Name of the resource.</param>
        /// <param name="size">The size.</param>
        /// <param name="url">The url.</param>
        public AResourceInfo(DateTime creation, string id, string resName, int size, string url)
        {
            // Values are stored as given; no null, range or negative-size check happens here.
            this.CreationDate = creation;
            this.Id = id;
            this.ResourceName = resName;
            // Size is an int, so a resource above int.MaxValue bytes (about 2 GB) cannot be
            // represented.
            this.Size = size;
            this.ResourceUrl = url;
        }

        /// <summary>
        /// Gets or sets the creation date.
        /// </summary>
        /// <value>The creation date.</value>
        public virtual DateTime CreationDate { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public virtual string Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the resource.
        /// </summary>
        /// <value>The name of the resource.</value>
        public virtual string ResourceName { get; set; }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>The size.</value>
        public virtual int Size { get; set; }

        /// <summary>
        /// Gets or sets the resource URL.
        /// </summary>
        /// <value>The resource URL.</value>
        public virtual string ResourceUrl { get; set; }
    }
}
