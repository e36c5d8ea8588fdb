namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// -1 means never published. 0 is local access only.
    /// </summary>
    public enum PublicationScope
    {
        Never = -1,
        LocalAccess = 0,
        LocalAndRemoteAccess,
        // Other names the callers use for the values above.
        ExD = LocalAndRemoteAccess,
        USER = LocalAccess,
        ALL = Never,
        ForConfiguration = Never,
        eFromServer = Never
    }
}
