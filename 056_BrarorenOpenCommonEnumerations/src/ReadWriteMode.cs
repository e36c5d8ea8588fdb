/*
 * Read is 0 and ReadWrite is 2; 1 has no member.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ReadWriteMode
    {
        Read = 0,
        ReadWrite = 2
    }
}
