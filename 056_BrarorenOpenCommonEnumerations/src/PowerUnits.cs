/*
 * Two values: W is 0 and kW is 1.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum PowerUnits
    {
        W,
        kW
    }
}
