/*
 * Three states: Automatic 0, SkippedOn 1, PriorityOff 2.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ECSState
    {
        Automatic,
        SkippedOn,
        PriorityOff
    }
}
