/*
 * Range05 is 0, and RangeN is N for N from 1 to 10.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ShiftingRange
    {
        Range05,
        Range1,
        Range2,
        Range3,
        Range4,
        Range5,
        Range6,
        Range7,
        Range8,
        Range9,
        Range10
    }
}
