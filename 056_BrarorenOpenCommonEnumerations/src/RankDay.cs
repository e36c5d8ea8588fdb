/*
 * None is 0, First to Fourth are 1 to 4, and Last is 5.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum RankDay
    {
        None,
        First,
        Second,
        Third,
        Fourth,
        Last
    }
}
