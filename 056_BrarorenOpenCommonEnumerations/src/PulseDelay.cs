/*
 * Values are explicit numbers from 500 to 30000; None is left implicit and so becomes 30001.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum PulseDelay
    {
        HalfASecond = 500,
        OneSecond = 1000,
        TwoSeconds = 2000,
        ThreeSeconds = 3000,
        FourSeconds = 4000,
        FiveSeconds = 5000,
        TenSeconds = 10000,
        FiftySeconds = 15000,
        TwentySeconds = 20000,
        ThirtySeconds = 30000,
        None
    }
}
