/*
 * Two values: Normal is 0 and Reversed is 1.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum BinarySensorBehavior
    {
        Normal,
        Reversed
    }
}
