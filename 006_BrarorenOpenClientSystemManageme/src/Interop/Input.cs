using System;
using System.Runtime.InteropServices;

namespace Braroren.Open.Client.SystemManagement.Common.Interop
{
    /// <summary>
    /// Sequential layout puts the union after Type at the platform's alignment: offset 4 in a
    /// 32-bit process, 8 in a 64-bit one; only the member selected by Type is meaningful.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Input
    {
        internal InputType Type;
        internal InputUnion U;
    };
}
