/*
 * RealTime is 0 and Batch 1; Immediate is another name for RealTime.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum EventingMode
    {
        RealTime,
        Batch,
        Immediate = RealTime
    }
}
