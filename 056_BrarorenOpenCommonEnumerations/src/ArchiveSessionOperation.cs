/*
 * Commit is 0 and Abort is 1; ABORT is another name for Abort.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ArchiveSessionOperation
    {
        Commit,
        Abort,
        ABORT = Abort
    }
}
