/*
 * Keeps an in-memory set of device groups in step with the data layer and with device changes.
 * Groups are built from GroupBO records, either in bulk through AddGroups, which then nests each
 * group under its parent in SortGroups, or one at a time through OnGroupChanged when the data
 * layer reports a new, moved or deleted group. Devices whose type is in the managed list are
 * attached to every group named in their parent-id list, and the service interface they implement
 * picks the kind of attachment. RefreshGroupStates asks the groups to recompute after a device
 * property change and returns the device's properties together with those of any groups that
 * reported new properties through DevicePropertiesChanged. AddGroups, RemoveGroups, Clean,
 * SortGroups and RefreshGroupStates lock on the group list's SyncRoot.
 */
namespace Braroren.Open.Server.Engine.DeviceEngine
{
    #region NameSpaces
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALAccessor;
    using Braroren.Open.Server.DAL.DALInterfaces;
    using log4net;
    using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
    using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
    using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
    #endregion
    internal class GroupedDeviceManager
    {
        /// <summary>
        /// Flat list of every group at every depth; parent links are held as ParentId values and
        /// resolved by searching this same list.
        /// </summary>
        private List<Group> m_DeviceGroups = new List<Group>();

        /// <summary>
        /// Properties of groups that reported a change during the current RefreshGroupStates pass;
        /// the pass clears it first and OnDevicePropertiesChanged fills it with at most one entry
        /// per Id.
        /// </summary>
        private List<IDeviceProperties> m_GroupPropertiesList = new List<IDeviceProperties>();

        /// <summary>
        /// Liste des Type de device pris en compte
        /// </summary>
        private List<BasicType> m_ManagedDeviceTypes = new List<BasicType>
        {
            BasicType.KNX_INTERRUPTE,
            BasicType.KNX_VARIATEUR,
            BasicType.RGBLight,
            BasicType.KNX_RGBW,
            BasicType.KNX_VARIATEURBLANC,
            BasicType.KNX_VOLET,
            BasicType.KNX_STORE_BANNE,
            BasicType.KNX_CALENDAIRE,
            BasicType.HeatingCoolingThermostat,
            BasicType.KNX_THERMOSTAT_CLIM,
            BasicType.KNX_THERMOSTAT_PLANCHER,
            BasicType.KNX_CONSOMMATION_GAZ,
            BasicType.KNX_CONSOMMATION_EAU,
            BasicType.KNX_CONSOMMATION_ELEC,
            BasicType.BRAROREN_R1100_SWITCH,
            BasicType.BRAROREN_R1100_DIMM,
            BasicType.BRAROREN_R1100_SHUTTER,
            BasicType.BRAROREN_R1100_THERMOSTAT,
            BasicType.BRAROREN_R1100_RECURRING,
            BasicType.BRAROREN_R1100_CLIMATE,
            BasicType.BRAROREN_R100_RGB,
            BasicType.BRAROREN_R100_RGBW,
            BasicType.BRAROREN_WATER_METER,
            BasicType.BRAROREN_GAS_METER,
            BasicType.BRAROREN_ENERGY_METER
        };

        /// <summary>
        /// Info-level logging is used by IsDeviceAllowed and SortGroups.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        public GroupedDeviceManager()
        {
            // From construction on, every group change in the data layer is routed to
            // OnGroupChanged.
            DALAccessor.Instance.DataLayer.GroupChanged += OnGroupChanged;
        }

        /// <summary>
        /// Raised once for each group built by AddGroups or AddGroup, after it is in the list and
        /// its properties listener is attached.
        /// </summary>
        internal event Action<Group> GroupCreated;

        /// <summary>
        /// Raised after the group has been cleaned and taken out of the list, but before its
        /// properties listener is detached.
        /// </summary>
        internal event Action<Group> GroupRemoved;

        public List<Group> DeviceGroups
        {
            get
            {
                // Hands out the live list itself, so callers that enumerate it do so without the
                // lock the mutating methods take.
                return m_DeviceGroups;
            }
        }

