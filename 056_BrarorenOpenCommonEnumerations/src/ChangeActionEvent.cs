namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Add is 0, Remove is 1 and Update is 2.
    /// </summary>
    public enum ChangeActionEvent
    {
        Add,
        Remove,
        Update,
        Change = Update
    }
}
