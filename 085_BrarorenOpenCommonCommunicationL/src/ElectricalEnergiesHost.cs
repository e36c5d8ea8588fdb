/*
 * Exposes electrical energy devices through the socket host under the energy indication aggregate
 * contract, with device lookup inherited from the base host. It holds the same pair of
 * field-by-field converters as the electric meter host.
 */
using System;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// A class for converting Domovea electrical energies to socket based uPnp electrical power.
    /// </summary>
    [DeviceBasicType(typeof(IElectricalEnergy))]
    public class ElectricalEnergiesHost : ASocketVirtualDeviceHost, IAggregateElectricalEnergyIndicationServiceContract
    {
        /// <summary>
        /// Builds a new EnergyHistoryDataContract per entry, copying Cost, Date and Energy
        /// unchanged.
        /// </summary>
        private static readonly Converter<EnergyHistoryData, EnergyHistoryDataContract> EnergyHistoryDomoveaToUPnpConverter = eHDC => new EnergyHistoryDataContract
        {
            Cost = eHDC.Cost,
            Date = eHDC.Date,
            Energy = eHDC.Energy
        };

        /// <summary>
        /// Copies DomoveaTariffId, Energy, IsDomoveaTariff and TariffId as they are, so no tariff
        /// value is recomputed.
        /// </summary>
        private static readonly Converter<ElectricalDeviceTariff, ElectricalDeviceTariffDataContract> ElectricalDeviceTariffDomoveaToUPnpConverter = eDT => new ElectricalDeviceTariffDataContract
        {
            DomoveaTariffId = eDT.DomoveaTariffId,
            Energy = eDT.Energy,
            IsDomoveaTariff = eDT.IsDomoveaTariff,
            TariffId = eDT.TariffId
        };
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public ElectricalEnergiesHost()
        {
        }
    }
}
