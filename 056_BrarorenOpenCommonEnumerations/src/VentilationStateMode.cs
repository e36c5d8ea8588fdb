/*
 * Six modes 0 to 5, None first, with no aliases.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum VentilationStateMode
    {
        None = 0,
        OnOff,
        Value,
        Percentage,
        Kot,
        OnOffNStatus
    }
}
