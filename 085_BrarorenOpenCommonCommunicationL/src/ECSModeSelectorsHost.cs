/*
 * Answers batched ECS mode selector queries over the socket host, one result per requested URN.
 * Each method holds the lock on the inherited device map for the whole batch, so AddDevice and
 * RemoveDevice cannot change it mid-pass. It looks every URN up, casts the device to
 * AECSModeSelector and copies one value into a new contract keyed by that URN. Every URN must be
 * registered and listed once: an unknown key makes the indexer throw KeyNotFoundException, and a
 * repeated one makes Add throw ArgumentException.
 */
using System;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Represents a socket based ECS mode selector host.
    /// </summary>
    [DeviceBasicType(typeof(IECSModeSelector))]
    public class ECSModeSelectorsHost : ASocketVirtualDeviceHost, IAggregatePriorityServiceContract, IAggregateECSModeSelectorServiceContract
    {
        /// <summary>
        /// Reads PriorityStateTarget from each listed selector; for example a list of two URNs
        /// gives a two-entry dictionary of PriorityTargetDataContract values.
        /// </summary>
        public Dictionary<string, PriorityTargetDataContract> GetPriorityStateTarget(List<String> deviceUrnList)
        {
            lock (m_deviceList)
            {
                Dictionary<string, PriorityTargetDataContract> ret = new Dictionary<string, PriorityTargetDataContract>();
                deviceUrnList.ForEach(delegate(string urn)
                {
                    AECSModeSelector ecsModeSelector = m_deviceList[urn] as AECSModeSelector;
                    ret.Add(urn, new PriorityTargetDataContract { TargetState = ecsModeSelector.PriorityStateTarget });
                });
                // The result is returned from inside the lock; an empty URN list gives an empty
                // dictionary.
                return ret;
            }
        }

        /// <summary>
        /// Get the status of the device.
        /// </summary>
        /// <param name="deviceUrnList">The device urn to get the status from.</param>
        /// <returns>The device status.</returns>
        public Dictionary<string, ECSModeSelectorDataContract> GetStateStatus(List<string> deviceUrnList)
        {
            lock (m_deviceList)
            {
                Dictionary<string, ECSModeSelectorDataContract> ret = new Dictionary<string, ECSModeSelectorDataContract>();
                deviceUrnList.ForEach(delegate(string urn)
                {
                    AECSModeSelector ecsModeSelector = m_deviceList[urn] as AECSModeSelector;
                    // The state comes from the device's own GetStatus call, made while the map
                    // lock is still held.
                    ret.Add(urn, new ECSModeSelectorDataContract { State = ecsModeSelector.GetStatus() });
                });
                return ret;
            }
        }

        /// <summary>
        /// Gets the ECS status of the devices.
        /// </summary>
        /// <param name="deviceUrnList">Device(s) URN to get the status.</param>
        public Dictionary<string, ECSStateDataContract> GetECSSystemStateStatus(List<string> deviceUrnList)
        {
            lock (m_deviceList)
            {
                Dictionary<string, ECSStateDataContract> ret = new Dictionary<string, ECSStateDataContract>();
                deviceUrnList.ForEach(delegate(string urn)
                {
                    var modeSelector = m_deviceList[urn] as AECSModeSelector;
                    // SystemState is copied straight from the selector's ECSSystemState property.
                    ret.Add(urn, new ECSStateDataContract { SystemState = modeSelector.ECSSystemState });
                });
                return ret;
            }
        }
    }
}
