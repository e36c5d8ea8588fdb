namespace Braroren.Evtarix.Controls.ListBoxes
{
    /// <summary>
    /// Tile layouts of the touch list: a paged list, or the floor view.
    /// </summary>
    public enum ViewingMode
    {
        List,

        Floor,
    }
}
