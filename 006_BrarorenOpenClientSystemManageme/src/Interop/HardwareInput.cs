namespace Braroren.Open.Client.SystemManagement.Common.Interop
{
    /// <summary>
    /// Its fields mirror the hardware member of the input union and share offset 0 in InputUnion.
    /// </summary>
    internal struct HardwareInput
    {
        internal uint Msg;
        internal ushort ParamL;
        internal ushort ParamH;
    };
}
