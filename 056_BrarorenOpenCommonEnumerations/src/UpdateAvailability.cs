/*
 * NoUpdate 0, UpdateAvailable 1, Unknown 2; uaNone equals NoUpdate.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum UpdateAvailability
    {
        NoUpdate = 0,
        UpdateAvailable,
        Unknown,
        uaNone = NoUpdate
    }
}
