namespace Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects
{
    /// <summary>
    /// State of a program exception: Idle (the default) holds the programs it targets for its days.
    /// </summary>
    public enum ExceptionState
    {
        Idle
    }
}
