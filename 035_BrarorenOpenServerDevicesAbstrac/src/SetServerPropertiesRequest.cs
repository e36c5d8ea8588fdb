/*
 * Carries one integer house status value for the server.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SetServerPropertiesRequest
    {
        public int HouseStatus { get; set; }
    }
}
