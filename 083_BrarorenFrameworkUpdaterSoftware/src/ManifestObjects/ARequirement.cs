using System;

namespace Braroren.Framework.Updater.SoftwareUpdater.ManifestObjects
{
    /// <summary>
    /// Defines requirements in order to install the product.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(FrameworkNet))]
    public abstract class ARequirement
    {
        /// <summary>
        /// Version number.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("version")]
        public virtual string Version { get; set; }
        /// <summary>
        /// Defines the operator used to compare the version number with the environment version number.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("operator")]
        public virtual string Operator { get; set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ARequirement()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="version">Version number.</param>
        /// <param name="op">Defines th operator used to compare the version number with the environment version number.</param>
        public ARequirement(string version, string op)
        {
            // Version and Operator are kept as plain strings, read from the "version" and
            // "operator" XML attributes. This class does not parse or compare them. Only subtypes
            // named in XmlInclude, here FrameworkNet, can be read from a manifest.
            Version = version;
            Operator = op;
        }
    }

}
