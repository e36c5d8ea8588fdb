namespace Braroren.Open.Server.Engine.EngineInterface
{
    /// <summary>
    /// The server core as the home server device sees it: its engines, its folder and the service
    /// level operations.
    /// </summary>
    public interface ICore
    {
        /// <summary>
        /// The engine registered under this id (its ENGINEID), or null when there is none.
        /// </summary>
        IEngine this[string engineId] { get; }

        /// <summary>
        /// The portal manager engine, or null when there is none.
        /// </summary>
        IPortalManagerEngine PortalManagerEngine { get; }

        /// <summary>
        /// The server's folder, without a trailing separator.
        /// </summary>
        string HomeAutomationServerDirectory { get; }

        void RestartService();

        void StopEngines();

        void ConnectVPNAsync(string reason);

        void DisconnectVPNAsync(string reason, bool userRequest);

        void ResetVPNConnectionAsync(string reason, bool deleteCertificate);
    }
}
