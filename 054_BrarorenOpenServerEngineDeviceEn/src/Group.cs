/*
 * Aggregates a set of member devices, nested groups among them, into one virtual device that
 * reports combined state and passes commands on. Members are sorted by service into six lists,
 * each guarded by its own SyncRoot lock. Several things lead to the Refresh methods, which
 * recompute power, shutter and per-medium energy totals: adding or removing members, a member's
 * PopulateMetadataDone, events from nested groups and the internal URN-based refresh calls. The
 * results go through property setters that update the property bag and raise events. Parent groups
 * subscribe to those events, so a change climbs the nesting. Commands skip members flagged by the
 * exclusion metadata.
 */
namespace Braroren.Open.Server.Engine.DeviceEngine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml;

    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALInterfaces;
    using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
    using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
    using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
    using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
    using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;

    using log4net;

    /// <summary>
    /// Implementation of a basic group
    /// </summary>
    internal class Group : ABasicDevice, IGroup
    {
        #region Fields
        #region Private Fields

        /// <summary>
        /// One logger is shared by every group. The setters write a debug trace through it only
        /// when a state actually changes and debug logging is enabled.
        /// </summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.KNX");
        /// <summary>
        /// Minimum time between two accepted recomputations of one medium's total, with a separate
        /// timestamp per medium. A request inside the window is dropped, not queued. With a refresh
        /// accepted at t = 0 s, a call at t = 40 s returns at once, and one at t = 60 s passes
        /// because 60 s is not less than one minute.
        /// </summary>
        private static readonly TimeSpan REFRESH_LAPS = TimeSpan.FromMinutes(1);
        /// <summary>
        /// Metadata key that takes a member out of every aggregate and every passed-on command.
        /// Only the exact text produced by true.ToString(), which is "True", counts. The string
        /// comparison is ordinal and case-sensitive, so "true" or "1" leave the member included.
        /// </summary>
        private const string EXCLUDED_FROM_GRP_ACTIONS = "GroupAggregationExclusion";


        /// <summary>
        /// Timestamps of the last accepted refresh per medium. Starting at DateTime.MinValue lets
        /// the first refresh of each medium always pass the one-minute check. They are set before
        /// the totals are computed, so a refresh whose result the setter then drops still blocks
        /// the next minute.
        /// </summary>
        private DateTime m_LastRefreshTimeElectric = DateTime.MinValue;
        private DateTime m_LastRefreshTimeWater = DateTime.MinValue;
        private DateTime m_LastRefreshTimeGas = DateTime.MinValue;

        /// <summary>
        /// Starts as Unknown, a value RefreshShutterState never produces. The first shutter refresh
        /// therefore always counts as a change and raises the status event, whether it yields Open
        /// or Closing.
        /// </summary>
        private ShutterState m_CurrentState = ShutterState.Unknown;
        /// <summary>
        /// Aggregates last accepted by the setters. Each refresh replaces the object instead of
        /// changing it. Parent groups read these objects directly through the getters when building
        /// their own totals.
        /// </summary>
        private EnergyHistoriesData m_CurrentElectricalEnergyHistoriesData = new EnergyHistoriesData();
        private EnergyHistoriesData m_CurrentGasEnergyHistoriesData = new EnergyHistoriesData();
        private EnergyHistoriesData m_CurrentWaterEnergyHistoriesData = new EnergyHistoriesData();
        /// <summary>
        /// Members are sorted by the service they are used for, and a device with several services
        /// can sit in several lists. Each list object also serves as its own lock through
        /// ICollection.SyncRoot. Adds, removes, refreshes and command loops take that lock.
        /// </summary>
        private readonly List<ISwitchPowerService> m_SwitchPowerDevices;
        private readonly List<ITwoWayMotionService> m_TwoWayMotionDevices;
        private readonly List<IElectricalEnergyIndicationService> m_ElectricalEnergyDevices;
        /// <summary>
        /// Water and gas meters share one interface. Which of these two lists a meter lands in
        /// depends on its device type when AddItemToGroup adds it, or on which batch method adds
        /// it.
        /// </summary>
        private readonly List<IVolumeCountIndicationService> m_WaterMeterDevices;
        private readonly List<IVolumeCountIndicationService> m_GasMeterDevices;
        private readonly List<IModeSetpointControlService> m_HVACDevices;

        /// <summary>
        /// Backing field for PowerState. GetStatus, GetTarget and Toggle read it directly.
        /// </summary>
        private bool m_Powerstate;

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets Group identification
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets Parent identification
        /// </summary>
        public int ParentId { get; set; }

        /// <summary>
        /// Gets or sets whether the group is a global for power
        /// </summary>
        public bool PowerState
        {
            set
            {
                // Only an actual change updates the property bag and raises the event, so a
                // refresh that reaches the same result stays silent.
                if (m_Powerstate != value)
                {
                    m_Powerstate = value;
                    
                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug(DateTime.Now + " Group PowerState Event : " + m_Powerstate);
                    
                    // The property bag is updated before the event fires, so a handler that reads
                    // the group's properties while handling it already sees the new value.
                    m_Properties.ModifyPropertyValue("PowerState", m_Powerstate);
                    // Parent groups that hold this group as a switch-power member subscribe to
                    // this event and recompute their own PowerState. One change can therefore
                    // climb several levels of nesting within this call.
                    FireSwitchPowerStatusEvent(m_Powerstate);
                }

            }
            get { return m_Powerstate; }
        }

        /// <summary>
        /// Gets or sets whether the group is a global for shutter
        /// </summary>
        public ShutterState CurrentShutterState
        {
            set
            {
                if (m_CurrentState != value)
                {
                    m_CurrentState = value;

                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug(DateTime.Now + " Group ShutterState Event : " + m_CurrentState);

                    m_Properties.ModifyPropertyValue("CurrentState", m_CurrentState);
                    // Parent groups subscribed to this event re-run RefreshShutterState. Because
                    // this group reports mode Normal, the parent's first rule sees its Closing
                    // state directly.
                    FireTwoWayMotionStatusChangeEvent(m_CurrentState);
                }

            }
            get { return m_CurrentState; }
        }

        /// <summary>
        /// Gets or sets whether the group is a global for electric energy
        /// </summary>
        public EnergyHistoriesData CurrentElectricalEnergyHistoriesData
        {
            set
            {
                // A group that never had an included electrical member stores or publishes no
                // total. Once it has published one, it goes on, so the zero total left when its
                // last included member is removed or excluded replaces the old one.
                // The comparison is by reference, and RefreshElectricalEnergy always builds a new
                // object, so every refresh that passes the throttle republishes even when the
                // numbers are the same.
                if ((ContainsElectricalEnergy || m_CurrentElectricalEnergyHistoriesData.EnergyHistory != null)
                    && m_CurrentElectricalEnergyHistoriesData != value)
                {
                    m_CurrentElectricalEnergyHistoriesData = value;

                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug(DateTime.Now + " Group ElectricalEnergyHistoriesData Event : " + m_CurrentElectricalEnergyHistoriesData);

                    // Only the first entry is published as the since-midnight figures. The refresh
                    // methods always build exactly one entry, so that entry is the whole
                    // aggregate. A null value or an empty list still reaches the event below but
                    // leaves the property bag unchanged.
                    if (m_CurrentElectricalEnergyHistoriesData != null
                        && m_CurrentElectricalEnergyHistoriesData.EnergyHistory != null
                        && m_CurrentElectricalEnergyHistoriesData.EnergyHistory.Count > 0)
                    {
                        var propertiesToModify = new Dictionary<string, object>
                        {
                            { "ElectricalConsumptionSinceMidnight", m_CurrentElectricalEnergyHistoriesData.EnergyHistory[0].Energy },
                            { "ElectricalCostSinceMidnight", m_CurrentElectricalEnergyHistoriesData.EnergyHistory[0].Cost }
                        };
                        m_Properties.ModifyPropertyValues(propertiesToModify);
                    }
                    // The event is tagged MeasureDataType.Electricity. Parent groups holding this
                    // group as an electrical member handle it in OnElectricalEnergyChange, which
                    // recomputes subject to their own one-minute throttle.
                    FireEnergyHistoriesDataChangeEvent(m_CurrentElectricalEnergyHistoriesData);
                }
            }
            get { return m_CurrentElectricalEnergyHistoriesData; }
        }

        /// <summary>
        /// Gets or sets whether the group is a global for Gas usage
        /// </summary>
        public EnergyHistoriesData CurrentGasEnergyHistoriesData
        {
            set
            {
                // The same rules apply as for electricity: publishing needs an included gas meter
                // or a total published before, and a new object from RefreshGasVolume always
                // counts as a change.
                if ((ContainsGasMeter || m_CurrentGasEnergyHistoriesData.EnergyHistory != null)
                    && m_CurrentGasEnergyHistoriesData != value)
                {
                    m_CurrentGasEnergyHistoriesData = value;

                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug(DateTime.Now + " Group CurrentGasEnergyHistoriesData Event : " + m_CurrentGasEnergyHistoriesData);

                    if (m_CurrentGasEnergyHistoriesData != null
                        && m_CurrentGasEnergyHistoriesData.EnergyHistory != null
                        && m_CurrentGasEnergyHistoriesData.EnergyHistory.Count > 0)
                    {
                        var propertiesToModify = new Dictionary<string, object>
                        {
                            { "GasCostSinceMidnight", m_CurrentGasEnergyHistoriesData.EnergyHistory[0].Cost },
                            { "GasConsumptionSinceMidnight", m_CurrentGasEnergyHistoriesData.EnergyHistory[0].Energy }
                        };
                        m_Properties.ModifyPropertyValues(propertiesToModify);
                    }
                    // Water and gas share VolumeHistoriesDataChange. The type argument lets a
                    // parent that lists this group under both media ignore the notice meant for
                    // the other one.
                    FireVolumeHistoriesDataChangeEvent(m_CurrentGasEnergyHistoriesData, MeasureDataType.Gas);
                }
            }
            get { return m_CurrentGasEnergyHistoriesData; }
        }
        /// <summary>
        /// Gets or sets whether the group is a global for Water usage
        /// </summary>
        public EnergyHistoriesData CurrentWaterEnergyHistoriesData
        {
            set
            {
                // Publishing needs an included water meter, possibly through a nested group, or a
                // total published before. Otherwise the value is dropped.
                if ((ContainsWaterMeter || m_CurrentWaterEnergyHistoriesData.EnergyHistory != null)
                    && m_CurrentWaterEnergyHistoriesData != value)
                {
                    m_CurrentWaterEnergyHistoriesData = value;

                    if (LOGGER.IsDebugEnabled)
                        LOGGER.Debug(DateTime.Now + " Group CurrentWaterEnergyHistoriesData Event : " + m_CurrentWaterEnergyHistoriesData);

                    if (m_CurrentWaterEnergyHistoriesData != null
                        && m_CurrentWaterEnergyHistoriesData.EnergyHistory != null
                        && m_CurrentWaterEnergyHistoriesData.EnergyHistory.Count > 0)
                    {
                        var propertiesToModify = new Dictionary<string, object>
                        {
                            { "WaterCostSinceMidnight", m_CurrentWaterEnergyHistoriesData.EnergyHistory[0].Cost },
                            { "WaterConsumptionSinceMidnight", m_CurrentWaterEnergyHistoriesData.EnergyHistory[0].Energy }
                        };
                        m_Properties.ModifyPropertyValues(propertiesToModify);
                    }
                    // Raised on the same event as gas totals but with type Water, which is the
                    // only type a parent's OnWaterVolumeChange acts on.
                    FireVolumeHistoriesDataChangeEvent(m_CurrentWaterEnergyHistoriesData, MeasureDataType.Water);
                }
            }
            get { return m_CurrentWaterEnergyHistoriesData; }
        }

        /// <summary>
        /// True when at least one directly held, non-group switch member is not excluded. Nested
        /// groups are skipped outright here, unlike the meter and HVAC checks, which look inside
        /// them. The list is read without taking its lock.
        /// </summary>
        public bool ContainsLights
        {
            get
            {
                var contains = false;
                m_SwitchPowerDevices.ForEach(v =>
                {
                    if (v is Group) return;
                    contains |= !IsDeviceExcludedFromGroupedAction(v);
                });
                return contains;
            }
        }

        public bool ContainsShutters
        {
            get
            {
                var contains = false;
                // Same rule as ContainsLights. Nested groups are ignored, so a group whose only
                // shutters sit in a subgroup reports false.
                m_TwoWayMotionDevices.ForEach(v =>
                {
                    if (v is Group) return;
                    contains |= !IsDeviceExcludedFromGroupedAction(v);
                });
                return contains;
            }
        }

        /// <summary>
        /// A nested group counts only if it contains an included water meter, checked recursively.
        /// The exclusion metadata of the nested group itself is not consulted. Example: one
        /// excluded meter plus one subgroup holding an included meter gives false OR true, which is
        /// true.
        /// </summary>
        public bool ContainsWaterMeter
        {
            get
            {
                var contains = false;
                m_WaterMeterDevices.ForEach(v =>
                {
                    // The |= form keeps going after a match, so every member, and every nested
                    // group's subtree, is visited on each call.
                    contains |= v is Group
                        ? (v as Group).ContainsWaterMeter
                        : !IsDeviceExcludedFromGroupedAction(v);
                });
                return contains;
            }
        }

        /// <summary>
        /// Recursive like ContainsWaterMeter. The gas setter uses it to decide whether a first gas
        /// total may be published.
        /// </summary>
        public bool ContainsGasMeter
        {
            get
            {
                var contains = false;
                m_GasMeterDevices.ForEach(v =>
                {
                    contains |= v is Group
                        ? (v as Group).ContainsGasMeter
                        : !IsDeviceExcludedFromGroupedAction(v);
                });
                return contains;
            }
        }

        /// <summary>
        /// Recursive like the meter checks. A nested group counts through its own HVAC members, not
        /// its exclusion flag.
        /// </summary>
        public bool ContainsHVAC
        {
            get
            {
                var contains = false;
                m_HVACDevices.ForEach(v =>
                {
                    contains |= v is Group
                        ? (v as Group).ContainsHVAC
                        : !IsDeviceExcludedFromGroupedAction(v);
                });
                return contains;
            }
        }

        /// <summary>
        /// The electrical setter consults this, so it runs, recursing through nested groups, on
        /// every electrical refresh that passes the throttle.
        /// </summary>
        public bool ContainsElectricalEnergy
        {
            get
            {
                var contains = false;
                m_ElectricalEnergyDevices.ForEach(v =>
                {
                    contains |= v is Group
                        ? (v as Group).ContainsElectricalEnergy
                        : !IsDeviceExcludedFromGroupedAction(v);
                });
                return contains;
            }
        }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// The base receives the group ID as a number, as invariant-culture text so the text does
        /// not depend on the thread culture, and as a name built from it. ID 12 gives "12" and
        /// "Group12". All member lists start empty, and nothing is aggregated until members are
        /// added.
        /// </summary>
        public Group(GroupBO group)
            : base(group.ID, group.ID.ToString(CultureInfo.InvariantCulture), "Group" + group.ID)
        {
            // The usage-total flags start false. Each accepted refresh of their medium rewrites
            // them.
            IsGasUsageTotal = false;
            IsElectricUsageTotal = false;
            Id = group.ID;
            ParentId = group.ParentID;
            // Initialize 
            m_SwitchPowerDevices = new List<ISwitchPowerService>();
            m_TwoWayMotionDevices = new List<ITwoWayMotionService>();
            m_WaterMeterDevices = new List<IVolumeCountIndicationService>();
            m_GasMeterDevices = new List<IVolumeCountIndicationService>();
            m_HVACDevices = new List<IModeSetpointControlService>();
            m_ElectricalEnergyDevices = new List<IElectricalEnergyIndicationService>();
        }

        #endregion

        #region Basic Device members
        /// <summary>
        /// Check if the device belongs to the group
        /// </summary>
        /// <param name="basicDevice"></param>
        /// <returns></returns>
        internal bool IsDeviceInGroup(IBasicDevice basicDevice)
        {
            // Only one list is searched, chosen by the first service the device matches in the
            // order HVAC, switch power, motion, electrical, volume. A device implementing both
            // HVAC and switch power is checked only against the HVAC list, so it gives false if it
            // sits only in the switch list. Null gives false.
            var result = false;
            if (basicDevice != null)
            {
                var hvacDevice = basicDevice as IModeSetpointControlService;
                if (hvacDevice != null)
                {
                    // HVAC Device
                    lock (((ICollection)m_HVACDevices).SyncRoot)
                    {
                        result = m_HVACDevices.Contains(hvacDevice);
                    }
                }
                else
                {
                    var switchPowerService = basicDevice as ISwitchPowerService;
                    if (switchPowerService != null)
                    {
                        // Switch Power device
                        lock (((ICollection)m_SwitchPowerDevices).SyncRoot)
                        {
                            result = m_SwitchPowerDevices.Contains(switchPowerService);
                        }
                    }
                    else
                    {
                        var twoWayMotionService = basicDevice as ITwoWayMotionService;
                        if (twoWayMotionService != null)
                        {
                            // Two way motion device
                            lock (((ICollection)m_TwoWayMotionDevices).SyncRoot)
                            {
                                result = m_TwoWayMotionDevices.Contains(twoWayMotionService);
                            }
                        }
                        else
                        {
                            var electricalEnergyIndication = basicDevice as IElectricalEnergyIndicationService;
                            if (electricalEnergyIndication != null)
                            {
                                // Electrical device
                                lock (((ICollection)m_ElectricalEnergyDevices).SyncRoot)
                                {
                                    result = m_ElectricalEnergyDevices.Contains(electricalEnergyIndication);
                                }
                            }
                            else
                            {
                                // A volume meter may be in either list, so water is searched first
                                // and gas only when water gave no match.
                                var consumptionIndicationDevice = basicDevice as IVolumeCountIndicationService;
                                if (consumptionIndicationDevice != null)
                                {
                                    // Gas meter or Water meter device
                                    lock (((ICollection)m_WaterMeterDevices).SyncRoot)
                                    {
                                        result = m_WaterMeterDevices.Contains(consumptionIndicationDevice);
                                    }
                                    if (!result)
                                    {
                                        lock (((ICollection)m_GasMeterDevices).SyncRoot)
                                        {
                                            result = m_GasMeterDevices.Contains(consumptionIndicationDevice);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Check if the device is allowed to send action to group.
        /// </summary>
        /// <param name="basicDevice"></param>
        /// <returns></returns>
        private bool IsDeviceExcludedFromGroupedAction(IBasicDevice basicDevice)
        {
            // A null device, missing metadata or a missing key all count as included. Only a
            // present key whose value equals "True" excludes.
            var result = false;
            string data;
            if (basicDevice != null
                && basicDevice.Metadatas != null
                && basicDevice.Metadatas.TryGetValue(EXCLUDED_FROM_GRP_ACTIONS, out data)
                && data == true.ToString())
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Clean up system before shutdown
        /// </summary>
        internal void Clean()
        {
            // Each list is emptied under its own lock after its handlers are removed, undoing what
            // the Add methods hooked: status handlers only on nested groups, and
            // PopulateMetadataDone on every member.
            lock (((ICollection)m_SwitchPowerDevices).SyncRoot)
            {
                m_SwitchPowerDevices.ForEach(sPd =>
                {
                    if (sPd is Group)
                    {
                        sPd.SwitchPowerStatusChange -= OnSwitchPowerStatusChange;
                    }
                    sPd.PopulateMetadataDone -= OnPopulateMetadataDone;
                });
                m_SwitchPowerDevices.Clear();
            }

            lock (((ICollection)m_TwoWayMotionDevices).SyncRoot)
            {
                m_TwoWayMotionDevices.ForEach(tWmd =>
                {
                    if (tWmd is Group)
                    {
                        tWmd.TwoWayMotionStatusChange -= OnTwoWayMotionStatusChange;
                        tWmd.TwoWayMotionPositionChange -= OnTwoWayMotionPositionChange;
                    }
                    tWmd.PopulateMetadataDone -= OnPopulateMetadataDone;
                });
                m_TwoWayMotionDevices.Clear();
            }

            lock (((ICollection)m_ElectricalEnergyDevices).SyncRoot)
            {
                m_ElectricalEnergyDevices.ForEach(eEd =>
                {
                    if (eEd is Group)
                    {
                        eEd.EnergyHistoriesDataChange -= OnElectricalEnergyChange;
                    }
                    eEd.PopulateMetadataDone -= OnPopulateMetadataDone;
                });
                m_ElectricalEnergyDevices.Clear();
            }

            lock (((ICollection)m_WaterMeterDevices).SyncRoot)
            {
                m_WaterMeterDevices.ForEach(wMd =>
                {
                    if (wMd is Group)
                    {
                        wMd.VolumeHistoriesDataChange -= OnWaterVolumeChange;
                    }
                    wMd.PopulateMetadataDone -= OnPopulateMetadataDone;
                });
                m_WaterMeterDevices.Clear();
            }

            lock (((ICollection)m_GasMeterDevices).SyncRoot)
            {
                m_GasMeterDevices.ForEach(gMd =>
                {
                    if (gMd is Group)
                    {
                        gMd.VolumeHistoriesDataChange -= OnGasVolumeChange;
                    }
                    gMd.PopulateMetadataDone -= OnPopulateMetadataDone;
                });
                m_GasMeterDevices.Clear();
            }

            // HVAC members were only ever hooked to PopulateMetadataDone, so that is all there is
            // to unhook.
            lock (((ICollection)m_HVACDevices).SyncRoot)
            {
                m_HVACDevices.ForEach(gMd =>
                {
                    gMd.PopulateMetadataDone -= OnPopulateMetadataDone;
                });
                m_HVACDevices.Clear();
            }

            // These events announce a neutral state to listeners: power off, shutters open and
            // empty histories. The backing fields and the property bag keep their last values.
            FireSwitchPowerStatusEvent(false);
            FireTwoWayMotionStatusChangeEvent(ShutterState.Open);
            FireEnergyHistoriesDataChangeEvent(new EnergyHistoriesData());
            FireVolumeHistoriesDataChangeEvent(new EnergyHistoriesData(), MeasureDataType.Water);
            FireVolumeHistoriesDataChangeEvent(new EnergyHistoriesData(), MeasureDataType.Gas);
        }

        /// <summary>
        /// Refresh all group states.
        /// </summary>
        private void RefreshGroupState()
        {
            // HVAC has no aggregate, so only five states are recomputed. The three energy
            // refreshes obey the one-minute throttle. A membership change within a minute of the
            // last accepted total therefore changes power and shutter state at once, but the
            // totals only at a later accepted refresh.
            RefreshPowerState();
            RefreshShutterState();
            RefreshElectricalEnergy();
            RefreshGasVolume();
            RefreshWaterVolume();
        }

        #endregion

        #region ISwitchPowerService members
        /// <summary>
        /// Refresh PowerState for specific SwitchPower device from datapoint.
        /// </summary>
        /// <param name="sPId"></param>
        internal void RefreshPowerState(string sPId)
        {
            // Nothing happens unless the URN belongs to a member of this list. The inner
            // RefreshPowerState takes the same lock again; a C# lock allows this on the same
            // thread.
            lock (((ICollection)m_SwitchPowerDevices).SyncRoot)
            {
                if (m_SwitchPowerDevices.Find(dev => dev.Urn == sPId) != null)
                {
                    RefreshPowerState();
                }
            }
        }
        /// <summary>
        /// Refresh the group PowerState from all physical/group devices.
        /// </summary>
        private void RefreshPowerState()
        {
            lock (((ICollection)m_SwitchPowerDevices).SyncRoot)
            {
                // Any included member that reports on makes the group on. Example: three lamps,
                // one excluded and on, two included and off, give false. A nested group
                // contributes its own cached GetStatus value.
                if (m_SwitchPowerDevices.Any(sPs => !IsDeviceExcludedFromGroupedAction(sPs) && sPs.GetStatus()))
                {
                    PowerState = true;
                    return;
                }

            }

            // Also reached for an empty list, so an empty group is off.
            PowerState = false;
        }
        #endregion
        #region ITwoWayMotionService members
        /// <summary>
        /// Refresh the shutterState for specific TwoWayMotion device from datapoint.
        /// </summary>
        /// <param name="sPId"></param>
        internal void RefreshShutterState(string sPId)
        {
            lock (((ICollection)m_TwoWayMotionDevices).SyncRoot)
            {
                if (m_TwoWayMotionDevices.Find(dev => dev.Urn == sPId) != null)
                {
                    RefreshShutterState();
                }
            }
        }

        private void RefreshShutterState()
        {
            lock (((ICollection)m_TwoWayMotionDevices).SyncRoot)
            {
                // First rule: any included member whose shutter mode is not None and whose status
                // is Closed or Closing makes the group Closing. Nested groups take part here,
                // since they report mode Normal and their own aggregate status.
                if (m_TwoWayMotionDevices.Any(tWms => !IsDeviceExcludedFromGroupedAction(tWms)
                    && tWms.GetShutterStateMode() != ShutterStateMode.None
                    && (tWms.GetStatus() == ShutterState.Closed || tWms.GetStatus() == ShutterState.Closing)))
                {
                    CurrentShutterState = ShutterState.Closing;
                    return;
                }

                // Second rule: any included member with position reporting enabled and a position
                // other than 100 or -1 also makes the group Closing. Example: one shutter at
                // position 40 gives Closing, while all at 100 fall through to Open. Nested groups
                // report position disabled, so this rule never looks at them.
                if (m_TwoWayMotionDevices.Any(tWms => !IsDeviceExcludedFromGroupedAction(tWms)
                    && tWms.GetPositionEnabled()
                    && tWms.GetPositionStatus() != 100
                    && tWms.GetPositionStatus() != -1))
                {
                    CurrentShutterState = ShutterState.Closing;
                    return;
                }
            }

            // Also reached for an empty list, so an empty group reports Open. The group only ever
            // sets Open or Closing.
            CurrentShutterState = ShutterState.Open;
        }
        #endregion
        #region IElectricalEnergyIndicationService members
        /// <summary>
        /// Refresh ElectricalEnergy for specific ElectricalEnergyIndication device from datapoint.
        /// </summary>
        /// <param name="sPId"></param>
        internal void RefreshElectricalEnergy(string sPId)
        {
            lock (((ICollection)m_ElectricalEnergyDevices).SyncRoot)
            {
                if (m_ElectricalEnergyDevices.Find(dev => dev.Urn == sPId) != null)
                {
                    RefreshElectricalEnergy();
                }
            }
        }

        private void RefreshElectricalEnergy()
        {
            // A single DateTime.Now reading serves both the check and the new timestamp.
            var now = DateTime.Now;
            var span = now - m_LastRefreshTimeElectric;
            // A rejected call leaves the previous total in place. A change reported by a nested
            // group inside the window is only picked up by this group's next accepted refresh.
            if (span < REFRESH_LAPS)
            {
                return;
            }
            m_LastRefreshTimeElectric = now;

            var energyHistoriesData = new EnergyHistoriesData
            {
                EnergyHistory = new List<EnergyHistoryData>()
            };
            
            lock (((ICollection)m_ElectricalEnergyDevices).SyncRoot)
            {
                var cost = 0.0;
                var energy = 0.0;

                var totalIsAlreadyDone = false;
                IsElectricUsageTotal = false;
                foreach (var device in m_ElectricalEnergyDevices)
                {
                    // Excluded members add nothing and cannot switch the loop into total mode.
                    if (IsDeviceExcludedFromGroupedAction(device))
                    {
                        continue;
                    }
                    // A nested group is a total when its own last refresh found a total member.
                    // Its IsUsageTotal always reads false, so the group-specific flag is read
                    // instead.
                    var isTotalDevice = device is Group ? 
                                        (device as Group).IsElectricUsageTotal : device.IsUsageTotal;
                    
                    // The first total member wipes anything summed so far and switches the loop
                    // into total mode. Example: A normal (energy 5, cost 1), B total (20, 4), C
                    // normal (3, 0.6), D total production (2, 0.4). A is wiped and C skipped,
                    // giving energy 20 − 2 = 18 and cost 4 − 0.4 = 3.6.
                    if(isTotalDevice &&
                       !totalIsAlreadyDone)
                    {
                        cost = 0;
                        energy = 0;

                        totalIsAlreadyDone = true;
                        // Marks this group as a total for its parents, which read the flag when
                        // they aggregate.
                        IsElectricUsageTotal = true;
                    }

                    // Once a total is found, normal members are skipped, while further totals are
                    // still added.
                    if(!isTotalDevice &&
                       totalIsAlreadyDone)
                    {
                        continue;
                    }

                    // A nested group supplies its already aggregated single-entry history. A
                    // device supplies its daily history, and every entry of that history is summed
                    // below.
                    var deviceHistory = device is Group ? 
                                        (device as Group).CurrentElectricalEnergyHistoriesData.EnergyHistory : 
                                        device.GetEnergyHistory(HistoryMode.Daily).EnergyHistory;
                    if (deviceHistory != null)
                    {
                        // Production members subtract, so the result is a net figure. Nested
                        // groups always report IsProduction false and are added.
                        if (device.IsProduction)
                        {
                            foreach (var historyData in deviceHistory)
                            {
                                cost -= historyData.Cost;
                                energy -= historyData.Energy;
                            }
                        }
                        else
                        {
                            foreach (var historyData in deviceHistory)
                            {
                                cost += historyData.Cost;
                                energy += historyData.Energy;
                            }
                        }
                    }
                }

                // One entry holds the sums, dated when it was built. An empty or fully excluded
                // list gives a zero entry.
                var data = new EnergyHistoryData
                {
                    Cost = cost,
                    Energy = energy,
                    Date = DateTime.Now
                };
                energyHistoriesData.EnergyHistory.Add(data);
            }

            // Assigned outside the lock. The setter decides whether anything is stored and
            // published.
            CurrentElectricalEnergyHistoriesData = energyHistoriesData;
        }
        #endregion
        #region IVolumeCountIndicationService members
        /// <summary>
        /// Refresh VolumeHistories for specific water volume indication device from datapoint.
        /// </summary>
        /// <param name="sPId"></param>
        internal void RefreshWaterVolume(string sPId)
        {
            lock (((ICollection)m_WaterMeterDevices).SyncRoot)
            {
                if (m_WaterMeterDevices.Find(dev => dev.Urn == sPId) != null)
                {
                    RefreshWaterVolume();
                }
            }
        }

        private void RefreshWaterVolume()
        {
            // Same throttle and summing rules as RefreshElectricalEnergy, applied to the water
            // list with its own timestamp and IsWaterUsageTotal flag.
            var now = DateTime.Now;
            var span = now - m_LastRefreshTimeWater;
            if (span < REFRESH_LAPS)
            {
                return;
            }
            m_LastRefreshTimeWater = now;

            var energyHistoriesData = new EnergyHistoriesData
            {
                EnergyHistory = new List<EnergyHistoryData>()
            };

            lock (((ICollection)m_WaterMeterDevices).SyncRoot)
            {
                var cost = 0.0;
                var energy = 0.0;

                var totalIsAlreadyDone = false;
                IsWaterUsageTotal = false;
                foreach (var device in m_WaterMeterDevices)
                {
                    if (IsDeviceExcludedFromGroupedAction(device))
                    {
                        continue;
                    }
                    var isTotalDevice = device is Group ?
                                        (device as Group).IsWaterUsageTotal : device.IsUsageTotal;

                    if (isTotalDevice &&
                       !totalIsAlreadyDone)
                    {
                        cost = 0;
                        energy = 0;

                        totalIsAlreadyDone = true;
                        IsWaterUsageTotal = true;
                    }

                    if (!isTotalDevice &&
                       totalIsAlreadyDone)
                    {
                        continue;
                    }

                    // Nested groups contribute their last accepted water aggregate, which only
                    // changes when their own throttled refresh passes.
                    var deviceHistory = device is Group ?
                                        (device as Group).CurrentWaterEnergyHistoriesData.EnergyHistory : 
                                        device.GetEnergyHistory(HistoryMode.Daily).EnergyHistory;
                    if (deviceHistory != null)
                    {
                        if (device.IsProduction)
                        {
                            foreach (var historyData in deviceHistory)
                            {
                                cost -= historyData.Cost;
                                energy -= historyData.Energy;
                            }
                        }
                        else
                        {
                            foreach (var historyData in deviceHistory)
                            {
                                cost += historyData.Cost;
                                energy += historyData.Energy;
                            }
                        }
                    }
                }

                var data = new EnergyHistoryData
                {
                    Cost = cost,
                    Energy = energy,
                    Date = DateTime.Now
                };
                energyHistoriesData.EnergyHistory.Add(data);
            }

            CurrentWaterEnergyHistoriesData = energyHistoriesData;
        }

        /// <summary>
        /// Refresh VolumeHistories for specific gas volume indication device from datapoint.
        /// </summary>
        /// <param name="sPId"></param>
        internal void RefreshGasVolume(string sPId)
        {
            lock (((ICollection)m_GasMeterDevices).SyncRoot)
            {
                if (m_GasMeterDevices.Find(dev => dev.Urn == sPId) != null)
                {
                    RefreshGasVolume();
                }
            }
        }

        private void RefreshGasVolume()
        {
            // Mirror of RefreshWaterVolume for the gas list, with its own timestamp and
            // IsGasUsageTotal flag.
            var now = DateTime.Now;
            var span = now - m_LastRefreshTimeGas;
            if (span < REFRESH_LAPS)
            {
                return;
            }
            m_LastRefreshTimeGas = now;

            var energyHistoriesData = new EnergyHistoriesData
            {
                EnergyHistory = new List<EnergyHistoryData>()
            };

            lock (((ICollection)m_GasMeterDevices).SyncRoot)
            {
                var cost = 0.0;
                var energy = 0.0;

                var totalIsAlreadyDone = false;
                IsGasUsageTotal = false;
                foreach (var device in m_GasMeterDevices)
                {
                    if (IsDeviceExcludedFromGroupedAction(device))
                    {
                        continue;
                    }
                    var isTotalDevice = device is Group ?
                                        (device as Group).IsGasUsageTotal : device.IsUsageTotal;

                    if (isTotalDevice &&
                       !totalIsAlreadyDone)
                    {
                        cost = 0;
                        energy = 0;

                        totalIsAlreadyDone = true;
                        IsGasUsageTotal = true;
                    }

                    if (!isTotalDevice &&
                       totalIsAlreadyDone)
                    {
                        continue;
                    }

                    var deviceHistory = device is Group ?
                                        (device as Group).CurrentGasEnergyHistoriesData.EnergyHistory : 
                                        device.GetEnergyHistory(HistoryMode.Daily).EnergyHistory;
                    if (deviceHistory != null)
                    {
                        if (device.IsProduction)
                        {
                            foreach (var historyData in deviceHistory)
                            {
                                cost -= historyData.Cost;
                                energy -= historyData.Energy;
                            }
                        }
                        else
                        {
                            foreach (var historyData in deviceHistory)
                            {
                                cost += historyData.Cost;
                                energy += historyData.Energy;
                            }
                        }
                    }
                }

                var data = new EnergyHistoryData
                {
                    Cost = cost,
                    Energy = energy,
                    Date = DateTime.Now
                };
                energyHistoriesData.EnergyHistory.Add(data);
            }

            CurrentGasEnergyHistoriesData = energyHistoriesData;
        }
        #endregion

        #region GroupMembers

        /// <summary>
        /// Remove the device from the group.
        /// </summary>
        /// <param name="deviceToRemove"></param>
        internal void RemoveItemFromGroup(IBasicDevice deviceToRemove)
        {
            // Each service is handled on its own, without the nested-group filter AddItemToGroup
            // applies, so the device leaves every list it may be in. A device with no matching
            // service causes no refresh.
            var refreshGroupState = false;
            var switchPowerService = deviceToRemove as ISwitchPowerService;
            if (switchPowerService != null)
            {
                RemoveSwitchPowerDevice(switchPowerService);
                refreshGroupState = true;
            }

            var twoWayMotionService = deviceToRemove as ITwoWayMotionService;
            if (twoWayMotionService != null)
            {
                RemoveTwoWayMotionDevice(twoWayMotionService);
                refreshGroupState = true;
            }

            var electricalEnergyIndicationService = deviceToRemove as IElectricalEnergyIndicationService;
            if (electricalEnergyIndicationService != null)
            {
                RemoveElectricalEnergyDevice(electricalEnergyIndicationService);
                refreshGroupState = true;
            }

            // The device type is not checked again, so the device is taken out of both the water
            // and the gas list.
            var volumeCountIndicationService = deviceToRemove as IVolumeCountIndicationService;
            if (volumeCountIndicationService != null)
            {
                RemoveWaterMeterDevice(volumeCountIndicationService);
                RemoveGasMeterDevice(volumeCountIndicationService);
                refreshGroupState = true;
            }

            var modeSetpointControlService = deviceToRemove as IModeSetpointControlService;
            if (modeSetpointControlService != null)
            {
                RemoveHVACDevice(modeSetpointControlService);
                refreshGroupState = true;
            }

            // One full refresh runs after all removals instead of one per list.
            if (refreshGroupState)
            {
                RefreshGroupState();
            }
        }

        /// <summary>
        /// A non-member is ignored, so a second removal does nothing. The handlers removed mirror
        /// those AddSwitchPowerDevice added.
        /// </summary>
        private void RemoveSwitchPowerDevice(ISwitchPowerService switchPowerService)
        {
            lock (((ICollection)m_SwitchPowerDevices).SyncRoot)
            {
                if (m_SwitchPowerDevices.Contains(switchPowerService))
                {
                    if (switchPowerService is Group)
                    {
                        switchPowerService.SwitchPowerStatusChange -= OnSwitchPowerStatusChange;
                    }
                    switchPowerService.PopulateMetadataDone -= OnPopulateMetadataDone;
                    m_SwitchPowerDevices.Remove(switchPowerService);
                }
            }
        }

        private void RemoveTwoWayMotionDevice(ITwoWayMotionService twoWayMotionService)
        {
            lock (((ICollection)m_TwoWayMotionDevices).SyncRoot)
            {
                if (m_TwoWayMotionDevices.Contains(twoWayMotionService))
                {
                    if (twoWayMotionService is Group)
                    {
                        twoWayMotionService.TwoWayMotionStatusChange -= OnTwoWayMotionStatusChange;
                        twoWayMotionService.TwoWayMotionPositionChange -= OnTwoWayMotionPositionChange;
                    }
                    twoWayMotionService.PopulateMetadataDone -= OnPopulateMetadataDone;
                    m_TwoWayMotionDevices.Remove(twoWayMotionService);
                }
            }
        }

        private void RemoveElectricalEnergyDevice(IElectricalEnergyIndicationService electricalEnergyIndicationService)
        {
            lock (((ICollection)m_ElectricalEnergyDevices).SyncRoot)
            {
                if (m_ElectricalEnergyDevices.Contains(electricalEnergyIndicationService))
                {
                    if (electricalEnergyIndicationService is Group)
                    {
                        electricalEnergyIndicationService.EnergyHistoriesDataChange -= OnElectricalEnergyChange;
                    }
                    electricalEnergyIndicationService.PopulateMetadataDone -= OnPopulateMetadataDone;
                    m_ElectricalEnergyDevices.Remove(electricalEnergyIndicationService);
                }
            }
        }

        private void RemoveWaterMeterDevice(IVolumeCountIndicationService volumeCountIndicationService)
        {
            lock (((ICollection)m_WaterMeterDevices).SyncRoot)
            {
                if (m_WaterMeterDevices.Contains(volumeCountIndicationService))
                {
                    if (volumeCountIndicationService is Group)
                    {
                        volumeCountIndicationService.VolumeHistoriesDataChange -= OnWaterVolumeChange;
                    }
                    volumeCountIndicationService.PopulateMetadataDone -= OnPopulateMetadataDone;
                    m_WaterMeterDevices.Remove(volumeCountIndicationService);
                }
            }
        }

        private void RemoveGasMeterDevice(IVolumeCountIndicationService volumeCountIndicationService)
        {
            lock (((ICollection)m_GasMeterDevices).SyncRoot)
            {
                if (m_GasMeterDevices.Contains(volumeCountIndicationService))
                {
                    if (volumeCountIndicationService is Group)
                    {
                        volumeCountIndicationService.VolumeHistoriesDataChange -= OnGasVolumeChange;
                    }
                    volumeCountIndicationService.PopulateMetadataDone -= OnPopulateMetadataDone;
                    m_GasMeterDevices.Remove(volumeCountIndicationService);
                }
            }
        }

        private void RemoveHVACDevice(IModeSetpointControlService modeSetpointControlService)
        {
            lock (((ICollection)m_HVACDevices).SyncRoot)
            {
                if (m_HVACDevices.Contains(modeSetpointControlService))
                {
                    modeSetpointControlService.PopulateMetadataDone -= OnPopulateMetadataDone;
                    m_HVACDevices.Remove(modeSetpointControlService);
                }
            }
        }

        /// <summary>
        /// Add a device in the group.
        /// </summary>
        /// <param name="basicDevice"></param>
        internal void AddItemToGroup(IBasicDevice basicDevice)
        {
            // Services are tried in turn, and a device matching several goes into several lists.
            // One full refresh follows if any service matched.
            var refreshGroupState = false;

            var modeSetpointControlService = basicDevice as IModeSetpointControlService;
            if (modeSetpointControlService != null)
            {
                AddHVACDevice(modeSetpointControlService);
                refreshGroupState = true;
            }

            var switchPowerService = basicDevice as ISwitchPowerService;
            if (switchPowerService != null)
            {
                // Whether a device joins the switch-power list depends on the HVAC service and on
                // being a group. A plain switch joins. A non-group device that is also an HVAC
                // service does not, so its on/off state never drives the group's power. A group
                // joins only if it also implements the HVAC service.
                if ((modeSetpointControlService != null && basicDevice is Group)
                    || (modeSetpointControlService == null && !(basicDevice is Group)))
                {
                    AddSwitchPowerDevice(switchPowerService);
                    refreshGroupState = true;
                }
            }

            var twoWayMotionService = basicDevice as ITwoWayMotionService;
            if (twoWayMotionService != null)
            {
                AddTwoWayMotionDevice(twoWayMotionService);
                refreshGroupState = true;
            }

            var electricalEnergyIndicationService = basicDevice as IElectricalEnergyIndicationService;
            if (electricalEnergyIndicationService != null)
            {
                AddElectricalEnergyDevice(electricalEnergyIndicationService);
                refreshGroupState = true;
            }

            var volumeCountIndicationService = basicDevice as IVolumeCountIndicationService;
            if (volumeCountIndicationService != null)
            {
                // Only BasicType.WaterMeter goes to the water list; every other type with this
                // service goes to the gas list.
                if (basicDevice.DeviceProperties.Type == BasicType.WaterMeter)
                {
                    AddWaterMeterCountDevice(volumeCountIndicationService);
                }
                else
                {
                    AddGasMeterCountDevice(volumeCountIndicationService);
                }
                refreshGroupState = true;
            }

            if (refreshGroupState)
            {
                RefreshGroupState();
            }
        }

        /// <summary>
        /// Exclusion is read from member metadata, so all aggregates are recomputed once a member's
        /// metadata is filled in. The bool argument is ignored.
        /// </summary>
        private void OnPopulateMetadataDone(bool obj)
        {
            RefreshGroupState();
        }

        /// <summary>
        /// The Contains guard keeps a second add from subscribing the handlers twice.
        /// </summary>
        private void AddSwitchPowerDevice(ISwitchPowerService switchPowerService)
        {
            lock (((ICollection)m_SwitchPowerDevices).SyncRoot)
            {
                if (!m_SwitchPowerDevices.Contains(switchPowerService))
                {
                    // Only nested groups are subscribed for status changes. Physical members reach
                    // the group through the URN-based Refresh methods instead.
                    if (switchPowerService is Group)
                    {
                        switchPowerService.SwitchPowerStatusChange += OnSwitchPowerStatusChange;
                    }
                    switchPowerService.PopulateMetadataDone += OnPopulateMetadataDone;
                    m_SwitchPowerDevices.Add(switchPowerService);
                }
            }
        }

        private void AddTwoWayMotionDevice(ITwoWayMotionService twoWayMotionService)
        {
            lock (((ICollection)m_TwoWayMotionDevices).SyncRoot)
            {
                if (!m_TwoWayMotionDevices.Contains(twoWayMotionService))
                {
                    if (twoWayMotionService is Group)
                    {
                        twoWayMotionService.TwoWayMotionStatusChange += OnTwoWayMotionStatusChange;
                        twoWayMotionService.TwoWayMotionPositionChange += OnTwoWayMotionPositionChange;
                    }
                    twoWayMotionService.PopulateMetadataDone += OnPopulateMetadataDone;
                    m_TwoWayMotionDevices.Add(twoWayMotionService);
                }
            }
        }

        private void AddWaterMeterCountDevice(IVolumeCountIndicationService waterMeterCountService)
        {
            lock (((ICollection)m_WaterMeterDevices).SyncRoot)
            {
                if (!m_WaterMeterDevices.Contains(waterMeterCountService))
                {
                    if (waterMeterCountService is Group)
                    {
                        waterMeterCountService.VolumeHistoriesDataChange += OnWaterVolumeChange;
                    }
                    waterMeterCountService.PopulateMetadataDone += OnPopulateMetadataDone;
                    m_WaterMeterDevices.Add(waterMeterCountService);
                }
            }
        }

        private void AddGasMeterCountDevice(IVolumeCountIndicationService gasMeterCountService)
        {
            lock (((ICollection)m_GasMeterDevices).SyncRoot)
            {
                if (!m_GasMeterDevices.Contains(gasMeterCountService))
                {
                    if (gasMeterCountService is Group)
                    {
                        gasMeterCountService.VolumeHistoriesDataChange += OnGasVolumeChange;
                    }
                    gasMeterCountService.PopulateMetadataDone += OnPopulateMetadataDone;
                    m_GasMeterDevices.Add(gasMeterCountService);
                }
            }
        }

        private void AddHVACDevice(IModeSetpointControlService modeSetpointControlService)
        {
            lock (((ICollection)m_HVACDevices).SyncRoot)
            {
                if (!m_HVACDevices.Contains(modeSetpointControlService))
                {
                    modeSetpointControlService.PopulateMetadataDone += OnPopulateMetadataDone;
                    m_HVACDevices.Add(modeSetpointControlService);
                }
            }
        }

        private void AddElectricalEnergyDevice(IElectricalEnergyIndicationService electricalEnergyIndicationService)
        {
            lock (((ICollection)m_ElectricalEnergyDevices).SyncRoot)
            {
                if (!m_ElectricalEnergyDevices.Contains(electricalEnergyIndicationService))
                {
                    if (electricalEnergyIndicationService is Group)
                    {
                        electricalEnergyIndicationService.EnergyHistoriesDataChange += OnElectricalEnergyChange;
                    }
                    electricalEnergyIndicationService.PopulateMetadataDone += OnPopulateMetadataDone;
                    m_ElectricalEnergyDevices.Add(electricalEnergyIndicationService);
                }
            }
        }

        #endregion

        #region SWITCHPOWER DEVICE MEMBERS
        #region Public Events

        /// <summary>
        /// A SwitchPower Device status change has occurred
        /// </summary>
        public event Action<bool> SwitchPowerStatusChange;

        /// <summary>
        /// Does nothing when nobody is subscribed.
        /// </summary>
        public void FireSwitchPowerStatusEvent(bool status)
        {
            if (SwitchPowerStatusChange != null)
            {
                SwitchPowerStatusChange(status);
            }
        }

        #endregion

        #region ISwitchPowerService Members

        /// <summary>
        /// Returns the cached aggregate; members are not polled.
        /// </summary>
        public bool GetStatus()
        {
            return m_Powerstate;
        }

        public ShutterStateMode GetShutterStateMode()
        {
            // Reporting Normal lets a parent's first shutter rule take this group's status into
            // account.
            return ShutterStateMode.Normal;
        }

        /// <summary>
        /// Keeps the parents' position rule from ever considering a group.
        /// </summary>
        public bool GetPositionEnabled()
        {
            return false;
        }

        /// <summary>
        /// The target is taken as the current aggregate; a pending command is not tracked.
        /// </summary>
        public bool GetTarget()
        {
            return m_Powerstate;
        }

        [DeviceAction("SetTarget")]
        public void SetTarget(bool target)
        {
            lock (((ICollection)m_SwitchPowerDevices).SyncRoot)
            {
                // Each included member, nested groups included, gets the target, and nested groups
                // pass it on to their own members. The group's PowerState changes only when member
                // changes come back through the refresh paths.
                m_SwitchPowerDevices.ForEach(sWp =>
                {
                    if (!IsDeviceExcludedFromGroupedAction(sWp))
                        sWp.SetTarget(target);
                });
            }
        }

        [DeviceAction("Toggle")]
        public void Toggle()
        {
            lock (((ICollection)m_SwitchPowerDevices).SyncRoot)
            {
                m_SwitchPowerDevices.ForEach(sWp =>
                {
                    // Every member receives the same value, the inverse of the group aggregate,
                    // instead of each flipping its own state. Example: with two lamps, one on and
                    // one off, the aggregate is on, so both are switched off.
                    if (!IsDeviceExcludedFromGroupedAction(sWp))
                        sWp.SetTarget(!m_Powerstate);
                });
            }
        }

        #endregion

        #region ISwitchPowerService Private Methods

        public void AddSwitchPowerDevices(List<ISwitchPowerService> switchPowerServices)
        {
            if (switchPowerServices != null)
            {
                // Unlike AddItemToGroup, no HVAC or group filter is applied. Only power state is
                // refreshed afterwards.
                switchPowerServices.ForEach(AddSwitchPowerDevice);
                RefreshPowerState();
            }
        }

        public void RemoveSwitchPowerDevices(List<ISwitchPowerService> switchPowerServices)
        {
            if (switchPowerServices != null)
            {
                // Only power state is refreshed afterwards.
                switchPowerServices.ForEach((RemoveSwitchPowerDevice));
                RefreshPowerState();
            }
        }

        /// <summary>
        /// The reported value is ignored; the state is rebuilt from all members.
        /// </summary>
        private void OnSwitchPowerStatusChange(bool newStatus)
        {
            RefreshPowerState();
        }

        #endregion

        #endregion
        #region TWO WAY MOTION DEVICE MEMBERS
        #region Public Events

        /// <summary>
        /// A TwoWayMotionStatus change has occurred
        /// </summary>
        public event Action<ShutterState> TwoWayMotionStatusChange;

        /// <summary>
        /// A TwoWayMotion PositionStatus change has occurred
        /// </summary>
        public event Action<int> TwoWayMotionPositionChange;

        /// <summary>
        /// Parent groups holding this group as a motion member are subscribed by their
        /// AddTwoWayMotionDevice and re-run RefreshShutterState.
        /// </summary>
        public void FireTwoWayMotionStatusChangeEvent(ShutterState newStatus)
        {
            if (TwoWayMotionStatusChange != null)
            {
                TwoWayMotionStatusChange(newStatus);
            }
        }

        /// <summary>
        /// A parent's OnTwoWayMotionPositionChange ignores the value and re-runs
        /// RefreshShutterState.
        /// </summary>
        public void FireTwoWayMotionPositionChangeEvent(int newPosition)
        {
            if (TwoWayMotionPositionChange != null)
            {
                TwoWayMotionPositionChange(newPosition);
            }
        }

        #endregion

        #region ITwoWayMotionService Members

        [DeviceAction("Close")]
        public void Close()
        {
            lock (((ICollection)m_TwoWayMotionDevices).SyncRoot)
            {
                m_TwoWayMotionDevices.ForEach(tWMD =>
                {
                    // Each included member, nested groups included, is told to close. The group's
                    // own state follows only when members report back.
                    if (!IsDeviceExcludedFromGroupedAction(tWMD))
                        tWMD.Close();
                });
            }
        }

        [DeviceAction("Open")]
        public void Open()
        {
            lock (((ICollection)m_TwoWayMotionDevices).SyncRoot)
            {
                m_TwoWayMotionDevices.ForEach(tWMD =>
                {
                    if (!IsDeviceExcludedFromGroupedAction(tWMD))
                        tWMD.Open();
                });
            }
        }

        [DeviceAction("Stop")]
        public void Stop()
        {
            lock (((ICollection)m_TwoWayMotionDevices).SyncRoot)
            {
                m_TwoWayMotionDevices.ForEach(tWMD =>
                {
                    if (!IsDeviceExcludedFromGroupedAction(tWMD))
                        tWMD.Stop();
                });
            }
        }

        public ShutterState GetShutterStatus()
        {
            // Both service interfaces declare GetStatus with different return types. The public
            // one returns the bool power state, so the shutter state is reached through the
            // explicit interface implementation.
            return ((ITwoWayMotionService)this).GetStatus();
        }

        ShutterState ITwoWayMotionService.GetStatus()
        {
            return m_CurrentState;
        }

        public int GetPositionStatus()
        {
            // Maps the aggregate to a position: Closing gives 0, and Open or Unknown give 100.
            switch (CurrentShutterState)
            {
                case ShutterState.Closing:
                    return 0;
                default:
                    return 100;
            }
        }

        public int GetPositionTarget()
        {
            // A group has no position of its own, so every positioning call throws.
            throw new NotImplementedException("Trying to GetPositionTarget on a group");
        }

        public void PositionStepDown()
        {
            throw new NotImplementedException("Trying to PositionStepDown on a group");
        }

        public void PositionStepUp()
        {
            throw new NotImplementedException("Trying to PositionStepUp on a group");
        }

        public void SetPositionTarget(int newPosition)
        {
            throw new NotImplementedException("Trying to SetPositionTarget on a group");
        }

        #endregion

        #region ITwoWayMotionService Private Methods

        public void AddTwoWayMotionDevices(List<ITwoWayMotionService> twoWayMotionServices)
        {
            if (twoWayMotionServices != null)
            {
                // The outer lock holds the list for the whole batch. AddTwoWayMotionDevice takes
                // it again on the same thread and repeats the Contains check. Only shutter state
                // is refreshed afterwards.
                lock (((ICollection)m_TwoWayMotionDevices).SyncRoot)
                {
                    twoWayMotionServices.ForEach(tWms =>
                    {
                        if (!m_TwoWayMotionDevices.Contains(tWms))
                        {
                            AddTwoWayMotionDevice(tWms);
                        }
                    });
                }
                RefreshShutterState();
            }
        }

        public void RemoveTwoWayMotionDevices(List<ITwoWayMotionService> twoWayMotionServices)
        {
            if (twoWayMotionServices != null)
            {
                twoWayMotionServices.ForEach(tWms =>
                {
                    lock (((ICollection)m_TwoWayMotionDevices).SyncRoot)
                    {
                        if (m_TwoWayMotionDevices.Contains(tWms))
                        {
                            // Unlike RemoveTwoWayMotionDevice, this unhooks the status and
                            // position handlers from every member, not only from nested groups.
                            tWms.TwoWayMotionStatusChange -= OnTwoWayMotionStatusChange;
                            tWms.TwoWayMotionPositionChange -= OnTwoWayMotionPositionChange;
                            tWms.PopulateMetadataDone -= OnPopulateMetadataDone;
                            m_TwoWayMotionDevices.Remove(tWms);
                        }
                    }
                });
                RefreshShutterState();
            }
        }

        /// <summary>
        /// The argument is ignored; the state is rebuilt from all members.
        /// </summary>
        private void OnTwoWayMotionStatusChange(ShutterState newStatus)
        {
            RefreshShutterState();
        }

        private void OnTwoWayMotionPositionChange(int newPosition)
        {
            RefreshShutterState();
        }

        #endregion

        #endregion
        #region ELECTRICAL ENERGY DEVICE MEMBERS
        #region Electrical Energy Public Events

        /// <summary>
        /// This class raises it only with MeasureDataType.Electricity.
        /// </summary>
        public event Action<EnergyHistoriesData, MeasureDataType> EnergyHistoriesDataChange;

        public virtual void FireEnergyHistoriesDataChangeEvent(EnergyHistoriesData newEnergyHistoriesData)
        {
            if (EnergyHistoriesDataChange != null)
            {
                EnergyHistoriesDataChange(newEnergyHistoriesData, MeasureDataType.Electricity);
            }
        }
        #endregion

        #region IElectricalEnergyIndicationService Members

        public ElectricalEnergyData GetElectricalEnergy()
        {
            throw new NotImplementedException("Trying to GetElectricalEnergy on a group");
        }

        public EnergyHistoriesData GetEnergyHistory(HistoryMode mode)
        {
            throw new NotImplementedException("Trying to GetEnergyHistory on a group");
        }

        public EnergyHistoriesData GetEnergyHistory(HistoryMode mode, MeasureDataType dataType)
        {
            // The mode is ignored, and the single-entry aggregate is returned whatever is asked.
            // Electricity and ElectricityProduction both give the same net figure. Any other type
            // gives a new empty object.
            switch (dataType)
            {
                case MeasureDataType.Electricity:
                    return CurrentElectricalEnergyHistoriesData;
                case MeasureDataType.ElectricityProduction:
                    return CurrentElectricalEnergyHistoriesData;
                case MeasureDataType.Gas:
                    return CurrentGasEnergyHistoriesData;
                case MeasureDataType.Water:
                    return CurrentWaterEnergyHistoriesData;
                default:
                    return new EnergyHistoriesData();
            }
        }

        /// <summary>
        /// Always false, and assignments are ignored. A parent therefore never subtracts a group as
        /// production, and it detects totals through the medium-specific flags below.
        /// </summary>
        public bool IsUsageTotal { get { return false; } set { } }
        /// <summary>
        /// Set by the matching refresh when an included total member was found. A parent reads it
        /// to treat this group as a total.
        /// </summary>
        public bool IsElectricUsageTotal
        {
            get; set;
        }
        public bool IsWaterUsageTotal
        {
            get; set;
        }
        public bool IsGasUsageTotal
        {
            get; set;
        }
        public bool IsProduction { get { return false; } set { } }

        public Dictionary<int, double> GetConsumptionByTariffs()
        {
            throw new NotImplementedException("Trying to GetConsumptionByTariffs on a group");
        }

        /// <summary>
        /// The list lock is held for the whole batch. Only the electrical total is refreshed, and
        /// the one-minute throttle still applies, so new members may not count until a later
        /// refresh.
        /// </summary>
        public void AddElectricalEnergyDevices(List<IElectricalEnergyIndicationService> electricalEnergyIndicationService)
        {
            if (electricalEnergyIndicationService != null)
            {
                lock (((ICollection)m_ElectricalEnergyDevices).SyncRoot)
                {
                    electricalEnergyIndicationService.ForEach(tWms =>
                    {
                        if (!m_ElectricalEnergyDevices.Contains(tWms))
                        {
                            AddElectricalEnergyDevice(tWms);
                        }
                    });
                }
                RefreshElectricalEnergy();
            }
        }

        /// <summary>
        /// Every member is unhooked from the energy handler, not only nested groups. The refresh
        /// afterwards is throttled like any other.
        /// </summary>
        public void RemoveElectricalEnergyDevices(List<IElectricalEnergyIndicationService> electricalEnergyIndicationService)
        {
            if (electricalEnergyIndicationService != null)
            {
                electricalEnergyIndicationService.ForEach(eEis =>
                {
                    lock (((ICollection)m_ElectricalEnergyDevices).SyncRoot)
                    {
                        if (m_ElectricalEnergyDevices.Contains(eEis))
                        {
                            eEis.EnergyHistoriesDataChange -= OnElectricalEnergyChange;
                            eEis.PopulateMetadataDone -= OnPopulateMetadataDone;
                            m_ElectricalEnergyDevices.Remove(eEis);
                        }
                    }
                });
                RefreshElectricalEnergy();
            }
        }

        #endregion

        #region IElectricalEnergyIndicationService Private Methods

        private void OnElectricalEnergyChange(EnergyHistoriesData newEnergyHistoriesData, MeasureDataType dataType)
        {
            RefreshElectricalEnergy();
        }

        #endregion

        #endregion
        #region VOLUME COUNT MEMBERS
        #region VolumeCountIndication Public Events

        /// <summary>
        /// One event serves both media, and the second argument says which.
        /// </summary>
        public event Action<EnergyHistoriesData, MeasureDataType> VolumeHistoriesDataChange;

        public virtual void FireVolumeHistoriesDataChangeEvent(EnergyHistoriesData newVolumeHistoriesData, MeasureDataType type)
        {
            if (VolumeHistoriesDataChange != null)
            {
                VolumeHistoriesDataChange(newVolumeHistoriesData, type);
            }
        }

        #endregion

        #region Water

        /// <summary>
        /// Members given here go to the water list whatever their device type, unlike
        /// AddItemToGroup.
        /// </summary>
        public void AddWaterMeterCountDevices(List<IVolumeCountIndicationService> volumeCountIndicationServices)
        {
            if (volumeCountIndicationServices != null)
            {
                lock (((ICollection)m_WaterMeterDevices).SyncRoot)
                {
                    volumeCountIndicationServices.ForEach(vCis =>
                    {
                        if (!m_WaterMeterDevices.Contains(vCis))
                        {
                            AddWaterMeterCountDevice(vCis);
                        }
                    });
                }
                RefreshWaterVolume();
            }
        }

        public void RemoveWaterMeterCountDevices(List<IVolumeCountIndicationService> volumeCountIndicationServices)
        {
            if (volumeCountIndicationServices != null)
            {
                volumeCountIndicationServices.ForEach(vCis =>
                {
                    lock (((ICollection)m_WaterMeterDevices).SyncRoot)
                    {
                        if (m_WaterMeterDevices.Contains(vCis))
                        {
                            vCis.VolumeHistoriesDataChange -= OnWaterVolumeChange;
                            vCis.PopulateMetadataDone -= OnPopulateMetadataDone;
                            m_WaterMeterDevices.Remove(vCis);
                        }
                    }
                });
                RefreshWaterVolume();
            }
        }

        private void OnWaterVolumeChange(EnergyHistoriesData newVolumeHistoriesData, MeasureDataType type)
        {
            // A nested group held in both volume lists raises water and gas changes on the same
            // event. This filter keeps gas notices from triggering water refreshes.
            if (type == MeasureDataType.Water)
                RefreshWaterVolume();
        }
        #endregion

        #region Gas

        /// <summary>
        /// Gas counterpart of AddWaterMeterCountDevices. Members go to the gas list whatever their
        /// type, and only the gas total is refreshed.
        /// </summary>
        public void AddGasMeterCountDevices(List<IVolumeCountIndicationService> volumeCountIndicationServices)
        {
            if (volumeCountIndicationServices != null)
            {
                lock (((ICollection)m_GasMeterDevices).SyncRoot)
                {
                    volumeCountIndicationServices.ForEach(gCis =>
                    {
                        if (!m_GasMeterDevices.Contains(gCis))
                        {
                            AddGasMeterCountDevice(gCis);
                        }
                    });
                }
                RefreshGasVolume();
            }
        }

        public void RemoveGasMeterCountDevices(List<IVolumeCountIndicationService> volumeCountIndicationServices)
        {
            if (volumeCountIndicationServices != null)
            {
                volumeCountIndicationServices.ForEach(gCis =>
                {
                    lock (((ICollection)m_GasMeterDevices).SyncRoot)
                    {
                        if (m_GasMeterDevices.Contains(gCis))
                        {
                            gCis.VolumeHistoriesDataChange -= OnGasVolumeChange;
                            gCis.PopulateMetadataDone -= OnPopulateMetadataDone;
                            m_GasMeterDevices.Remove(gCis);
                        }
                    }
                });
                RefreshGasVolume();
            }
        }

        private void OnGasVolumeChange(EnergyHistoriesData newGasHistoriesData, MeasureDataType type)
        {
            // Mirror of the water filter: only Gas notices trigger a gas refresh.
            if (type == MeasureDataType.Gas)
                RefreshGasVolume();
        }
        #endregion
        #endregion
        #region IModeSetpointControlService members

        public HeatingCoolingMode GetHeatingCoolingMode()
        {
            // Reading or setting HVAC values on a group throws. Only SetTargetMode is passed on to
            // members.
            throw new NotImplementedException();
        }

        public TemperatureUnits GetSetpointUnits()
        {
            throw new NotImplementedException();
        }

        public HVACMode GetStatusMode()
        {
            throw new NotImplementedException();
        }

        public TargetComfortSetpointData GetStatusSetpoint()
        {
            throw new NotImplementedException();
        }

        public TargetComfortSetpointData GetTargetComfortSetpoint()
        {
            throw new NotImplementedException();
        }

        public HVACMode GetTargetMode()
        {
            throw new NotImplementedException();
        }

        public void SetHeatingCoolingMode(HeatingCoolingMode heatingCoolingMode)
        {
            throw new NotImplementedException();
        }

        public void SetPointStepDown()
        {
            throw new NotImplementedException();
        }

        public void SetPointStepUp()
        {
            throw new NotImplementedException();
        }

        public void SetSetpointUnits(TemperatureUnits body)
        {
            throw new NotImplementedException();
        }

        public void SetTargetComfortSetpoint(TargetComfortSetpointData body)
        {
            throw new NotImplementedException();
        }

        public void SetTargetComfortSetpoint(TemperatureUnits unit, float setpointValue)
        {
            throw new NotImplementedException();
        }

        [DeviceAction("SetTargetMode")]
        public void SetTargetMode(HVACMode ModeValue)
        {
            // Each included HVAC member, nested groups included, receives the mode.
            lock (((ICollection)m_HVACDevices).SyncRoot)
            {
                m_HVACDevices.ForEach(hvacDevice =>
                {
                    if (!IsDeviceExcludedFromGroupedAction(hvacDevice))
                        hvacDevice.SetTargetMode(ModeValue);
                });
            }
        }

        /// <summary>
        /// No refresh follows, because there is no HVAC aggregate.
        /// </summary>
        public void AddHVACDevices(List<IModeSetpointControlService> modeSetpointControlServices)
        {
            if (modeSetpointControlServices != null)
            {
                lock (((ICollection)m_HVACDevices).SyncRoot)
                {
                    modeSetpointControlServices.ForEach(gCis =>
                    {
                        if (!m_HVACDevices.Contains(gCis))
                        {
                            AddHVACDevice(gCis);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// RemoveHVACDevice repeats the Contains check under the same lock, taken again on this
        /// thread.
        /// </summary>
        public void RemoveHVACDevices(List<IModeSetpointControlService> modeSetpointControlServices)
        {
            if (modeSetpointControlServices != null)
            {
                modeSetpointControlServices.ForEach(gCis =>
                {
                    lock (((ICollection)m_HVACDevices).SyncRoot)
                    {
                        if (m_HVACDevices.Contains(gCis))
                        {
                            RemoveHVACDevice(gCis);
                        }
                    }
                });
            }
        }

        #endregion

        #region ABasicDevice Member

        /// <summary>
        /// Reads the device configuration
        /// </summary>
        public override void ReadConfiguration(XmlDocument xmlDoc)
        {
        }

        /// <summary>
        /// Permit to test a device. Impacted physical device will react according its own test definition.
        /// </summary>
        public override void TestDevice()
        {
            // nothing to implement
        }

        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
            // nothing to implement
        }

        public override DeviceReadingIndication DeviceReadingIndication
        {
            get
            {
                // A group has no reading indication, so both get and set throw.
                throw new NotImplementedException("Trying to get DeviceReadingIndication on a group");
            }
            set
            {
                throw new NotImplementedException("Trying to set DeviceReadingIndication on a group");
            }
        }

        /// <summary>
        /// Initialize device properties.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Initial property bag. PowerState and CurrentState hold the field values at this
            // call. Consumption and cost start as NaN until a total with at least one entry is
            // published. These keys are the ones the setters pass to ModifyPropertyValue and
            // ModifyPropertyValues; note that CurrentShutterState is stored under "CurrentState".
            m_Properties = new DeviceProperties(m_Urn, BasicType.Group, new Dictionary<string, object>
            {
                { "PowerState", m_Powerstate },
                { "CurrentState", m_CurrentState },
                { "ElectricalConsumptionSinceMidnight", double.NaN},
                { "GasConsumptionSinceMidnight", double.NaN},
                { "WaterConsumptionSinceMidnight", double.NaN},
                { "ElectricalCostSinceMidnight", double.NaN},
                { "GasCostSinceMidnight", double.NaN},
                { "WaterCostSinceMidnight", double.NaN}
            }, new Dictionary<string, string>());
        }
        #endregion
    }
}
