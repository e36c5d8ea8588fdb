/*
 * Normal is 0 and Global is 1.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum SequenceCategory
    {
        Normal = 0,
        Global = 1
    }
}
