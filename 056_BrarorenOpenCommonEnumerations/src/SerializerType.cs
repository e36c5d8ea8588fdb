/*
 * Native follows Xml (0), so it is 1, the value of JSON.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum SerializerType
    {
        XML,
        JSON,
        XmlSerializerExtended,
        Xml = XML,
        Native
    }
}
