using System.Collections.Generic;
using System.Linq;
using Braroren.Framework.Serialization.GenericSerialization;

namespace Braroren.Open.Common.Http.Serializers
{
    /// <summary>
    /// Holds one serializer per mode; InitializeSerializers must run once before any lookup.
    /// </summary>
    internal static class SerializerAccessor
    {
        /// <summary>
        /// Calling InitializeSerializers twice adds duplicates; First still returns the earliest
        /// one.
        /// </summary>
        private static List<ISerializer> SERIALIZERS = new List<ISerializer>();

        /// <summary>
        /// Initialize the serializers to use in http
        /// </summary>
        public static void InitializeSerializers()
        {
            //Initialize the xml serializer
            SERIALIZERS.Add(new XmlSerializer
            {
                SerializationMode = SerializationMode.XML
            });

            //Initialize the json serializer
            SERIALIZERS.Add(new JSonSerializer
            {
                SerializationMode = SerializationMode.JSON
            });
        }

        /// <summary>
        /// Gets a serializer to use in http by a type of serialization wanted. The serializer is also link 
        /// with a specefic type which is T
        /// </summary>
        /// <typeparam name="T">the type of object to serialize</typeparam>
        /// <param name="serializationMode">the type of serialization</param>
        /// <returns>a ISerializer instance</returns>
        public static ISerializer GetSerializer<T>(SerializationMode serializationMode)
        {
            // T plays no part in the lookup. First throws InvalidOperationException if no
            // serializer matches, including before initialization.
            return SERIALIZERS.First(t => t.SerializationMode == serializationMode);
        }
    }
}
