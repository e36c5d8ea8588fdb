using System;

namespace Braroren.Framework. Serialization.GenericSerialization
{
    /// <summary>
    /// Factory class which generate a instance of a specified serialization mode
    /// Mainly to abstract clients on creation of instances. 
    /// </summary>
    public static class SerializerFactory
    {
        /// <summary>
        /// Method to generate a object with mentioned serialization mode
        /// </summary>
        /// <param name="serializerType">Serialization mode (JSON/XML/..) for generating instance</param>
        /// <returns>
        /// An instance which specifies the serializationMode
        /// </returns> 
        public static ISerializer GetSerializer(SerializationMode serializerType)
        {
            // An undefined SerializationMode value matches no case and returns null.
            ISerializer serializerInst = null;
            switch (serializerType)
            {
                case SerializationMode.JSON:
                    // A new instance per call; none of the serializers keep state between calls.
                    serializerInst = new JSonSerializerUtil();
                    break;
                case SerializationMode.XML:
                    serializerInst = new XmlSerializerUtil();
                    break;
                case SerializationMode.XMLWithoutHeader:
                    serializerInst = new XmlWithoutHeaderSerializerUtil();
                    break;
                case SerializationMode.String:
                    serializerInst = new InvariantCultureStringSerializer();
                    break;
            }

            return serializerInst;
        }
    }
}
