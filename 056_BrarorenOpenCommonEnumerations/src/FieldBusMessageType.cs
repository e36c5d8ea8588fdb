/*
 * Six message kinds numbered 0 to 5, ReadResponse first.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum FieldBusMessageType
    {
        ReadResponse,
        FieldBusEvent,
        Command,
        Status,
        Period,
        CACHED
    }
}
