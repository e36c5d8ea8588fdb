namespace Braroren.Open.Common.Http.Serializers
{
    using System.Collections.Generic;
    using Braroren.Framework.Serialization.GenericSerialization;

    /// <summary>
    /// XML output always goes through the generic framework serializer, with no per-type handling.
    /// </summary>
    internal class XmlSerializer : ASerializer
    {
        /// <summary>
        /// Deserializes a xml string to a list of objects
        /// </summary>
        /// <typeparam name="T">The object type</typeparam>
        /// <param name="data">The xml string</param>
        /// <returns>A collection of objects </returns>
        public override List<T> Deserialize<T>(string data)
        {
            List<T> result = null;
            if (!string.IsNullOrEmpty(data))
            {
                // The payload is always read as a list, so the XML must hold a collection even for
                // one item.
                result = SerializerFactory.GetSerializer(SerializationMode.XML).Deserialize<List<T>>(data);
            }
            return result;
        }

        /// <summary>
        /// Serializes an object to a xml string
        /// </summary>
        /// <typeparam name="T">The object type</typeparam>
        /// <param name="data">The object</param>
        /// <returns>An xml string</returns>
        public override string Serialize<T>(T data)
        {
            // Unlike the JSON serializer, a single item is not wrapped in a list, so the XML shape
            // differs from the JSON one.
            return this.Serialize(data, SerializationMode.XML);
        }

        /// <summary>
        /// Serializes a collection of objects to a xml string
        /// </summary>
        /// <typeparam name="T">The type of object</typeparam>
        /// <param name="data">The collection of objects</param>
        /// <returns>An xml string</returns>
        public override string Serialize<T>(List<T> data)
        {
            return this.Serialize(data, SerializationMode.XML);
        }
    }
}
