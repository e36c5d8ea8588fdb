/*
 * Three set point modes: None 0, Normal 1, Shifting 2.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum SetPointMode
    {
        None, Normal, Shifting
    }
}
