namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// Storage limits and permissions for one kind of resource store.
    /// </summary>
    public class ResourceCapabilities
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceCapabilities" /> class.
        /// </summary>
        public ResourceCapabilities()
        {
        }

        /// <summary>
        /// The free space in byte
        /// </summary>
        /// <value>The free space.</value>
        public int FreeSpace
        {
            // Byte counts are int, so stores larger than int.MaxValue bytes (about 2 GB) cannot be
            // reported correctly.
            get;
            set;
        }

        /// <summary>
        /// The used space in byte
        /// </summary>
        /// <value>The used space.</value>
        public int UsedSpace
        {
            get;
            set;
        }

        /// <summary>
        /// The total capacity in byte
        /// </summary>
        /// <value>The capacity.</value>
        public int Capacity
        {
            // No relation between FreeSpace, UsedSpace and Capacity is enforced here; a sender
            // must keep Free + Used equal to Capacity itself.
            get;
            set;
        }

        /// <summary>
        /// Number of existing resources
        /// </summary>
        /// <value>The number of resources.</value>
        public int NumberOfResources
        {
            get;
            set;
        }

        /// <summary>
        /// Max. number of manageable resources 
        /// </summary>
        /// <value>The max. number of resources.</value>
        public int MaxNumberOfResources
        {
            // Not checked against NumberOfResources here.
            get;
            set;
        }

        /// <summary>
        /// Allow file system to support multiple get requests
        /// </summary>
        /// <value><c>true</c> if [multiple get allowed]; otherwise, <c>false</c>.</value>
        public bool MultipleGetAllowed
        {
            // False unless set, so multiple gets are off by default.
            get;
            set;
        }

        /// <summary>
        /// Indicates if the send transfer can compress the files
        /// </summary>
        /// <value><c>true</c> if [compression allowed]; otherwise, <c>false</c>.</value>
        public bool CompressionAllowed
        {
            // False unless set; callers should check this before requesting a compressed get.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the access rights.
        /// </summary>
        /// <value>The access rights.</value>
        public AccessRight AccessRights
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public ResourceCapabilitiesType Type { get; set; }
    }
}
