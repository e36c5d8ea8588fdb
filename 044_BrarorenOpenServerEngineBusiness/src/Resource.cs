namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    using System;
    using System.IO;

    /// <summary>
    /// A transferred resource: its content stream plus description, identity, timestamp and
    /// direction.
    /// </summary>
    public class Resource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Resource" /> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="resInfo">The res info.</param>
        /// <param name="guid">The GUID.</param>
        /// <param name="creationDate">The creation date.</param>
        /// <param name="transferType">Type of the transfer.</param>
        public Resource(Stream data, AResourceInfo resInfo, Guid guid, DateTime creationDate, TransferType transferType)
        {
            // The stream reference is kept as passed; this class neither copies nor disposes it,
            // so its owner must close it.
            this.Data = data;
            this.ResourceInfo = resInfo;
            // Kept separately from the description's Id and may differ from it.
            this.GUID = guid;
            this.CreationTimestamp = creationDate;
            this.TransferType = transferType;
        }

        /// <summary>
        /// Leaves Data and ResourceInfo null, GUID empty and TransferType at Download, the first
        /// enum value.
        /// </summary>
        public Resource()
        {
        }
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>The data.</value>
        public Stream Data
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the res info.
        /// </summary>
        /// <value>The res info.</value>
        public AResourceInfo ResourceInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the GUID.
        /// </summary>
        /// <value>The GUID.</value>
        public Guid GUID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the creation timestamp.
        /// </summary>
        /// <value>The creation timestamp.</value>
        public DateTime CreationTimestamp
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the transfer.
        /// </summary>
        /// <value>The type of the transfer.</value>
        public TransferType TransferType
        {
            get;
            set;
        }
    }
}
