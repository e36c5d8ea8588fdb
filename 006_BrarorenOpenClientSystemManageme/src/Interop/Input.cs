using System;
using System.Runtime.InteropServices;

namespace Braroren.Open.Client.SystemManagement.Common.Interop
{
    /// <summary>
    /// Explicit layout makes Mi, Ki and Hi overlap as a union; only the member selected by Type is
    /// meaningful.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct Input
    {
        [FieldOffset(0)]
        internal InputType Type;
        /// <summary>
        /// Offset 4 follows the 4-byte Type field; this layout suits the 32-bit structure layout.
        /// </summary>
        [FieldOffset(4)]
        internal MouseInput Mi;
        [FieldOffset(4)]
        internal KeyboardInput Ki;
        [FieldOffset(4)]
        internal HardwareInput Hi;
    };
}
