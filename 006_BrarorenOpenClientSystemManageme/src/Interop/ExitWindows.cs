/*
 * Bit flags for shutdown and reboot, stored as unsigned 32-bit values.
 */
using System;

namespace Braroren.Open.Client.SystemManagement.Common.Interop
{
    [Flags]
    internal enum ExitWindows : uint
    {
        ShutDown = 0x00000001,
        Reboot = 0x00000002,
    }
}
