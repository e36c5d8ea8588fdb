/*
 * Last24Hours is 0 and FromMidnight 1; Daily is another name for FromMidnight.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum HistoryMode
    {
        Last24Hours,
        FromMidnight,
        Daily = FromMidnight
    }
}
