/*
 * MostUsed is 0 and LastUsed is 1.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum StatisticType
    {
        MostUsed,
        LastUsed
    }
}
