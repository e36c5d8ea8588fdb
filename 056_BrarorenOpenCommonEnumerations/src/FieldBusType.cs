/*
 * Three values 0 to 2; the other members reuse Knx (0) or IP (2).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum FieldBusType
    {
        Knx,
        X10,
        IP,
        KNX = Knx,
        KnxFieldBus = Knx,
        Wifi = IP,
        Camera = IP,
        IpCameraTest = IP
    }
}
