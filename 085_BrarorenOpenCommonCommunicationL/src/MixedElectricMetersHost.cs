/*
 * Serves metadata reads and writes for a batch of mixed electric meters, addressed by device key
 * in the inherited m_deviceList. Each public method walks its input, looks up the device, casts it
 * to IMetaDataService and calls it while holding that device's lock. A failure for one device is
 * caught and returned as that device's ErrorDataContract, so the rest of the batch still runs and
 * the call itself does not throw for it. The two write methods also hold the m_deviceList lock for
 * the whole loop, taking it before any device lock. Two static converters map energy history and
 * tariff objects to their contract types.
 */
using System.Diagnostics.CodeAnalysis;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using System;
using System.Collections.Generic;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Device host 
    /// </summary>
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost.ASocketVirtualDeviceHost" />
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract.IAggregateElectricalEnergyIndicationServiceContract" />
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract.IAggregateMetadataServiceContract" />
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract.IAggregateElectricalPowerIndicationServiceContract" />
    /// <seealso cref="Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract.IAggregateElectricalTariffIndicationServiceContract" />
    /// <seealso cref="IAggregateMetadataServiceContract" />
    /// <seealso cref="IAggregateElectricalEnergyIndicationServiceContract" />
    /// <seealso cref="IAggregateElectricalPowerIndicationServiceContract" />
    /// <seealso cref="IAggregateElectricalTariffIndicationServiceContract" />
    [DeviceBasicType(typeof(IMixedElectricMeter))]
    public class MixedElectricMetersHost : ASocketVirtualDeviceHost, IAggregateElectricalEnergyIndicationServiceContract, IAggregateMetadataServiceContract, IAggregateElectricalPowerIndicationServiceContract, IAggregateElectricalTariffIndicationServiceContract
    {
        
        /// <summary>
        /// Gets the metadata.
        /// </summary>
        /// <param name="listOfmetadataIdPerDevice">The list ofmetadata identifier per device.</param>
        /// <returns></returns>
        public Dictionary<string, MetadataContract> GetMetadata(Dictionary<string, string> listOfmetadataIdPerDevice)
        {
            // The result is keyed like the input, with one MetadataContract per requested device
            // whether or not its read succeeded; an empty input gives an empty dictionary.
            Dictionary<string, MetadataContract> res = new Dictionary<string, MetadataContract>();
            // Each pair maps a device key to the metadata id to read from that device.
            foreach (KeyValuePair<string, string> pair in listOfmetadataIdPerDevice)
            {
                MetadataContract mc = new MetadataContract();
                try
                {
                    // The lookup runs inside the try, so any exception from the indexer or from
                    // the IMetaDataService cast below ends up in this device's Error.
                    lock (m_deviceList[pair.Key])
                    {
                        // Only this device's lock is held here, not the lock on m_deviceList
                        // itself.
                        mc.Metadata = ((IMetaDataService)m_deviceList[pair.Key]).GetMetadata(pair.Value);
                    }
                    // This is reached only if the read returned, so an empty ErrorDataContract
                    // marks success.
                    mc.Error = new ErrorDataContract();
                }
                catch (Exception ex)
                {
                    // On failure Metadata keeps whatever value it had when the exception was
                    // raised, and the factory turns the exception into the error contract.
                    mc.Error = ErrorDataContract.ErrorContractFactory(ex);
                }
                try
                {
                    // If the key is already in res, Add throws ArgumentException, and the catch
                    // overwrites the entry so the later result wins.
                    res.Add(pair.Key, mc);
                }
                catch (ArgumentException)
                {
                    res[pair.Key] = mc;
                }
            }
            return res;
        }

        /// <summary>
        /// Gets the metadatas.
        /// </summary>
        /// <param name="deviceUrnList">The device urn list.</param>
        /// <returns></returns>
        public Dictionary<string, MetadatasContract> GetMetadatas(List<string> deviceUrnList)
        {
            // Same per-device pattern as GetMetadata, but it reads every metadata entry of each
            // device instead of one id.
            Dictionary<string, MetadatasContract> res = new Dictionary<string, MetadatasContract>();
            // The input is a list, so the same key can appear twice; for example, "a","a" reads
            // device "a" twice and the second result replaces the first through the catch below.
            foreach (string devUrn in deviceUrnList)
            {
                MetadatasContract mc = new MetadatasContract();
                try
                {
                    // An unknown key or a device that isn't an IMetaDataService throws inside the
                    // try and is reported per device.
                    lock (m_deviceList[devUrn])
                    {
                        mc.Metadatas = ((IMetaDataService)m_deviceList[devUrn]).GetMetadatas();
                    }
                    // Set only after GetMetadatas returned, so a non-empty error always means the
                    // read failed.
                    mc.Error = new ErrorDataContract();
                }
                catch (Exception ex)
                {
                    mc.Error = ErrorDataContract.ErrorContractFactory(ex);
                }
                try
                {
                    res.Add(devUrn, mc);
                }
                catch (ArgumentException)
                {
                    res[devUrn] = mc;
                }
            }
            return res;
        }

        /// <summary>
        /// Sets the metadata.
        /// </summary>
        /// <param name="listOfmetadataPerDevice">The list ofmetadata per device.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        public Dictionary<string, ErrorDataContract> SetMetadata(Dictionary<string, KeyValuePair<string, string>> listOfmetadataPerDevice)
        {
            // The whole batch holds the m_deviceList lock, so two write batches on this host run
            // one after the other; each device lock is still taken inside it.
            lock (m_deviceList)
            {
                Dictionary<string, ErrorDataContract> res = new Dictionary<string, ErrorDataContract>();
                foreach (KeyValuePair<string, KeyValuePair<string, string>> pair in listOfmetadataPerDevice)
                {
                    // Starts as the empty success value and is replaced only if the write throws.
                    ErrorDataContract ec = new ErrorDataContract();
                    try
                    {
                        // The lock order is the device list first, then the single device.
                        lock (m_deviceList[pair.Key])
                        {
                            ((IMetaDataService)m_deviceList[pair.Key]).SetMetadata(pair.Value.Key, pair.Value.Value);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed write for one device does not stop the loop; later devices are
                        // still written.
                        ec = ErrorDataContract.ErrorContractFactory(ex);
                    }
                    try
                    {
                        // Same add-or-replace step as in the read methods, keeping one entry per
                        // device key.
                        res.Add(pair.Key, ec);
                    }
                    catch (ArgumentException)
                    {
                        res[pair.Key] = ec;
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Sets the metadatas.
        /// </summary>
        /// <param name="listOfmetadatasPerDevice">The list ofmetadatas per device.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        public Dictionary<string, ErrorDataContract> SetMetadatas(Dictionary<string, Dictionary<string, string>> listOfmetadatasPerDevice)
        {
            // Like SetMetadata, but each device receives a whole dictionary of metadata in one
            // SetMetadatas call, under the same two locks.
            lock (m_deviceList)
            {
                Dictionary<string, ErrorDataContract> res = new Dictionary<string, ErrorDataContract>();
                foreach (KeyValuePair<string, Dictionary<string, string>> pair in listOfmetadatasPerDevice)
                {
                    ErrorDataContract ec = new ErrorDataContract();
                    try
                    {
                        // The inner dictionary is handed to the device as is; its entries are not
                        // checked here.
                        lock (m_deviceList[pair.Key])
                        {
                            ((IMetaDataService)m_deviceList[pair.Key]).SetMetadatas(pair.Value);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the lookup, the cast or the device becomes this
                        // device's error entry.
                        ec = ErrorDataContract.ErrorContractFactory(ex);
                    }
                    try
                    {
                        res.Add(pair.Key, ec);
                    }
                    catch (ArgumentException)
                    {
                        res[pair.Key] = ec;
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Copies Cost, Date and Energy from an EnergyHistoryData into a new
        /// EnergyHistoryDataContract; a static readonly delegate, so one instance is shared by all
        /// hosts of this type.
        /// </summary>
        private static readonly Converter<EnergyHistoryData, EnergyHistoryDataContract> EnergyHistoryConverter = delegate(EnergyHistoryData eHdc)
        {
            var resConv = new EnergyHistoryDataContract
                     {
                         Cost = eHdc.Cost,
                         Date = eHdc.Date,
                         Energy = eHdc.Energy
                     };
            return resConv;
        };

        /// <summary>
        /// Builds a new ElectricalDeviceTariffDataContract from the four tariff fields
        /// (DomoveaTariffId, Energy, IsDomoveaTariff, TariffId), copied one to one without any
        /// conversion.
        /// </summary>
        private static readonly Converter<ElectricalDeviceTariff, ElectricalDeviceTariffDataContract> TariffConverter = delegate(ElectricalDeviceTariff eDt)
        {
            var resConv = new ElectricalDeviceTariffDataContract
                     {
                         DomoveaTariffId = eDt.DomoveaTariffId,
                         Energy = eDt.Energy,
                         IsDomoveaTariff = eDt.IsDomoveaTariff,
                         TariffId = eDt.TariffId
                     };
            return resConv;
        };

    }
}
