/*
 * Exposes electric meter devices through the socket host under the energy, metadata, power and
 * tariff aggregate contracts, with device lookup inherited from the base host. Two static
 * converters map device-side history and tariff records to their contract types field by field.
 */
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using System;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Converts Domovea electrical meters to uPnp.
    /// </summary>
    [DeviceBasicType(typeof(IElectricMeter))]
    public class ElectricMetersHost : ASocketVirtualDeviceHost, IAggregateElectricalEnergyIndicationServiceContract, IAggregateMetadataServiceContract, IAggregateElectricalPowerIndicationServiceContract, IAggregateElectricalTariffIndicationServiceContract
    {
        /// <summary>
        /// Copies Cost, Date and Energy into a new EnergyHistoryDataContract; as a Converter
        /// delegate it fits List.ConvertAll, and being static it is shared by every host instance.
        /// </summary>
        private static readonly Converter<EnergyHistoryData, EnergyHistoryDataContract> EnergyHistoryDomoveaToUPnpConverter = eHDC => new EnergyHistoryDataContract
        {
            Cost = eHDC.Cost,
            Date = eHDC.Date,
            Energy = eHDC.Energy
        };

        /// <summary>
        /// Copies the four tariff fields one to one, so each contract mirrors its source tariff.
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
        public ElectricMetersHost()
        {
        }
    }
}
