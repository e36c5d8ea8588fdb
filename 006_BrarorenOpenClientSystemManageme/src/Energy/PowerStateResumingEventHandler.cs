/*
 * Handler signature for power-resume notifications; it passes only the sender.
 */
namespace Braroren.Open.Client.SystemManagement.Common.Energy
{
    public delegate void PowerStateResumingEventHandler(object sender);
}
