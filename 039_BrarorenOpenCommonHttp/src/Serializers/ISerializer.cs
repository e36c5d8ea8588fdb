using System.Collections.Generic;
using Braroren.Framework.Serialization.GenericSerialization;

namespace Braroren.Open.Common.Http.Serializers
{
    /// <summary>
    /// Represent a data serializer
    /// </summary>
    internal interface ISerializer
    {
        /// <summary>
        /// Mode this serializer is found under by SerializerAccessor.
        /// </summary>
        SerializationMode SerializationMode { get; set; }

        /// <summary>
        /// Deserialize data from specific mode as a list of instances associated to generic type
        /// </summary>
        List<T> Deserialize<T>(string data);

        /// <summary>
        /// Serialize generic instance as specific mode
        /// </summary>
        string Serialize<T>(T data);

        /// <summary>
        /// Serialize a list of instances associated to generic type
        /// </summary>
        string Serialize<T>(List<T> data);
    }
}
