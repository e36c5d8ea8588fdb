/*
 * Get is 0 and Set is the single bit 1.
 */
namespace Braroren.Open.Common.Enumerations
{
    using System;

    [Flags]
    public enum DevicePropertyAccess
    {
        Get = 0,
        Set = 1
    }
}
