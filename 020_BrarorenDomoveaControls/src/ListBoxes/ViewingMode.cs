/*
 * Enumerates three viewing modes for list boxes: FullFrame, List and Single.
 */
namespace Braroren.Domovea.Controls.ListBoxes
{
    public enum ViewingMode
    {
        FullFrame,

        List,

        Single,
    }
}
