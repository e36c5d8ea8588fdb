/*
 * Builds the root MeasureConfiguration element from an id, a display mode and nested comparison
 * and reference settings, and converts it to and from a byte array. Serialize writes the tree from
 * ToXml through an indented XmlWriter. Deserialize loads a document and hands its root to FromXml,
 * which reads each attribute and child that is present and passes child elements to the nested
 * objects. Anything absent keeps the constructor defaults.
 */
namespace Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration
{
    using System;
    using System.CodeDom.Compiler;
    using System.IO;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Xml;
    using System.Xml.Linq;
    using System.Globalization;

    /// <summary>
    /// Values are implicit, starting at 0 for None, and ToXml stores the number, so reordering or
    /// inserting members changes how stored data reads back.
    /// </summary>
    public enum DisplayMode
    {
        None,
        Reference,
        Comparison,
        ComparisonMinMax,
        Comparisons,
        Default,
        TimeComparison,
        ValueComparison
    }

    public class XmlMeasureConfiguration : ISerializableElement
    {
        public XmlComparisons Comparisons { get; set; }
        
        public XmlReferences References { get; set; }
        
        public DisplayMode DisplayMode { get; set; }
        
        public int Id { get; set; }
        
        public XmlMeasureConfiguration()
        {
            this.DisplayMode = DisplayMode.None;
            this.References = new XmlReferences();
            this.Comparisons = new XmlComparisons();
        }

        /// <summary>
        /// Deep copy: the nested references and comparisons are rebuilt through their own copy
        /// constructors, so the copy shares no mutable object with the source.
        /// </summary>
        public XmlMeasureConfiguration(XmlMeasureConfiguration configuration)
        {
            Id = configuration.Id;
            DisplayMode = configuration.DisplayMode;
            this.References = new XmlReferences(configuration.References);
            this.Comparisons = new XmlComparisons(configuration.Comparisons);
        }
        
        public byte[] Serialize()
        {
            byte[] result;
            using (var stream = new MemoryStream())
            {
                // The writer is disposed before stream.ToArray runs, so its buffered output is
                // flushed into the stream first.
                using (var xmlWriter = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
                {
                    var xmlDoc = new XDocument(ToXml());
                    xmlDoc.WriteTo(xmlWriter);
                }

                result = stream.ToArray();
            }

            return result;
        }

        /// <summary>
        /// Returns null for null data; if loading or any FromXml step throws, for example on a
        /// non-integer id, the partly read result is discarded and a default configuration is
        /// returned instead.
        /// </summary>
        public static XmlMeasureConfiguration Deserialize(byte[] data)
        {
            XmlMeasureConfiguration result = null;
            if (data != null)
            {
                try
                {
                    result = new XmlMeasureConfiguration();
                    using (var stream = new MemoryStream(data))
                    using (var xmlReader = XmlReader.Create(stream))
                    {
                        var doc = XDocument.Load(xmlReader);
                        // FromXml ignores a root with any other name, which yields a configuration
                        // with all default values.
                        result.FromXml(doc.Root);

                    }
                }
                catch
                {
                    // Swallow the exception. There's no sane action to take here.
                    result = new XmlMeasureConfiguration();
                };
            }

            return result;
        }

        #region ISerializableElement Members

        public XElement ToXml()
        {
            return new XElement(
                XmlConstants.MeasureConfigurationElement,
                new XAttribute(XmlConstants.IdAtttribute, this.Id),
                new XAttribute(XmlConstants.ModeAttribute, (int)this.DisplayMode),
                this.Comparisons.ToXml(),
                this.References.ToXml());
        }
        
        /// <summary>
        /// Reads the values from the XML.
        /// </summary>
        /// <param name="element">The element.</param>
        public void FromXml(XElement element)
        {
            if (element == null)
            {
                return;
            }

            if (element.Name.LocalName != XmlConstants.MeasureConfigurationElement)
            {
                return;
            }

            var idAttributeXml = element.Attribute(XmlConstants.IdAtttribute);
            if (idAttributeXml != null)
            {
                this.Id = int.Parse(idAttributeXml.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            }

            var displayModeXml = element.Attribute(XmlConstants.ModeAttribute);
            if (displayModeXml != null)
            {
                // Enum.Parse accepts either the member name, matched case-sensitively, or a number
                // such as "2" for Comparison, which is the form ToXml writes.
                this.DisplayMode = (DisplayMode)Enum.Parse(typeof(DisplayMode), displayModeXml.Value, false);
            }

            // Children are looked up by name, so their order in the XML does not matter.
            var comparisonsXml = element.Element(XmlConstants.ComparisonsElement);
            if (comparisonsXml != null)
            {
                this.Comparisons.FromXml(comparisonsXml);
            }

            var referencesXml = element.Element(XmlConstants.ReferencesElement);
            if (referencesXml != null)
            {
                this.References.FromXml(referencesXml);
            }
        }

        #endregion
    }
}
