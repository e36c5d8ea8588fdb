/*
 * Turns objects into strings and back, given the target type.
 */
using System;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Serializer
{
    public interface ISerializer
    {
        Object Deserialize(String content, Type type);
        String Serialize(Object obj);
    }
}
