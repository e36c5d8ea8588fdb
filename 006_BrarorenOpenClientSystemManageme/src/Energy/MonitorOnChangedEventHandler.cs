/*
 * Handler signature for monitor-on change notifications, taking the sender and details.
 */
namespace Braroren.Open.Client.SystemManagement.Common.Energy
{
    public delegate void MonitorOnChangedEventHandler(object sender, MonitorOnChangedEventArgs e);
}
