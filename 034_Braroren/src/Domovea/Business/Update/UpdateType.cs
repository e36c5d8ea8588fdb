namespace Braroren.Domovea.Business.Update
{
    /// <summary>
    /// Type of update
    /// </summary>
    public enum UpdateType
    {
        /// <summary>
        /// It concern a client, only available in OpenServer mode
        /// </summary>
        Local = 0,

        /// <summary>
        /// A server, only available in OpenServer mode
        /// </summary>
        FromServer,
        Server
    }
}
