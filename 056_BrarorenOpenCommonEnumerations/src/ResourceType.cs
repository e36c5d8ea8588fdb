/*
 * Background is 0 through None at 3; eBackground equals Background.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ResourceType
    {
        Background,
        Icon,
        All,
        None,
        eBackground = Background
    }
}
