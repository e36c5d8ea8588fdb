using NJPath = Newtonsoft.Json;

namespace Braroren.Framework. Serialization.GenericSerialization
{
    /// <summary>
    /// Serialize or deserialize a object using Json serializer
    /// </summary>
    public class JSonSerializerUtil : ISerializer
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public JSonSerializerUtil()
        {
        }

        /// <summary>
        /// Serializes a object to a compatible format
        /// </summary>
        /// <param name="obj">Object which needs to be serialized</param>
        /// <returns>
        /// Returns the object serialized into string, that is in accordance with JSON format
        /// </returns>         
        public string Serialize(object obj)
        {
            // Newtonsoft defaults apply: no type names are written, and dates use the library's
            // ISO format rather than the invariant string format.
            return NJPath.JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// Deserializes a object from string (json format) to type specified in the argument.
        /// </summary>
        /// <param name="content">Serialized object in string</param>
        /// <returns>
        /// Deserialized output as object (Type class is to be determined at code executing time)
        /// </returns> 
        public T Deserialize<T>(string content)
        {
            // Null or unparseable content surfaces as the library's own exception; nothing is
            // caught or logged here.
            return NJPath.JsonConvert.DeserializeObject<T>(content);
        }
    }
}
