/*
 * States 0 to 5; Error and Unknown equal UnknownError (5).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ResetStatus
    {
        Idle,
        Succeeded,
        Pending,
        ResetFailed,
        NoModuleFound,
        UnknownError,
        Error = UnknownError,
        Unknown = UnknownError
    }
}
