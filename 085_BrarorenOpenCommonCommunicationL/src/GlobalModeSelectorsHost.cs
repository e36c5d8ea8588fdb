using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Contract.VirtualDevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost
{
    /// <summary>
    /// Socket based global mode selector.
    /// </summary>
    [DeviceBasicType(typeof(IGlobalModeSelector))]
    public class GlobalModeSelectorsHost : ASocketVirtualDeviceHost, IAggregateSwitchPowerServiceContract, IAggregateGlobalModeSelectorsServiceContract
    {
        /// <summary>
        /// Gets all the zones of the aggregate global mode selector.
        /// </summary>
        /// <param name="deviceUrnList">The aggregate global mode selector device URN to get the zones from.</param>
        /// <returns>An dictionary of the zone state for each device URN.</returns>
        public Dictionary<String, GlobalModeSelectorDataContract> GetZones(List<String> deviceUrnList)
        {
            // The registry stays locked for the whole batch, so each answer reflects one
            // consistent set of registered devices.
            lock (m_deviceList)
            {
                Dictionary<string, GlobalModeSelectorDataContract> ret = new Dictionary<string, GlobalModeSelectorDataContract>();
                deviceUrnList.ForEach(delegate(string urn)
                {
                    // An unknown urn throws KeyNotFoundException and drops the whole answer; a
                    // device that is not an AGlobalModeSelector gives null and fails on the next
                    // line.
                    AGlobalModeSelector globalModeSelector = m_deviceList[urn] as AGlobalModeSelector;
                    // Duplicate urns in the request make Add throw, so the caller must send each
                    // urn once.
                    ret.Add(urn, new GlobalModeSelectorDataContract { ZoneStatus = globalModeSelector.GetZones().ToDictionary(zone => zone.Key, zone => new ZoneStatusContract { Temperature = zone.Value.Temperature, HvacMode = zone.Value.HvacMode, CurrentState = zone.Value.CurrentState, IsActive = zone.Value.IsActve }), TemperatureUnit = globalModeSelector.GetTemperatureUnit() });
                });
                return ret;
            }
        }

        /// <summary>
        /// Gets all the zone states of the global mode selector coded in a single string, where the states are separated with commas;
        /// each state is a string integer for the position taken.
        /// </summary>
        /// <param name="deviceUrnList">The device URN to get the state from.</param>
        /// <returns>An list of the zone state for each device URN.</returns>
        public Dictionary<String, SelectorStateDataContract> GetSelectorStates(List<String> deviceUrnList)
        {
            lock (m_deviceList)
            {
                Dictionary<string, SelectorStateDataContract> ret = new Dictionary<string, SelectorStateDataContract>();
                deviceUrnList.ForEach(delegate(string urn)
                {
                    // Each selector hands back its system state as one value.
                    AGlobalModeSelector globalModeSelector = m_deviceList[urn] as AGlobalModeSelector;
                    // The result has one entry per requested urn, in request order of insertion,
                    // with no entry for skipped devices since none are skipped.
                    ret.Add(urn, new SelectorStateDataContract { SystemState = globalModeSelector.GetSelectorState() });
                });
                return ret;
            }
        }

        /// <summary>
        /// Gets the power cut state the device for each URN contained in the specified list.
        /// </summary>
        /// <param name="deviceUrnList">The devices URN list.</param>
        /// <returns>A dictionary containing the boolean result for each device URN.</returns>
        public Dictionary<String, BooleanDataContract> GetPowerCutStates(List<String> deviceUrnList)
        {
            lock (m_deviceList)
            {
                Dictionary<string, BooleanDataContract> ret = new Dictionary<string, BooleanDataContract>();
                deviceUrnList.ForEach(delegate(string urn)
                {
                    // Lookup follows the same rules as the other queries: registered urn,
                    // AGlobalModeSelector type, no duplicates.
                    AGlobalModeSelector globalModeSelector = m_deviceList[urn] as AGlobalModeSelector;
                    // The power cut state is passed through as the device's BooleanDataContract.
                    ret.Add(urn, new BooleanDataContract { boolean = globalModeSelector.GetPowerCutState() });
                });
                return ret;
            }
        }
    }
}
