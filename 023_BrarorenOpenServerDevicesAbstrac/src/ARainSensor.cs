using System;
using System.Collections.Generic;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using System.Xml;
using System.Diagnostics;
using log4net;
using Braroren.Open.Common.Enumerations;
namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Abstract rain sensor device
    /// </summary>
    public abstract class ARainSensor : ABasicDevice, IRainSensor
    {
        /// <summary>
        /// Shares the device engine logger name with the other abstract devices so their output
        /// lands in one log.
        /// </summary>
        private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.DeviceEngine");

        #region Member variables
        /// <summary>
        /// Rain state of the device
        /// </summary>
        protected bool m_IsRaining;

        #endregion Member variables

        #region Contructors

        /// <summary>
        /// Constructor of the ARainSensor 
        /// </summary>
        /// <param name="deviceID"><see cref="DeviceId"/></param>
        /// <param name="urn"><see cref="Urn"/></param>
        /// <param name="friendlyName"><see cref="FriendlyName"/></param>
        /// <param name="xmlDoc">XmlDoc of the Device</param>
        protected ARainSensor(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID,urn,friendlyName)
        {
        }

        /// <summary>
        /// Constructor of the ARainSensor 
        /// </summary>
        /// <param name="deviceID">ID of the device</param>
        /// <param name="friendlyName">FriendlyName of the device</param>
        /// <param name="xmlDoc">XmlDoc of the Device</param>
        protected ARainSensor(int deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
        }
        #endregion Contructors

        #region Interface implementation

        /// <summary>
        /// Test the device
        /// </summary>
        public override void TestDevice()
        {

        }

        #region IRainIndicationService
        /// <summary>
        /// Gets the rain status of the device
        /// </summary>
        /// <returns>A bool that indicates if it is raining</returns>
        public bool GetStatus()
        {
            // Returns the last stored value; it is false until IsRaining is first set.
            return this.m_IsRaining;
        }

        #endregion IRainIndicationService

        #endregion Interface implementation

        #region Metadata

        /// <summary>
        /// Method to initialize the metadata for the device
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // The metadata entry is keyed by ISRAINING, the same key IsRaining uses to modify it,
            // so both must stay in step.
            this.m_Properties = new DeviceProperties(
                this.m_Urn,
                BasicType.RainSensor,
                new Dictionary<string, object>()
                {
                    {ISRAINING,this.m_IsRaining},
                },
                new Dictionary<string, string>());
        }
        #endregion Metadata

        #region default accessors
        /// <summary>
        /// Get/Set IsRaining
        /// </summary>
        public virtual bool IsRaining
        {
            get
            {
                return m_IsRaining;
            }
            set
            {
                // Skips metadata updates and logging when the sensor repeats the same state, so
                // only transitions are recorded.
                if (m_IsRaining != value)
                {
                    m_IsRaining = value;
                    //modification of the metadata
                    m_Properties.ModifyPropertyValue(ISRAINING, m_IsRaining);

                    if(logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + " ####Event ARainSensor  : " + m_IsRaining + " urn : " + this.Urn);
                }
            }
        }
        #endregion default accessors
    }
}
