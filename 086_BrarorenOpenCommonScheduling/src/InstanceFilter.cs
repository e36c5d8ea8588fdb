/*
 * Lists the filter choices taken by the InstanceFilter query overloads.
 */
namespace Braroren.Open.Common.Scheduling
{
    public enum InstanceFilter
    {
        None,
        All,
        WithoutCancelled,
        WithoutException
    }
}
