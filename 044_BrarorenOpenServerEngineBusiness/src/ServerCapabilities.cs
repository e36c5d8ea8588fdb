namespace Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects
{
    using System.Collections.Generic;

    /// <summary>
    /// Capabilities of the server
    /// </summary>
    public class ServerCapabilities
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServerCapabilities" /> class.
        /// </summary>
        public ServerCapabilities()
        {
            // Starts empty so entries can be added straight away.
            this.Capabilities = new List<ResourceCapabilities>();
        }

        /// <summary>
        /// List of capabilities. Coding HardwareType  /AccessRight to give IV- appl. an hint which class to use
        /// </summary>
        /// <value>The capabilities.</value>
        public List<ResourceCapabilities> Capabilities
        {
            get;
            set;
        }
    }
}
