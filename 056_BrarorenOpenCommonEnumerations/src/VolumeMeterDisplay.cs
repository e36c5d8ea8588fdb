/*
 * Eight choices 0 to 7 with no aliases; Both (3) differs from CountAndFlowValue (2).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum VolumeMeterDisplay
    {
        OnlyCountValue,
        OnlyFlowValue,
        CountAndFlowValue,
        Both,
        Consumption,
        Digital,
        Flow,
        None
    }
}
