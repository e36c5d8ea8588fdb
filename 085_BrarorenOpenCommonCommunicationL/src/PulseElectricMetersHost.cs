/*
 * Host for pulse electric meters, declared with only the energy indication contract. Its body
 * holds two static converters that copy energy history and tariff objects into their contract
 * types.
 */
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using System;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Device host 
    /// </summary>
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost.ASocketVirtualDeviceHost" />
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract.IAggregateElectricalEnergyIndicationServiceContract" />
    /// <seealso cref="IAggregateElectricalEnergyIndicationServiceContract" />
    [DeviceBasicType(typeof(IPulseElectricMeter))]
    public class PulseElectricMetersHost : ASocketVirtualDeviceHost, IAggregateElectricalEnergyIndicationServiceContract
    {

        /// <summary>
        /// Copies Cost, Date and Energy into a new EnergyHistoryDataContract; one static delegate
        /// is shared by all instances.
        /// </summary>
        private static readonly Converter<EnergyHistoryData, EnergyHistoryDataContract> EnergyHistoryConverter = delegate(EnergyHistoryData eHDC)
        {
            var resConv = new EnergyHistoryDataContract
            {
                Cost = eHDC.Cost,
                Date = eHDC.Date,
                Energy = eHDC.Energy
            };
            return resConv;
        };

        /// <summary>
        /// Copies the four tariff fields one to one into a new ElectricalDeviceTariffDataContract,
        /// with no conversion or checks.
        /// </summary>
        private static readonly Converter<ElectricalDeviceTariff, ElectricalDeviceTariffDataContract> TariffConverter = delegate(ElectricalDeviceTariff eDT)
        {
            var resConv = new ElectricalDeviceTariffDataContract
            {
                DomoveaTariffId = eDT.DomoveaTariffId,
                Energy = eDT.Energy,
                IsDomoveaTariff = eDT.IsDomoveaTariff,
                TariffId = eDT.TariffId
            };
            return resConv;
        };

    }
}
