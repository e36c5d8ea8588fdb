/*
 * There are five distinct values, 0 to 4; every other member is another name for Inactive, Active
 * or Acknowledged.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum AlertState
    {
        Inactive = 0,
        Active = 1,
        Acknowledged = 2,
        NotActive = Inactive,
        NOT_APPLICABLE = 3,
        amsUndefined = 4,
        Seen = Acknowledged,
        None = Inactive,
        Off = Inactive,
        NotAlert = Inactive,
        Untreated = Active,
        Validated = Acknowledged,
        Raise = Active
    }
}
