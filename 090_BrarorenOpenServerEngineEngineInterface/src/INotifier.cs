namespace Braroren.Open.Server.Engine.EngineInterface
{
    /// <summary>
    /// Marks the engine that sends notifications (mail and client notifications).
    /// </summary>
    public interface INotifier
    {
    }
}
