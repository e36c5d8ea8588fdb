namespace Braroren.Open.Client.SystemManagement.Common
{
    /// <summary>
    /// Event handler
    /// </summary>
    /// <param name="e"></param>
    public delegate void SystemManagerEventHandler(SystemManagerEventArgs e);
}
