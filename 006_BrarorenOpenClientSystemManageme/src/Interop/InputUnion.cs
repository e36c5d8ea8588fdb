using System.Runtime.InteropServices;

namespace Braroren.Open.Client.SystemManagement.Common.Interop
{
    /// <summary>
    /// Explicit layout makes Mi, Ki and Hi overlap as the union of Input.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct InputUnion
    {
        [FieldOffset(0)]
        internal MouseInput Mi;
        [FieldOffset(0)]
        internal KeyboardInput Ki;
        [FieldOffset(0)]
        internal HardwareInput Hi;
    };
}
