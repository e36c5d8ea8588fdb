namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    /// <summary>
    /// Resource for create request
    /// </summary>
    public class GetClientResourceRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetClientResourceRequest" /> class.
        /// </summary>
        public GetClientResourceRequest()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetClientResourceRequest" /> class.
        /// </summary>
        /// <param name="resInfo">The res info.</param>
        /// <param name="compressed">if set to <c>true</c> [compressed].</param>
        /// <param name="reqId">The req id.</param>
        /// <param name="packetSize">Size of the packet.</param>
        /// <param name="index">The index.</param>
        public GetClientResourceRequest(AResourceInfo resInfo, bool compressed, string reqId, int packetSize, long index)
        {
            // Stored without validation; a null resource info or a non-positive packet size is not
            // rejected here.
            ResourceInfo = resInfo;
            Compressed = compressed;
            RequestId = reqId;
            // Upper bound on each chunk the client accepts.
            PacketSize = packetSize;
            // Position of the next part to send; a long so it can go beyond int range.
            Index = index;
        }

        /// <summary>
        /// Info about the desire resource
        /// </summary>
        /// <value>The resource info.</value>
        public AResourceInfo ResourceInfo { get; set; }

        /// <summary>
        /// Specified if the streaming should be compressed with zip
        /// </summary>
        /// <value><c>true</c> if compressed; otherwise, <c>false</c>.</value>
        public bool Compressed { get; set; }

        /// <summary>
        /// Request ID needed to assign the coming request to the result
        /// </summary>
        /// <value>The request id.</value>
        public string RequestId { get; set; }

        /// <summary>
        /// The packet size that is acceptable by the client
        /// </summary>
        /// <value>The size of the packet.</value>
        public int PacketSize { get; set; }

        /// <summary>
        /// Next index that should be sent
        /// </summary>
        /// <value>The index.</value>
        public long Index { get; set; }
    }
}