        public IBasicDevice this[string urn]
        {
            get
            {
                // Looks up groups only, by Urn, returning the Group as an IBasicDevice; a null or
                // empty urn, or no match, gives null.
                return !string.IsNullOrEmpty(urn) ? m_DeviceGroups.Find((Group grp) => grp.Urn == urn) : null;
            }
        }

        /// <summary>
        /// Added new groups on the list of groups and for each group created a new group
        /// </summary>
        /// <param name="groups"></param>
        internal void AddGroups(List<GroupBO> groups)
        {
            // A null list does nothing, and SortGroups is then not run either.
            if (groups != null)
            {
                lock (((ICollection)m_DeviceGroups).SyncRoot)
                {
                    // Groups are only added in input order here; parent links are made afterwards
                    // by SortGroups, so a parent that comes later in the input than its child
                    // still receives that child.
                    groups.ForEach(grp =>
                    {
                        Group groupToAdd = new Group(grp);
                        m_DeviceGroups.Add(groupToAdd);
                        // For each group add device properties listener
                        groupToAdd.DeviceProperties.DevicePropertiesChanged += OnDevicePropertiesChanged;
                        // Need to fire
                        FireGroupCreatedEvent(groupToAdd);
                    });
                }
                // Sort groups
                SortGroups();
            }
        }

