/*
 * All is 14, the OR of Configuration, Metadata and Runtime, without CustomList.
 */
namespace Braroren.Open.Common.Enumerations
{
    using System;

    [Flags]
    public enum DevicePropertyType
    {
        CustomList = 1,
        Configuration = 2,
        Metadata = 4,
        Runtime = 8,
        All = 14
    }
}
