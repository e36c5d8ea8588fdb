/*
 * Two values: Knx is 0 and X10 is 1.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum DeviceFamilyType
    {
        Knx = 0,
        X10
    }
}
