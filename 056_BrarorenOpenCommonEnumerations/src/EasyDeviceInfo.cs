/*
 * Three values: UpToDate 0, NotUpToDate 1, Obsolete 2.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum EasyDeviceInfo
    {
        UpToDate,
        NotUpToDate,
        Obsolete
    }
}
