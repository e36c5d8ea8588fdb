namespace Braroren.Open.Server.Engine.EngineInterface
{
    /// <summary>
    /// What every engine offers to the Core that creates, starts and stops it.
    /// </summary>
    public interface IEngine
    {
        /// <summary>
        /// Whether the engine is able to start.
        /// </summary>
        bool Check();

        void Start();

        void Stop();

        void Restart();

        string Description { get; }

        bool IsRunning { get; }
    }
}
