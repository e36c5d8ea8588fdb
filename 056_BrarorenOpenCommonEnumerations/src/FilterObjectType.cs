/*
 * Two values: Device is 0 and Sequence is 1.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum FilterObjectType
    {
        Device,
        Sequence
    }
}
