/*
 * Five priorities ascending from VeryLow (0) to VeryHigh (4).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ItemPriority
    {
        VeryLow,
        Low,
        Normal,
        High,
        VeryHigh
    }
}
