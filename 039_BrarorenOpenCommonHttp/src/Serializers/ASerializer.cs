namespace Braroren.Open.Common.Http.Serializers
{
    using System.Collections.Generic;
    using Braroren.Framework.Serialization.GenericSerialization;

    /// <summary>
    /// Base for the format-specific serializers; handles the null check shared by the fallback
    /// path.
    /// </summary>
    internal abstract class ASerializer : ISerializer
    {
        /// <summary>
        /// Gets or sets the serialization mode
        /// </summary>
        public SerializationMode SerializationMode { get; set; }

        /// <summary>
        /// Serializes an object to a string
        /// </summary>
        /// <param name="data">The object to serialize</param>
        /// <param name="serializationMode">The serialization mode</param>
        /// <returns>A serialized string</returns>
        protected string Serialize(object data, SerializationMode serializationMode)
        {
            string result = string.Empty;
            // Null data serializes to an empty string instead of being handed to the framework
            // serializer.
            if (data != null)
            {
                result = SerializerFactory.GetSerializer(serializationMode).Serialize(data);
            }
            return result;
        }
        
        public abstract List<T> Deserialize<T>(string data);

        public abstract string Serialize<T>(T data);

        public abstract string Serialize<T>(List<T> data);
    }
}
