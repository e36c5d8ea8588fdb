/*
 * Converts a list of integer device property ids to and from a Comparisons element, which has a
 * count attribute and one DeviceProperty child with an id attribute for each id. ToXml writes a
 * count equal to the list length. FromXml accepts the children only when their number matches that
 * count, and then replaces the whole list.
 */
namespace Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Xml.Linq;
    using System.Globalization;

    public class XmlComparisons : ISerializableElement
    {
        /// <summary>
        /// Extract returns this marker for a child it cannot read, and FromXml removes every such
        /// value from the result.
        /// </summary>
        private const int ErrorId = -1;
        public List<int> DeviceProperties { get; set; }

        public XmlComparisons()
        {
            this.DeviceProperties = new List<int>();
        }

        public XmlComparisons(XmlComparisons comparisons)
        {
            // Builds a new list, so later edits to one instance's list do not show up in the other
            // instance.
            this.DeviceProperties = new List<int>(comparisons.DeviceProperties);
        }

        /// <summary>
        /// Returns the parsed id, or -1 when the element is null, is not a DeviceProperty, or has
        /// no id attribute; a non-integer id makes int.Parse throw instead of returning -1.
        /// </summary>
        private static int Extract(XElement element)
        {
            if (element == null)
            {
                return -1;
            }

            if (element.Name.LocalName != XmlConstants.DevicePropertyElement)
            {
                return -1;
            }

            var idAttributeXml = element.Attribute(XmlConstants.IdAtttribute);
            if (idAttributeXml == null)
            {
                return -1;
            }

            return int.Parse(idAttributeXml.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        private static XElement Create(int id)
        {
            return new XElement(
                XmlConstants.DevicePropertyElement,
                new XAttribute(XmlConstants.IdAtttribute, id));
        }

        #region ISerializableElement Members

        public XElement ToXml()
        {
            int count = this.DeviceProperties.Count;
            return new XElement(
                XmlConstants.ComparisonsElement,
                new XAttribute(XmlConstants.CountAttribute, count),
                this.DeviceProperties.Select(item => Create(item)));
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

            if (element.Name.LocalName != XmlConstants.ComparisonsElement)
            {
                return;
            }

            // A missing count attribute counts as 0, so the children are accepted only when there
            // are none.
            int count = 0;
            var countAttribute = element.Attribute(XmlConstants.CountAttribute);
            if (countAttribute != null)
            {
                count = int.Parse(countAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            }

            var devicePropertiesXml = element.Elements(XmlConstants.DevicePropertyElement).ToList();
            // For example, count="2" with three DeviceProperty children returns here, reads none
            // of them and keeps the previous list.
            if (devicePropertiesXml.Count != count)
            {
                return;
            }

            this.DeviceProperties =
                devicePropertiesXml.Select(xml => Extract(xml)).Where(id => id != ErrorId).ToList();
        }

        #endregion
    }
}
