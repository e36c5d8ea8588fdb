/*
 * Three state indication levels: None 0, Normal 1, Avanced 2.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum StateIndication
    {
        None, Normal, Avanced
    }
}
