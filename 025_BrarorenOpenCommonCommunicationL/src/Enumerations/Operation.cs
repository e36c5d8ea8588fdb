/*
 * Seven operation kinds numbered 0 to 6; Remove and Delete are separate values.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum Operation
    {
        Add,
        Remove,
        Update,
        Play,
        Set,
        ChangeValue,
        Delete
    }
}
