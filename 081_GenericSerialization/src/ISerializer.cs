using System;

namespace Braroren.Framework. Serialization.GenericSerialization
{
    /// <summary>
    ///  Serializer mode
    /// </summary>
    public enum SerializationMode
    {
        /// <summary>
        /// Xml serializer
        /// </summary>
        XML = 0,
        /// <summary>
        /// Json serializer
        /// </summary>
        JSON,
        /// <summary>
        /// String (Invariant value) serializer
        /// </summary>
        String,

        /// <summary>
        /// XML Without the header
        /// </summary>
        XMLWithoutHeader
    }

    /// <summary>
    /// Generic contract for object serializer and deserializer
    /// </summary>
    /// <remarks>
    /// This serializer will encompass any serializer to implement this interface. 
    /// </remarks>
    public interface ISerializer
    {
        /// <summary>
        /// Serializes a object to a compatible format
        /// </summary>
        /// <param name="obj">Input object which needs to be serialized</param>
        /// <returns>
        /// Returns the object serialized into string
        /// </returns>              
        string Serialize(object obj);


        /// <summary>
        /// Deserializes a object from a serialized string to Specified type
        /// </summary>
        /// <param name="content">Serialized string for Conversion in to .NET Object</param>
        /// <returns>
        /// Output as specified type
        /// </returns>             
        T Deserialize<T>(string content);
    }
}
