/*
 * Describes a house configuration request by its element types, serializer type, publication
 * scope, and whether the reply should be compressed.
 */
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class GetHouseConfigurationRequest
    {
        public ElementTypeFlags ElementTypes { get; set; }

        public SerializerType SerializerType { get; set; }

        public PublicationScope PublicationScope { get; set; }

        public bool Compressed { get; set; }

        public GetHouseConfigurationRequest()
        {
        }

        /// <summary>
        /// Stores the four values unchanged. The parameterless constructor leaves the enums at
        /// their defaults and Compressed false.
        /// </summary>
        public GetHouseConfigurationRequest(ElementTypeFlags elementTypes, SerializerType serializerType,PublicationScope scope, bool compressed)
        {
            ElementTypes = elementTypes;
            SerializerType = serializerType;
            PublicationScope = scope;
            Compressed = compressed;
        }
    }
}
