namespace Braroren.Framework.Updater.UpdaterHMI
{
    /// <summary>
    /// How a step row of the updater's list view shows the result of its step.
    /// </summary>
    internal class ListViewItemStatus
    {
        /// <summary>
        /// Key of the row's image in the list view's image list.
        /// </summary>
        public string ImageKey { get; set; }

        /// <summary>
        /// Text shown in the row's result column.
        /// </summary>
        public string ResultMessage { get; set; }
    }
}
