/*
 * Declares the abstract scene device that derived classes complete by supplying Launch and Learn,
 * both exposed as device actions. A device test launches the scene and then raises a journal
 * request marking the device as tested. The scene starts with an empty property set, so it carries
 * no state values.
 */
using log4net;
using System;
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Abstraction for a piece of hardware that represents a scene.
    /// </summary>
    public abstract class AScene :  ABasicDevice, IScene
    {
        #region constructor(s)
        protected AScene(int deviceID, string urn, string friendlyName) : base(deviceID, urn, friendlyName)
        {
        }

        protected AScene(int deviceID, string friendlyName) : base(deviceID, friendlyName)
        {
        }
        #endregion 

        #region IScene Members

        [DeviceAction("Launch")]
        public abstract void Launch();

        [DeviceAction("Learn")]
        public abstract void Learn();
        #endregion

        #region IBasicDevice Members

        public override void TestDevice()
        {
            // Launch runs to completion before the journal item is raised, so an exception from
            // Launch means no "tested" entry is recorded.
            Launch();
            // The item is a Status entry with Informational severity and an inactive alert, tagged
            // with this device's URN and the DeviceTested type.
            FireAddJournalMessageRequested(new JournalItemData(Common.Enumerations.JournalItemType.Status, DateTime.Now, Common.Enumerations.JournalCategory.None, Severity.Informational, m_Urn, String.Empty, Common.Enumerations.JournalTypeID.DeviceTested, String.Empty, Common.Enumerations.AlertState.Inactive));

        }
        #endregion
        #region BasicDevice Members
        /// <summary>
        /// Initialize the device properties to their default state
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // Both dictionaries start empty, so a scene has no properties beyond those
            // DeviceProperties itself may add.
            m_Properties = new DeviceProperties(this.m_Urn, BasicType.Scene, new Dictionary<string, object>(), new Dictionary<string, string>());
        }
        #endregion
    }
}
