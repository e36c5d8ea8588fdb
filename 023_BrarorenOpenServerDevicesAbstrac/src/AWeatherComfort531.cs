/*
 * Extends the weather-comfort device with presence/absence, heat protection and heat recovery
 * flags. Unlike the base weather-comfort setters, each status setter here updates m_Properties and
 * also raises a property-changed event, after returning early on an unchanged value.
 * Presence/absence keeps a separate target field: SetPresenceAbsence only records that target,
 * while the reported status changes only through the PresenceAbsence setter.
 * InitializeDeviceProperties replaces the base property set with one typed WeatherComfort531 that
 * adds the three flags and carries no weather-comfort or weather-comfort-running entries.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Common.Enumerations;
using log4net;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// AWeatherComfort531 abstract base class. To use this class please refer to
    /// ADeviceTemplate and implement relevant methods.
    /// </summary>
    public abstract class AWeatherComfort531 : AWeatherComfort, Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces.IWeatherComfort531, Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IWeatherComfort531Service, Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IFrostAlarmIndicationService, Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IWindAlarmIndicationService, Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces.IBasicDevice, Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces.IMetaDataService
    {
        #region Instance variables

        /// <summary>
        /// Four X characters, one per front, so no front is reported; X is the same marker
        /// GetSunTrackingState uses for unused fronts.
        /// </summary>
        public const string DEFAULT_SUNTRACKING_STATE = "XXXX";

        protected bool m_PresenceAbsence;
        /// <summary>
        /// Requested presence/absence, kept apart from m_PresenceAbsence. Writing it changes
        /// neither the property store nor raises any event.
        /// </summary>
        private bool m_PresenceAbsenceTarget;
        protected bool m_HeatProtection;
        protected bool m_HeatRecovery;

        private static readonly ILog Logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        #endregion

        #region Public properties

        public virtual bool PresenceAbsence
        {
            get
            {
                return m_PresenceAbsence;
            }
            set
            {

                // Skipping unchanged writes also keeps repeated PRESENCEABSENCE events from
                // reaching listeners.
                if(m_PresenceAbsence == value)
                {
                    return;
                }
                m_PresenceAbsence = value;

                // The store is updated before the event fires, so a listener that reads
                // m_Properties during the event sees the new value.
                m_Properties.ModifyPropertyValue(PRESENCEABSENCE,
                                                 m_PresenceAbsence);

                FirePropertyChangedEvent(
                    PRESENCEABSENCE, m_PresenceAbsence, FieldBusMessageType.Status);
            }
        }

        public virtual bool PresenceAbsenceTarget
        {
            get
            {
                return m_PresenceAbsenceTarget;
            }
            set
            {

                // Only the target field changes; no status update or event follows from a target
                // write.
                if(m_PresenceAbsenceTarget == value)
                {
                    return;
                }
                m_PresenceAbsenceTarget = value;
            }
        }

        public virtual bool HeatProtection
        {
            get
            {
                return m_HeatProtection;
            }
            set
            {

                if(m_HeatProtection == value)
                {
                    return;
                }
                m_HeatProtection = value;

                // Same store-then-notify order as PresenceAbsence, under the HEATPROTECTION key.
                m_Properties.ModifyPropertyValue(HEATPROTECTION,
                                                 m_HeatProtection);

                FirePropertyChangedEvent(
                    HEATPROTECTION, m_HeatProtection, FieldBusMessageType.Status);
            }
        }

        public virtual bool HeatRecovery
        {
            get
            {
                return m_HeatRecovery;
            }
            set
            {

                if(m_HeatRecovery == value)
                {
                    return;
                }
                m_HeatRecovery = value;

                m_Properties.ModifyPropertyValue(HEATRECOVERY,
                                                 m_HeatRecovery);

                FirePropertyChangedEvent(
                    HEATRECOVERY, m_HeatRecovery, FieldBusMessageType.Status);
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs an instance of AWeatherComfort531.
        /// </summary>
        /// <param name="deviceId">The id of the device</param>
        /// <param name="urn">The URN of the device</param>
        /// <param name="friendlyName">The friendly name of the device</param>
        /// <exception cref="KnxLibraryException"></exception>
        protected AWeatherComfort531(int deviceId, string urn, string friendlyName)
            : base(deviceId, urn, friendlyName)
        {
        }

        /// <summary>
        /// Constructs an instance of AWeatherComfort531.
        /// </summary>
        /// <param name="deviceId">The id of the device</param>
        /// <param name="friendlyName">The friendly name of the device</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        protected AWeatherComfort531(int deviceId, string friendlyName)
            : base(deviceId, friendlyName)
        {

        }

        #endregion

        #region Public methods

        [DeviceAction("SetPresenceAbsence")]
        public virtual void SetPresenceAbsence(bool value)
        {
            // Records the request only. GetPresenceAbsence keeps returning the previous status
            // until the PresenceAbsence setter is called.
            PresenceAbsenceTarget = value;
        }

        public virtual bool GetPresenceAbsence()
        {
            // Returns the reported status, not the requested target.
            return PresenceAbsence;
        }

        public virtual bool GetHeatProtection()
        {
            return HeatProtection;
        }

        public virtual bool GetHeatRecovery()
        {
            return HeatRecovery;
        }

        /// <summary>
        /// Method defining the treatment to ba applied to device
        /// during the diagnostic device process.
        /// </summary>
        public override void TestDevice()
        {
            // Overrides the base test with its own thread-pool work item, so the caller does not
            // wait.
            ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }

        private void TestDeviceThread(object param)
        {
        }

        #endregion

        protected override void InitializeDeviceProperties()
        {
            // Built from the current fields under the same keys the setters update. It holds the
            // front flags and sun-tracking state inherited from AWeatherComfort plus the three
            // flags added here.
            var properties = new Dictionary<string, object>
            {
                { WINDALARM, GetWindAlarmStatus() },
                { FROSTALARM, GetFrostAlarmStatus() },
                { NUMBEROFFRONTS, m_NumberOfFronts },
                { SUNTRACKINGSTATE, m_SunTrackingState },
                { FRONT1, m_STFront1 },
                { FRONT2, m_STFront2 },
                { FRONT3, m_STFront3 },
                { FRONT4, m_STFront4 },
                { PRESENCEABSENCE, m_PresenceAbsence },
                { HEATPROTECTION, m_HeatProtection },
                { HEATRECOVERY, m_HeatRecovery },
            };

            m_Properties = new DeviceProperties(
                                    m_Urn,
                                    BasicType.WeatherComfort531,
                                    properties, new Dictionary<string, string>());
        }
    } // class AWeatherComfort531
} // namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
