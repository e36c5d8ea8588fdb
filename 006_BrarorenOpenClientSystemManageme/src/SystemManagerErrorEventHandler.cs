namespace Braroren.Open.Client.SystemManagement.Common
{
    /// <summary>
    /// Error event handler
    /// </summary>
    /// <param name="e"></param>
    public delegate void SystemManagerErrorEventHandler(SystemManagerErrorEventArgs e);
}
