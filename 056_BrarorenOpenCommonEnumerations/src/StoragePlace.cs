namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// None is 0.
    /// </summary>
    public enum StoragePlace
    {
        None,
        Server,
        Portal,
        Local,
        Memory,
        Device,
        File,
        Metadata,
        MemoryCard,
        OS,
        PORTAL = Portal,
        SERVER = Server,
        // Other names the callers use for the values above.
        ExternalServer = Portal
    }
}
