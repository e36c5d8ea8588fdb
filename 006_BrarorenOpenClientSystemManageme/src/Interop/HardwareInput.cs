namespace Braroren.Open.Client.SystemManagement.Common.Interop
{
    /// <summary>
    /// Its fields mirror the hardware member of the input union and share offset 4 in Input.
    /// </summary>
    internal struct HardwareInput
    {
        internal uint Msg;
        internal ushort ParamL;
        internal ushort ParamH;
    };
}
