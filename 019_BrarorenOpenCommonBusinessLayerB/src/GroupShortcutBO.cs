namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A shortcut placed in a group (the owner) that leads to another group; carried by the
    /// GroupShortcutChanged event of the data layer.
    /// </summary>
    public class GroupShortcutBO
    {
        public GroupShortcutBO(int id, int ownerGroupId, int shortcutGroupId)
        {
            Id = id;
            OwnerGroupId = ownerGroupId;
            ShortcutGroupId = shortcutGroupId;
        }

        /// <summary>
        /// Id of the shortcut itself.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id of the group holding the shortcut.
        /// </summary>
        public int OwnerGroupId { get; set; }

        /// <summary>
        /// Id of the group the shortcut leads to.
        /// </summary>
        public int ShortcutGroupId { get; set; }
    }
}
