using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket based electrical tariff host.
    /// </summary>
    [DeviceBasicType(typeof(IElectricalTariff))]
    public class ElectricalTariffsHost : ASocketVirtualDeviceHost, IAggregateElectricalTariffIndicationServiceContract, IAggregateMetadataServiceContract
    {
    }
}
