namespace Braroren.Open.Client.SystemManagement.Common.Network
{
    /// <summary>
    /// NetworkManager error event handler
    /// </summary>
    /// <param name="e"></param>
    public delegate void NetworkManagerErrorEventHandler(NetworkManagerErrorEventArgs e);
}