        /// <summary>
        /// Remove exsting groups from
        /// </summary>
        /// <param name="groups"></param>
        internal void RemoveGroups(List<GroupBO> groups)
        {
            if (groups != null)
            {
                lock (((ICollection)m_DeviceGroups).SyncRoot)
                {
                    groups.ForEach(grpItem =>
                    {
                        // Matches by Id and takes the first group found; ids with no group are
                        // skipped without error.
                        Group group = m_DeviceGroups.Find((Group grp) => grp.Id == grpItem.ID);
                        if (group != null)
                        {
                            // Before removing group call cleanup it will be able to remove all children and their children etc...
                            group.Clean();
                            m_DeviceGroups.Remove(group);
                            FireGroupRemovedEvent(group);
                            group.DeviceProperties.DevicePropertiesChanged -= OnDevicePropertiesChanged;
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Update, move or remove a group
        /// </summary>
        /// <param name="sourceEvent"></param>
        /// <param name="source"></param>
        private void OnGroupChanged(ChangeActionEvent sourceEvent, GroupBO source)
        {
            ChangeActionEvent changeActionEvent = sourceEvent;
            // Any ChangeActionEvent other than new, moved or deleted is ignored; a deletion reuses
            // RemoveGroups with a one-item list so the lock, cleanup and event logic are shared.
            switch (changeActionEvent)
            {
                case ChangeActionEvent.ENews:
                    AddGroup(source);
                    break;
                case ChangeActionEvent.EMoved:
                    MoveGroup(source);
                    break;
                case ChangeActionEvent.EDeleted:
                    RemoveGroups(new List<GroupBO> { source });
                    break;
            }
        }

        #region Add, delete & split groups

        #region Groups

        /// <summary>
        /// Added new group
        /// </summary>
        /// <param name="groupBO"></param>
        private void AddGroup(GroupBO groupBO)
        {
            // Unlike AddGroups, this runs without the lock and without SortGroups, and it links
            // the new group only to a parent that is already in the list, through AddItemToGroup
            // rather than the typed add methods.
            if (groupBO != null)
            {
                Group groupToAdd = new Group(groupBO);
                m_DeviceGroups.Add(groupToAdd);
                Group group = m_DeviceGroups.Find((Group grp) => grp.Id == groupToAdd.ParentId);
                if (group != null)
                {
                    group.AddItemToGroup(groupToAdd);
                }
                // For each group add device properties listener
                groupToAdd.DeviceProperties.DevicePropertiesChanged += OnDevicePropertiesChanged;
                // Need to fire
                FireGroupCreatedEvent(groupToAdd);
            }
        }

        /// <summary>
        /// Moved group from parent gorup A to parent groups B
        /// </summary>
        /// <param name="groupBO"></param>
        private void MoveGroup(GroupBO groupBO)
        {
            if (groupBO != null)
            {
                Group movedGrp = m_DeviceGroups.Find((Group grp) => grp.Id == groupBO.ID);
                // Does nothing for an unknown group or an unchanged parent. Example: group 5 with
                // parent 2 moved to 3 is removed from group 2, added to group 3, and its ParentId
                // set to 3; if either parent is not in the list that step is skipped, but ParentId
                // is still updated.
                if (movedGrp != null && movedGrp.ParentId != groupBO.ParentID)
                {
                    // Remove from parent
                    Group parentGrp = m_DeviceGroups.Find((Group grp) => grp.Id == movedGrp.ParentId);
                    if (parentGrp != null)
                    {
                        parentGrp.RemoveItemFromGroup(movedGrp);
                    }
                    // Add to new parent
                    Group newParentGrp = m_DeviceGroups.Find((Group grp) => grp.Id == groupBO.ParentID);
                    if (newParentGrp != null)
                    {
                        newParentGrp.AddItemToGroup(movedGrp);
                    }
                    // Update parent id
                    movedGrp.ParentId = groupBO.ParentID;
                }
            }
        }

        #endregion

        #region Devices

        /// <summary>
        /// Examine device for parent group
        /// </summary>
        /// <param name="device"></param>
        internal void AddDeviceToGroups(IBasicDevice basicDevice, DeviceBO device)
        {
            // Devices whose type is not in the managed list are not added to any group.
            if (basicDevice != null && device != null && IsDeviceAllowed(basicDevice))
            {
                // A device can belong to several groups; each group whose Id appears in the
                // device's ListParentID gets it.
                List<Group> parentgroups = m_DeviceGroups.FindAll((Group grp) => device.ListParentID.Contains(grp.Id));
                // The first interface matched in this chain decides the attachment, so a device
                // implementing both IModeSetpointControlService and ISwitchPowerService is added
                // only as an HVAC device.
                if (basicDevice is IModeSetpointControlService)
                {
                    parentgroups.ForEach(grp =>
                    {
                        grp.AddHVACDevices(new List<IModeSetpointControlService> { (IModeSetpointControlService)basicDevice });
                    });
                }
                else if (basicDevice is ISwitchPowerService)
                {
                    parentgroups.ForEach(grp =>
                    {
                        grp.AddSwitchPowerDevices(new List<ISwitchPowerService> { (ISwitchPowerService)basicDevice });
                    });
                }
                else if (basicDevice is ITwoWayMotionService)
                {
                    parentgroups.ForEach(grp =>
                    {
                        grp.AddTwoWayMotionDevices(new List<ITwoWayMotionService> { (ITwoWayMotionService)basicDevice });
                    });
                }
                else if (basicDevice is IVolumeCountIndicationService)
                {
                    // Only the water meter type goes to the water list; every other volume-count
                    // device, whatever its type, is added as a gas meter.
                    if (basicDevice.DeviceProperties.Type == BasicType.BRAROREN_WATER_METER)
                    {
                        parentgroups.ForEach(grp =>
                        {
                            grp.AddWaterMeterCountDevices(new List<IVolumeCountIndicationService> { (IVolumeCountIndicationService)basicDevice });
                        });
                    }
                    else
                    {
                        parentgroups.ForEach(grp =>
                        {
                            grp.AddGasMeterCountDevices(new List<IVolumeCountIndicationService> { (IVolumeCountIndicationService)basicDevice });
                        });
                    }
                }
                else if (basicDevice is IElectricalEnergyIndicationService)
                {
                    parentgroups.ForEach(grp =>
                    {
                        grp.AddElectricalEnergyDevices(new List<IElectricalEnergyIndicationService> { (IElectricalEnergyIndicationService)basicDevice });
                    });
                }
            }
        }

        /// <summary>
        /// Remove device from groups
        /// </summary>
        /// <param name="device"></param>
        internal void RemoveDeviceFromGroups(IBasicDevice basicDevice, DeviceBO device)
        {
            if (basicDevice != null && device != null)
            {
                // Every group is asked to drop the device, whatever its parent ids; the DeviceBO
                // is only checked for null.
                m_DeviceGroups.ForEach(group =>
                {
                    group.RemoveItemFromGroup(basicDevice);
                });
            }
        }

        /// <summary>
        /// Check if device changed parent group id.
        /// Should become part of new group and removed from old one.
        /// </summary>
        /// <param name="device"></param>
        internal void UpdateDeviceInGroups(IBasicDevice basicDevice, AObjectBO device)
        {
            // Only DeviceBO instances of a managed type are handled; any other AObjectBO is
            // ignored.
            if (basicDevice != null && device != null && device is DeviceBO && IsDeviceAllowed(basicDevice))
            {
                DeviceBO deviceBo = (DeviceBO)device;
                // Parent ids are read from the record reloaded by Urn, not from the object passed
                // in.
                deviceBo = DALAccessor.Instance.DataLayer.GetDeviceByUrn(deviceBo.Urn);
                // If any parent groups match with device
                List<Group> parentGroups = m_DeviceGroups.FindAll((Group grp) => grp.IsDeviceInGroup(basicDevice));
                if (parentGroups != null)
                {
                    // Fist we need to know to which group we need to remove item
                    List<Group> shouldRemove = parentGroups.FindAll((Group grp) => !deviceBo.ListParentID.Contains(grp.Id));
                    shouldRemove.ForEach(grp =>
                    {
                        grp.RemoveItemFromGroup(basicDevice);
                    });
                    // We need to know indexes from which group we need to add our item
                    List<Group> shouldAdd = m_DeviceGroups.FindAll((Group grp) => deviceBo.ListParentID.Contains(grp.Id) && parentGroups.Find((Group grpC) => grpC.Id == grp.Id) == null);
                    shouldAdd.ForEach(grp =>
                    {
                        grp.AddItemToGroup(basicDevice);
                    });
                }
            }
        }

        /// <summary>
        /// Cleans every group and then empties the list under the lock; no GroupRemoved event is
        /// raised here.
        /// </summary>
        internal void Clean()
        {
            lock (((ICollection)m_DeviceGroups).SyncRoot)
            {
                m_DeviceGroups.ForEach(grp =>
                {
                    grp.Clean();
                });
                m_DeviceGroups.Clear();
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Linear search of the managed type list, with the same result as the Contains check in
        /// RefreshGroupStates, plus info logging of the device type and the outcome.
        /// </summary>
        private bool IsDeviceAllowed(IBasicDevice device)
        {
            bool result = false;
            if (logger.IsInfoEnabled)
            {
                logger.Info(String.Concat("GroupedDeviceManager IsDeviceAllowed ", device.GetType()));
            }
            foreach (BasicType basicType in m_ManagedDeviceTypes)
            {
                if (device.DeviceProperties.Type == basicType)
                {
                    if (logger.IsInfoEnabled)
                    {
                        logger.Info(String.Concat("GroupedDeviceManager BasicType is ", basicType));
                    }
                    result = true;
                    break;
                }
            }
            if (logger.IsInfoEnabled)
            {
                logger.Info(String.Concat("GroupedDeviceManager IsDeviceAllowed ", device.GetType(), " result ", result));
            }
            return result;
        }

        /// <summary>
        /// Add devices into parent groups and sort of all list groups by AddMethod
        /// </summary>
        private void SortGroups()
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("GroupedDeviceManager SortGroups");
            }
            lock (((ICollection)m_DeviceGroups).SyncRoot)
            {
                // Each group whose parent is in the list is handed to all six of the parent's
                // typed add methods as a one-item list, which works because Group implements each
                // of those service interfaces; groups whose parent is not found stay top-level.
                m_DeviceGroups.ForEach(grp =>
                {
                    Group parentGrp = m_DeviceGroups.Find((Group parent) => parent.Id == grp.ParentId);
                    if (parentGrp != null)
                    {
                        parentGrp.AddSwitchPowerDevices(new List<ISwitchPowerService> { grp });
                        parentGrp.AddTwoWayMotionDevices(new List<ITwoWayMotionService> { grp });
                        parentGrp.AddElectricalEnergyDevices(new List<IElectricalEnergyIndicationService> { grp });
                        parentGrp.AddWaterMeterCountDevices(new List<IVolumeCountIndicationService> { grp });
                        parentGrp.AddGasMeterCountDevices(new List<IVolumeCountIndicationService> { grp });
                        parentGrp.AddHVACDevices(new List<IModeSetpointControlService> { grp });
                    }
                });
            }
        }

        private void FireGroupCreatedEvent(Group toAdd)
        {
            // The null check avoids invoking an event with no subscribers.
            if (GroupCreated != null)
            {
                GroupCreated(toAdd);
            }
        }

        private void FireGroupRemovedEvent(Group toRemove)
        {
            if (GroupRemoved != null)
            {
                GroupRemoved(toRemove);
            }
        }

        /// <summary>
        /// The returned list always starts with the device's own properties; group properties are
        /// appended only for a managed type carrying at least one of the checked keys.
        /// </summary>
        internal List<IDeviceProperties> RefreshGroupStates(IDeviceProperties deviceProperties)
        {
            List<IDeviceProperties> devicesProperties = new List<IDeviceProperties> { deviceProperties };
            if (m_ManagedDeviceTypes.Contains(deviceProperties.Type))
            {
                // Device kinds are inferred from property keys, not interfaces, so one device can
                // trigger several refresh kinds; a shutter is recognised by either CurrentState or
                // CurrentPosition.
                bool isSwitchPower = deviceProperties.Properties.ContainsKey("PowerState");
                bool isTwoWayMotion = deviceProperties.Properties.ContainsKey("CurrentState") || deviceProperties.Properties.ContainsKey("CurrentPosition");
                bool isVolumeMeter = deviceProperties.Properties.ContainsKey("VolumeCount");
                bool isElectricMeter = deviceProperties.Properties.ContainsKey("ElectricalEnergy");
                if (isSwitchPower || isTwoWayMotion || isVolumeMeter || isElectricMeter)
                {
                    // Cleared before the pass so the result holds only groups that report a change
                    // in this pass.
                    m_GroupPropertiesList.Clear();
                    lock (((ICollection)m_DeviceGroups).SyncRoot)
                    {
                        // Every group is asked to refresh with the device Id, whether or not it
                        // holds that device.
                        m_DeviceGroups.ForEach(group =>
                        {
                            if (isSwitchPower)
                            {
                                group.RefreshPowerState(deviceProperties.Id);
                            }
                            if (isTwoWayMotion)
                            {
                                group.RefreshShutterState(deviceProperties.Id);
                            }
                            if (isVolumeMeter)
                            {
                                // A volume meter of any type other than water or gas refreshes no
                                // group volume.
                                if (deviceProperties.Type == BasicType.BRAROREN_WATER_METER)
                                {
                                    group.RefreshWaterVolume(deviceProperties.Id);
                                }
                                else if (deviceProperties.Type == BasicType.BRAROREN_GAS_METER)
                                {
                                    group.RefreshGasVolume(deviceProperties.Id);
                                }
                            }
                            if (isElectricMeter)
                            {
                                group.RefreshElectricalEnergy(deviceProperties.Id);
                            }
                        });
                    }
                    // Read straight after the loop, so only group changes reported by the time the
                    // refresh calls return are included.
                    devicesProperties.AddRange(m_GroupPropertiesList);
                }
            }
            return devicesProperties;
        }

        private void OnDevicePropertiesChanged(IDeviceProperties groupProperties)
        {
            // Keeps the latest report per group; if group 7 reports twice in one pass, only its
            // second properties remain.
            m_GroupPropertiesList.RemoveAll(grp => groupProperties.Id == grp.Id);
            m_GroupPropertiesList.Add(groupProperties);
        }
    }
}
