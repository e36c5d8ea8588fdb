/*
 * Versions V1 to V3 hold 1 to 3, and Unknow holds 0.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ArchiveVersion
    {
        Unknow = 0,
        V1 = 1,
        V2 = 2,
        V3 = 3
    }
}
