/*
 * Collapses the many spellings callers use for a change onto three shared values, so any two names
 * for the same change compare equal.
 */
namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Add is 0, Remove is 1 and Update is 2. The members after Update are other names the callers
    /// use for these three actions.
    /// </summary>
    public enum ChangeActionEvent
    {
        Add,
        Remove,
        Update,
        /// <summary>
        /// Because 2 has many names here, its ToString text can be any of them; compare values, not
        /// printed names.
        /// </summary>
        Change = Update,
        Delete = Remove,
        OnEdit = Update,
        OnDelete = Remove,
        OnAdd = Add,
        Removed = Remove,
        Create = Add,
        Changed = Update,
        Added = Add,
        REMOVE = Remove,
        CHANGE = Update,
        ADD = Add,
        AddLightingDevice = Add,
        RemoveLightingDevice = Remove,
        ModifyLightingDevice = Update,
        Created = Add,
        ENews = Add,
        ElementAdded = Add,
        Insert = Add,
        EVENT_ADD = Add,
        EVENT_REMOVE = Remove,
        EVENT_UPDATE = Update,
        Modif = Update,
        Modified = Update,
        Deleted = Remove,
        EMoved = Update,
        EDeleted = Remove,
        ElementRemoved = Remove,
        ElementUpdated = Update,
        UPDATED = Update,
        caeModification = Update,
        RemoveEvent = Remove,
        /// <summary>
        /// NONE (3) is the only member with a value of its own among the aliases.
        /// </summary>
        NONE = 3,
        ADDED = Add,
        REMOVED = Remove,
        DataAdded = Add,
        DataDeleted = Remove,
        ElementDeleted = Remove,
        eDELETE = Remove
    }
}
