namespace Braroren.Evtarix.Controls.Panels
{
    /// <summary>
    /// An item container the tile panel has generated for display.
    /// </summary>
    public class GeneratedItem
    {
    }
}
