/*
 * None is 0, and Front1 to Front4 take 1 to 4.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum Front
    {
        None = 0,
        Front1,
        Front2,
        Front3,
        Front4
    }
}
