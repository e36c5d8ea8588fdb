using System.Xml.Serialization;
using Braroren.Framework.Updater.SoftwareUpdater.ManifestObjects;
using Braroren.Framework.Serialization.GenericSerialization;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    /// <summary>
    /// Defines the entire configuration for the library.
    /// </summary>
    public class SoftwareUpdaterConfiguration
    {

        /// <summary>
        /// Product's structure (hierarchy).
        /// </summary>
        public Manifest Manifest
        {
            get;
            set;
        }

        /// <summary>
        /// Update configuration.
        /// </summary>
        public UpdateConfiguration UpdateConfiguration
        {
            get;
            set;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public SoftwareUpdaterConfiguration()
        {
        }

        /// <summary>Deserializes the XML string in the <see cref="SoftwareUpdaterConfiguration"></see></summary>
        /// <param name="xml">The XML string to deserialize.</param>
        /// <returns>The deserialized <see cref="SoftwareUpdaterConfiguration"></see>.</returns>
        public static SoftwareUpdaterConfiguration Deserialize(string xml)
        {
            XmlSerializerUtil xmlSerializer = new XmlSerializerUtil();
            return xmlSerializer.Deserialize<SoftwareUpdaterConfiguration>(xml);
        }

        /// <summary>Serializes this <see cref="SoftwareUpdaterConfiguration"></see> instance to its XML representation.</summary>
        /// <returns>This <see cref="SoftwareUpdaterConfiguration"></see> instance serialized to XML.</returns>
        public string Serialize()
        {
            XmlSerializerUtil xmlSerializer = new XmlSerializerUtil();
            return xmlSerializer.Serialize(this);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="m">Product's structure (hierarchy).</param>
        /// <param name="config">Update configuration.</param>
        public SoftwareUpdaterConfiguration(Manifest m, UpdateConfiguration config)
        {
            // Stores the given objects as they are, so later changes to them show in this
            // configuration.
            Manifest = m;
            UpdateConfiguration = config;
        }
    }
}
