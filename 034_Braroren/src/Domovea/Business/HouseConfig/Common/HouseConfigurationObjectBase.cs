/*
 * Base for configuration objects read from XML. Load keeps a reference to the element it was
 * given, and subclasses override Load, read their own attributes with the static helpers, and call
 * base.Load so the element is stored. SerializeToString writes that stored element back out as
 * indented XML without a declaration, so Load must have run before it is called.
 */
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Domovea.Business.HouseConfig.Common
{
    public abstract class HouseConfigurationObjectBase : NotificationObject
    {
        private XElement m_XNode;
        public abstract XName NodeName { get; }

        public virtual void Load(XElement node)
        {
            m_XNode = node;
        }

        /// <summary>
        /// Three outcomes: a null container gives an empty string, a missing element or one with
        /// empty text gives null, and otherwise the element's text, which includes the text of
        /// nested descendants.
        /// </summary>
        protected static string GetElementValue(XContainer node, string nodeName)
        {
            if (node == null)
                return string.Empty;

            XElement element = node.Element(nodeName);
            if (element == null)
                return null;

            return !string.IsNullOrEmpty(element.Value) ? element.Value : null;
        }

        /// <summary>
        /// Same rule for attributes: a null element gives an empty string, and a missing or empty
        /// attribute gives null.
        /// </summary>
        protected static string GetElementAttribute(XElement node, string attributeName)
        {
            if (node == null)
                return string.Empty;

            XAttribute attribute = node.Attribute(attributeName);
            if (attribute == null)
                return null;

            return !string.IsNullOrEmpty(attribute.Value) ? attribute.Value : null;
        }

        public string SerializeToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings
                                                      {
                                                          Indent = true,
                                                          OmitXmlDeclaration = true
                                                      };

            using (XmlWriter xmlWriter = XmlWriter.Create(stringBuilder, xmlWriterSettings))
            {
                // The property setters here and in the shown subclasses never write into the
                // stored element, so the output is the XML as it was loaded.
                m_XNode.WriteTo(xmlWriter);
            }

            return stringBuilder.ToString();
        }
    }
}
