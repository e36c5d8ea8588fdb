using System;
using System.Net;

namespace Braroren.Framework.System
{
    /// <summary>
    /// Delegate which handles a network interface creation event
    /// </summary>
    /// <param name="ip"></param>
    /// <param name="index"></param>
    public delegate void NetworkAddedCallback(IPAddress ip, int index);
    /// <summary>
    /// Delegate which handles a network interface deletion event
    /// </summary>
    /// <param name="ip"></param>
    /// <param name="totallyDisconnected"></param>
    public delegate void NetworkRemovedCallback(IPAddress ip, bool totallyDisconnected);
}
