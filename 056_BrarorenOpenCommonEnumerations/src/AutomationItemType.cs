/*
 * None is 0, HouseStatus 1, Sequence 2 and SERVER 3; SEQUENCE equals Sequence.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum AutomationItemType
    {
        HouseStatus = 1,
        Sequence,
        None = 0,
        SERVER = 3,
        SEQUENCE = Sequence
    }
}
