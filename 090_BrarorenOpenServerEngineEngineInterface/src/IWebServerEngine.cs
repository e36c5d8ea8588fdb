namespace Braroren.Open.Server.Engine.EngineInterface
{
    /// <summary>
    /// The web server engine (REST API and web pages).
    /// </summary>
    public interface IWebServerEngine
    {
        /// <summary>
        /// The URL the web server answers on, ending with a slash.
        /// </summary>
        string BaseUrl { get; }

        int Port { get; }

        /// <summary>
        /// Frees what the web server built from the configuration.
        /// </summary>
        void Clean();
    }
}
