/*
 * Handler signature for power-on change notifications, taking the sender and details.
 */
namespace Braroren.Open.Client.SystemManagement.Common.Energy
{
    public delegate void PowerOnChangedEventHandler(object sender, PowerOnChangedEventArgs e);
}
