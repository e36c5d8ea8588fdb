/*
 * Four shutter state modes: None 0, OneByte 1, TwoBits 2, State 3.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum ShutterStateMode
    {
        None, OneByte, TwoBits,
        State
    }
}
