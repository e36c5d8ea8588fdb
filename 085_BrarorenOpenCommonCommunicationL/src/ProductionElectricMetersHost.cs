/*
 * Host for production electric meters, declared with energy, metadata and power indication
 * contracts. Its body holds only two static converters that copy energy history and tariff objects
 * field by field into their contract types.
 */
using System.Diagnostics.CodeAnalysis;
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
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract.IAggregateMetadataServiceContract" />
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract.IAggregateElectricalPowerIndicationServiceContract" />
    /// <seealso cref="IAggregateMetadataServiceContract" />
    /// <seealso cref="IAggregateElectricalEnergyIndicationServiceContract" />
    /// <seealso cref="IAggregateElectricalPowerIndicationServiceContract" />
    [DeviceBasicType(typeof(IProductionElectricMeter))]
    public class ProductionElectricMetersHost : ASocketVirtualDeviceHost, IAggregateElectricalEnergyIndicationServiceContract, IAggregateMetadataServiceContract, IAggregateElectricalPowerIndicationServiceContract
    {

        /// <summary>
        /// Builds a new EnergyHistoryDataContract with the same Cost, Date and Energy as the source
        /// object; static readonly, so one delegate serves all instances.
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
        /// Maps one ElectricalDeviceTariff to a new ElectricalDeviceTariffDataContract by copying
        /// DomoveaTariffId, Energy, IsDomoveaTariff and TariffId unchanged.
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
