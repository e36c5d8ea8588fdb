/*
 * Three HVAC mode encodings: None 0, OneByte 1, FourBits 2.
 */
namespace Braroren.Open.Common.CommunicationLayer.Clients.Enumerations
{
    public enum EncodingHVACMode
    {
        None, OneByte, FourBits
    }
}
