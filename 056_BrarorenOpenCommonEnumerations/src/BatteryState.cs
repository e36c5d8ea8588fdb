/*
 * None is -1 and InUse is 3; the members after InUse take 4 to 9.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum BatteryState
    {
        None = -1,
        NotInUse = 0,
        Loading = 1,
        Loaded = 2,
        InUse = 3,
        Disconected,
        DriveBattery,
        Driving,
        NotConnected,
        NotDefined,
        Unknown
    }
}
