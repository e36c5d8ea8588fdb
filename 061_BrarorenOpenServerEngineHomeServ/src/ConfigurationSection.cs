using Braroren.Open.Common.Enumerations;
using System;
using System.Text;
using System.Xml.Linq;

namespace Braroren.Open.Server.Engine.HomeServer
{
    /// <summary>
    /// Represents a version of a section of the configuration need by client.
    /// </summary>
    class ConfigurationSection : IComparable
    {
        /// <summary>
        /// Backing store for <see cref="XmlRepresentation"/>.
        /// </summary>
        string m_XmlRepresentation;

        /// <summary>
        /// Backing store for <see cref="Xml"/>.
        /// </summary>
        XElement m_Xml;

        /// <summary>
        /// The versionning key of this section.
        /// </summary>
        internal string Version { get; private set; }

        /// <summary>
        /// The type of the element stored in this section.
        /// </summary>
        internal ElementTypeFlags ElementType { get; private set; }

        /// <summary>
        /// String representation of the XML of this section.
        /// </summary>
        internal string XmlRepresentation
        {
            get { return m_XmlRepresentation; }
            set
            {
                m_XmlRepresentation = value;
                // Every assignment recomputes the version, even when the new string equals the old
                // one.
                this.ComputeMD5Hash();
            }
        }

        /// <summary>
        /// XML of the section.
        /// </summary>
        internal XElement Xml
        {
            get { return m_Xml; }
            set
            {
                m_Xml = value;
                // Setting the XML rewrites the string form, which recomputes the version, so the
                // three always stay in step; a null value throws here.
                this.XmlRepresentation = Xml.ToString();
            }
        }

        #region Ctor
        /// <summary>
        /// Initializes a new instance of <see cref="ConfigurationSection"/>
        /// </summary>
        /// <param name="elementType">The type of the element.</param>
        /// <param name="xml">The XML of the section.</param>
        public ConfigurationSection(ElementTypeFlags elementType, XElement xml)
        {
            this.ElementType = elementType;
            // Must run through the property setter so that the version is set when the object is
            // created.
            this.Xml = xml;
        }
        #endregion // Ctor

        #region Private Methods
        /// <summary>
        /// Computes the MD5 hash for this section.
        /// </summary>
        private void ComputeMD5Hash()
        {
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            // Hashes the UTF-16 bytes of the string, so the key depends on that encoding and
            // changes if the encoding used here changes.
            byte[] input = System.Text.Encoding.Unicode.GetBytes(XmlRepresentation);
            byte[] hash = md5.ComputeHash(input);
            // Produces 32 uppercase hex digits with no separators, so any change to the XML text,
            // whitespace included, gives a new version key.
            Version = System.BitConverter.ToString(hash).Replace("-", string.Empty);
        }
        #endregion // Private Methods

        #region Overrides of Object
        /// <summary>
        /// Computes a string representation of this instance.
        /// </summary>
        /// <returns>
        /// The string representation of this instance.
        /// </returns>
        public override string ToString()
        {
            return ElementType.ToString() + " " + Version;
        }
        #endregion // Overrides of Object

        #region Implementation of IComparable
        /// <summary>
        /// Compares the current object with another object of the same type.
        /// </summary>
        /// <param name="obj">An object to compare with this object.</param>
        /// <returns>
        /// A value that indicates the relative order of the objects being compared.
        /// </returns>
        public int CompareTo(object obj)
        {
            int retVal = 0;
            ConfigurationSection comparer = obj as ConfigurationSection;
            if (comparer != null)
            {
                // Compares the other section's type against this one, so sorting puts sections in
                // descending order of element type; the version plays no part.
                retVal = comparer.ElementType.CompareTo(this.ElementType);
            }
            // Anything that is not a section, including null, compares as equal (zero).
            return retVal;
        }
        #endregion // Implementation of IComparable
    }
}
