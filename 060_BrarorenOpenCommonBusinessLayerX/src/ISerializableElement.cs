namespace Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration
{
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Xml.Linq;

    /// <summary>
    /// Each implementation writes its own element in ToXml. FromXml ignores an element that is null
    /// or has a different name.
    /// </summary>
    public interface ISerializableElement
    {
        /// <summary>
        /// Gets the XML.
        /// </summary>
        XElement ToXml();

        /// <summary>
        /// Reads the values from the XML.
        /// </summary>
        /// <param name="element">The element.</param>
        void FromXml(XElement element);
    }
}
