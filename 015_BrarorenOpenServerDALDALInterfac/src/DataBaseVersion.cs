namespace Braroren.Open.Server.DAL.DALInterfaces
{
    /// <summary>
    /// Associates a data base version with its XML node.
    /// </summary>
    public class DataBaseVersion
    {
        /// <summary>
        /// The m_version
        /// </summary>
        private System.Version m_version;

        /// <summary>
        /// The m_node
        /// </summary>
        private System.Xml.XmlNode m_node;

        /// <summary>
        /// Gets or sets the Version.
        /// </summary>
        /// <value>
        /// The m_version.
        /// </value>
        public System.Version Version
        {
            // The version and node can be replaced after construction, so code holding an instance
            // must not assume they are fixed.
            get { return m_version; }
            set { m_version = value; }
        }

        /// <summary>
        /// Gets or sets the Node.
        /// </summary>
        /// <value>
        /// The Node.
        /// </value>
        public System.Xml.XmlNode Node
        {
            get { return m_node; }
            set { m_node = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataBaseVersion" /> class.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <param name="node">The node.</param>
        public DataBaseVersion(System.Version version, System.Xml.XmlNode node)
        {
            // Neither argument is checked, so a version or node may be null.
            m_version = version;
            m_node = node;
        }
    }
}
