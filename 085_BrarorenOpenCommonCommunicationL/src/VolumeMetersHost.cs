/*
 * Answers batched metadata reads and writes for volume-meter devices, keyed by device identifier.
 * Each method walks its input, looks the device up in the inherited m_deviceList, locks that
 * device, casts it to IMetaDataService and records either the outcome or an ErrorDataContract
 * built from the caught exception, so one failing device never aborts the batch. The setters also
 * hold a lock on m_deviceList for the whole loop. Two static converters map server-side
 * energy-history and tariff records to contract objects.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    [DeviceBasicType(typeof(IVolumeMeter))]
    public class VolumeMetersHost : ASocketVirtualDeviceHost, 
        IAggregateVolumeCountIndicationServiceContract, 
        IAggregateMetadataServiceContract,
        IAggregateVolumeFlowIndicationServiceContract, 
        IAggregateElectricalTariffIndicationServiceContract
    {

        /// <summary>
        /// Returns one MetadataContract per requested device, keyed like the input, where each
        /// input value is the metadata id passed to that device's GetMetadata. A device whose
        /// lookup, cast or read throws still gets an entry, carrying the error instead of metadata.
        /// </summary>
        public Dictionary<string, MetadataContract> GetMetadata(Dictionary<string, string> listOfmetadataIdPerDevice)
        {
            var result = new Dictionary<string, MetadataContract>();
            foreach (var device in listOfmetadataIdPerDevice)
            {
                var value = new MetadataContract();
                try
                {
                    // Locking the device object serialises this read against other calls that lock
                    // the same device, without holding up the rest of the batch.
                    lock (m_deviceList[device.Key])
                    {
                        value.Metadata = ((IMetaDataService)m_deviceList[device.Key]).GetMetadata(device.Value);
                    }
                    // An empty ErrorDataContract marks success; it is set only after the read
                    // returns, so a throw leaves the factory-built error in place instead.
                    value.Error = new ErrorDataContract();
                }
                catch (Exception e)
                {
                    value.Error = ErrorDataContract.ErrorContractFactory(e);
                }
                // Add throws ArgumentException when the key is already present; the fallback
                // overwrites that entry, so the last value for a key wins.
                try
                {
                    result.Add(device.Key, value);
                }
                catch (ArgumentException)
                {
                    result[device.Key] = value;
                }                
            }
            return result;
        }

        /// <summary>
        /// Fetches all metadata of each listed device. Because the input is a list, a URN given
        /// twice is queried twice and the second outcome replaces the first in the result.
        /// </summary>
        public Dictionary<string, MetadatasContract> GetMetadatas(List<string> deviceUrnList)
        {
            var result = new Dictionary<string, MetadatasContract>();
            foreach (var device in deviceUrnList)
            {
                var value = new MetadatasContract();
                try
                {
                    lock (m_deviceList[device])
                    {
                        value.Metadatas = ((IMetaDataService) m_deviceList[device]).GetMetadatas();
                    }
                    value.Error = new ErrorDataContract();
                }
                catch (Exception e)
                {
                    value.Error = ErrorDataContract.ErrorContractFactory(e);
                }
                try
                {
                    result.Add(device, value);
                }
                catch (ArgumentException)
                {
                    result[device] = value;
                }
            }
            return result;
        }

        public Dictionary<string, ErrorDataContract> SetMetadata(Dictionary<string, KeyValuePair<string, string>> listOfmetadataPerDevice)
        {
            // The whole batch runs under this lock, with each device lock taken inside it, always
            // list first and then device; the getters take only the device lock, so this outer
            // lock does not hold them off.
            lock (m_deviceList)
            {
                var result = new Dictionary<string, ErrorDataContract>();
                foreach (var device in listOfmetadataPerDevice)
                {
                    // Starts as an empty ErrorDataContract, meaning success, and is replaced only
                    // if the write throws.
                    var value = new ErrorDataContract();
                    try
                    {
                        lock (m_deviceList[device.Key])
                        {
                            ((IMetaDataService)m_deviceList[device.Key]).SetMetadata(device.Value.Key, device.Value.Value);
                        }
                    }
                    catch (Exception e)
                    {
                        value = ErrorDataContract.ErrorContractFactory(e);
                    }
                    try
                    {
                        result.Add(device.Key, value);
                    }
                    catch (ArgumentException)
                    {
                        result[device.Key] = value;
                    }
                }
                return result;
            }
        }


        /// <summary>
        /// Same pattern as SetMetadata, except that each device receives its whole inner dictionary
        /// in a single SetMetadatas call.
        /// </summary>
        public Dictionary<string, ErrorDataContract> SetMetadatas(Dictionary<string, Dictionary<string, string>> listOfmetadatasPerDevice)
        {
            lock (m_deviceList)
            {
                var result = new Dictionary<string, ErrorDataContract>();
                foreach (var device in listOfmetadatasPerDevice)
                {
                    var value = new ErrorDataContract();
                    try
                    {
                        lock (m_deviceList[device.Key])
                        {
                            ((IMetaDataService)m_deviceList[device.Key]).SetMetadatas(device.Value);
                        }
                    }
                    catch (Exception e)
                    {
                        value = ErrorDataContract.ErrorContractFactory(e);
                    }
                    try
                    {
                        result.Add(device.Key, value);
                    }
                    catch (ArgumentException)
                    {
                        result[device.Key] = value;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Copies Cost, Date and Energy one-to-one from a server-side energy history record into a
        /// new contract object.
        /// </summary>
        private static readonly Converter<Server.Devices.AbstractDevices.ADataContract.EnergyHistoryData, EnergyHistoryDataContract> convertEnergyHistoryDataToContract
            = eHdc => new EnergyHistoryDataContract { Cost = eHdc.Cost, Date = eHdc.Date, Energy = eHdc.Energy };
        
        /// <summary>
        /// Copies the four tariff fields one-to-one from a server-side tariff into a new contract
        /// object, with no change to their values.
        /// </summary>
        private static readonly Converter<Server.Devices.AbstractDevices.ADataContract.ElectricalDeviceTariff, ElectricalDeviceTariffDataContract> convertElectricalTariffToContract
            = eDt => new ElectricalDeviceTariffDataContract { DomoveaTariffId = eDt.DomoveaTariffId, Energy = eDt.Energy, IsDomoveaTariff = eDt.IsDomoveaTariff, TariffId = eDt.TariffId };
    }
}
