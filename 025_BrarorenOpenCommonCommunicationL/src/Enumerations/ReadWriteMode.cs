/*
 * Three access modes; ReadWrite is its own value 2, not Read combined with Write.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum ReadWriteMode
    {
        Read,
        Write,
        ReadWrite
    }
}
