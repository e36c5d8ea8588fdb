/*
 * Hidden, Invisible and Hide are distinct values (1 to 3); Open and visible equal Visible.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum VisibilityEnum
    {
        Visible = 0,
        Hidden,
        Invisible,
        Hide,
        AlwaysVisible,
        Open = Visible,
        visible = Visible
    }
}
