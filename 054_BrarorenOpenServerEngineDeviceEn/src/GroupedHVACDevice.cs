/*
 * Groups several mode-and-setpoint controllers behind one device so a single target-mode action
 * reaches each of them. Members are added and removed at run time, and the same lock guards
 * membership changes and the broadcast. The base-device duties are empty: configuration, testing
 * and updates do nothing, no properties are returned and readings are reported as not available.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Engine.DeviceEngine
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Xml;

    using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
    using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
    using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
    using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;

    using Common.Enumerations;

    internal partial class GroupedHVACDevice : ABasicDevice, IModeSetpointControlService
    {
        internal const String URN = "GroupedHVACDevice";

        /// <summary>
        /// Each member appears at most once, and every access locks this list's
        /// ICollection.SyncRoot.
        /// </summary>
        private readonly List<IModeSetpointControlService> m_HVACDevices = new List<IModeSetpointControlService>();

        /// <summary>
        /// Uses device ID 0, with URN serving as both the URN and the friendly name.
        /// </summary>
        public GroupedHVACDevice()
          : this(0, URN)
        { }

        protected GroupedHVACDevice(int deviceID, String friendlyName)
          : this(deviceID, URN, friendlyName)
        { }

        protected GroupedHVACDevice(int deviceID, String urn, String friendlyName)
          : base(deviceID, urn, friendlyName)
        { }

        /// <summary>
        /// Null and already-present devices are ignored, so adding the same device twice leaves one
        /// entry.
        /// </summary>
        internal void AddHVACDevice(IModeSetpointControlService hvacDevice)
        {
            if (hvacDevice != null)
            {
                lock (((ICollection)m_HVACDevices).SyncRoot)
                {
                    if (!m_HVACDevices.Contains(hvacDevice))
                    {

                        m_HVACDevices.Add(hvacDevice);
                    }
                }
            }
        }

        /// <summary>
        /// Null or absent devices leave the list unchanged.
        /// </summary>
        internal void RemoveHVACDevice(IModeSetpointControlService hvacDevice)
        {
            if (hvacDevice != null)
            {
                lock (((ICollection)m_HVACDevices).SyncRoot)
                {
                    if (m_HVACDevices.Contains(hvacDevice))
                    {

                        m_HVACDevices.Remove(hvacDevice);
                    }
                }
            }
        }

        #region ADevice Abstract Implementations

        public override DeviceReadingIndication DeviceReadingIndication
        {
            // The setter discards its value, so reads always return NotAvailable.
            get { return DeviceReadingIndication.NotAvailable; }
            set { }
        }

        public override void ReadConfiguration(XmlDocument xmlDoc)
        {
            //NOOP
        }

        public override void TestDevice()
        {
            //NOOP
        }

        public override void UpdateDevice(String friendlyName, XmlDocument config)
        {
            // NOOP
        }

        public override IDeviceProperties GetProperties()
        {
            return null;
        }

        protected override void InitializeDeviceProperties()
        {
            // NOOP
        }

        #endregion // ADevice Abstract Implementations

        [DeviceAction("SetTargetMode")]
        public void SetTargetMode(HVACMode ModeValue)
        {
            lock (((ICollection)m_HVACDevices).SyncRoot)
            {
                // Holding the lock for the whole loop makes concurrent add or remove wait until
                // the mode has gone out; members are called in list order, and an exception from
                // one stops the rest.
                m_HVACDevices.ForEach(hvacDevice =>
                {
                    hvacDevice.SetTargetMode(ModeValue);
                });
            }
        }
    }
}
