using System;

namespace Braroren.Open.Client.SystemManagement.Common.Interop
{
    /// <summary>
    /// Field order and sizes must stay fixed because it is laid out inside InputUnion.
    /// </summary>
    internal struct MouseInput
    {
        internal int X;
        internal int Y;
        internal uint MouseData;
        internal uint Flags;
        internal uint Time;
        internal UIntPtr ExtraInfo;
    };
}
