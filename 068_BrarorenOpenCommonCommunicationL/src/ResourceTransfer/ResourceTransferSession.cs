namespace Braroren.Open.Common.CommunicationLayer.ICEHosts.ResourceTransfer
{
    #region using
    using System;
    using Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects;
    using Ice;
    #endregion using

    /// <summary>
    /// Object which represents a customer session.
    /// </summary>
    public class ResourceTransferSession
    {
        #region Constructeur
        /// <summary>
        /// Parameterless constructor leaves all properties at their defaults, with null references
        /// and a minimum date.
        /// </summary>
        public ResourceTransferSession()
        { }

        /// <summary>
        /// Keeps the Ice call context of the requesting call, so the transfer can later be tied
        /// back to the caller's connection.
        /// </summary>
        public ResourceTransferSession(String requestID, DateTime expirationDate, Resource res, TransferType type, Current iceCurrent)
        {
            this.RequestID = requestID;
            this.ExpirationDate = expirationDate;
            this.Resource = res;
            this.TransferType = type;
            this.IceCurrentInstance = iceCurrent;
        }

        #endregion Constructor


        #region Propriétés

        /// <summary>
        /// Gets or sets expiration of the session.
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets the request id.
        /// </summary>
        public string RequestID { get; set; }

        /// <summary>
        /// Gets or sets the request resource
        /// </summary>
        public Resource Resource { get; set; }

        /// <summary>
        /// Gets or sets the Type of transfer.
        /// </summary>
        public TransferType TransferType { get; set; }

        /// <summary>
        /// Gets or sets the Ice current which has called the GetResourceTransferAddress
        /// </summary>
        public Ice.Current IceCurrentInstance { get; set; }

        #endregion Proprietes
    }
}
