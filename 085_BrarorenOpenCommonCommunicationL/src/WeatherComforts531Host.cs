/*
 * Marks, through DeviceBasicType, a socket host for IWeatherComfort531 devices that declares no
 * members of its own and advertises the weather-comfort, wind-alarm and frost-alarm aggregate
 * contracts on top of ASocketVirtualDeviceHost.
 */
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    [DeviceBasicType(typeof(IWeatherComfort531))]
    public class WeatherComforts531Host : ASocketVirtualDeviceHost, 
        IAggregateWeatherComfort531ServiceContract, 
        IAggregateWindAlarmIndicationServiceContract,
        IAggregateFrostAlarmIndicationServiceContract
    {        
    }
}
