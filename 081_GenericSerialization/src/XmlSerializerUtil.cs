/*
 * Writes objects as XML with XmlSerializer's default output, which includes the XML declaration
 * and the standard namespace attributes, and reads XML text back into T. Each call builds a new
 * serializer.
 */
using System.IO;
using System.Xml.Serialization;

namespace Braroren.Framework. Serialization.GenericSerialization
{
    public class XmlSerializerUtil : ISerializer
    {
        public string Serialize(object obj)
        {
            // The serializer is built from the runtime type, so a null obj throws here.
            var serializer = new XmlSerializer(obj.GetType());

            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public T Deserialize<T>(string xml)
        {
            var serializer = new XmlSerializer(typeof(T));

            using (var reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
