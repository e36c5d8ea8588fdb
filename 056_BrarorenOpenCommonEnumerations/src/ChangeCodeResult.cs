/*
 * Results 0 to 3; OK equals Success and CodeFormerNOK equals OldCodeInvalid.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ChangeCodeResult
    {
        Success,
        OldCodeInvalid,
        NewCodeInvalid,
        ErrorInSQLExecution,
        OK = Success,
        CodeFormerNOK = OldCodeInvalid
    }
}
