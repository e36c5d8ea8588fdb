/*
 * Writes any object as XML text that has no leading XML declaration and no default namespace
 * attributes, and reads such text back into a requested type. Each call builds its own
 * XmlSerializer, from the object's runtime type or from T, so no state is shared between calls.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Braroren.Framework.Serialization.GenericSerialization
{
    public class XmlWithoutHeaderSerializerUtil : ISerializer
    {
        public string Serialize(object obj)
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(obj.GetType());

            var settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            var textWriter = new StringWriter();

            using (var xmlWriter = XmlWriter.Create(textWriter, settings))
            {
                var serializerNamespaces = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops the serializer from adding
                // the xmlns:xsi and xmlns:xsd attributes to the root element.
                serializerNamespaces.Add(string.Empty, string.Empty);

                serializer.Serialize(xmlWriter, obj, serializerNamespaces);
            }
            // The text is read only after the using block has disposed the XmlWriter, which
            // flushes its buffered output into textWriter.
            return textWriter.ToString();
        }

        public T Deserialize<T>(string xml)
        {
            var serializer = new XmlSerializer(typeof(T));

            using (var reader = new StringReader(xml))
            {
                return (T) serializer.Deserialize(reader);
            }
        }
    }
}
