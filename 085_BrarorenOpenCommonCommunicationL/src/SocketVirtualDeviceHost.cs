/*
 * Declares two socket virtual device hosts. Each is tagged through DeviceBasicTypeAttribute with a
 * device interface and implements aggregate indication service contracts, seven for weather
 * stations and one for wind speed sensors. Neither adds members beyond an empty constructor, so
 * any behaviour is inherited from ASocketVirtualDeviceHost.
 */
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket virtual weather station host.
    /// </summary>
    [DeviceBasicTypeAttribute(typeof(IWeatherStation))]
    public class WeatherStationsHost : ASocketVirtualDeviceHost,
        IAggregateLuminosityIndicationServiceContract,
        IAggregateSpeedIndicationServiceContract,
        IAggregateRainIndicationServiceContract,
        IAggregateTemperatureIndicationServiceContract,
        IAggregateWeatherStationIndicationServiceContract,
        IAggregateWindAlarmIndicationServiceContract,
        IAggregateFrostAlarmIndicationServiceContract
    {
        /// <summary>
        /// Initializes a new instance of the
        /// Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost.WeatherStationsHost
        /// class.
        /// </summary>
        public WeatherStationsHost()
        { }
    }

    /// <summary>
    /// Socket virtual wind speed sensor host; its single speed contract is one of the weather
    /// station host's seven.
    /// </summary>
    [DeviceBasicTypeAttribute(typeof(IWindSpeedSensor))]
    public class WindSpeedSensorsHost : ASocketVirtualDeviceHost, IAggregateSpeedIndicationServiceContract
    {
        /// <summary>
        /// Empty parameterless constructor; only the base class constructor does any setup.
        /// </summary>
        public WindSpeedSensorsHost() { }
    }
}
