/*
 * Packed with no padding: Count is at offset 0, Luid at 4 and Attr at 12, for 16 bytes in all.
 */
using System.Runtime.InteropServices;

namespace Braroren.Open.Client.SystemManagement.Common.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TokenPrivilegeLuid
    {
        internal int Count;
        internal long Luid;
        internal int Attr;
    } ;
}
