using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using log4net;
using System.Threading;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.Converters.KnxConverters;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// Abstract priority device.
    /// </summary>
    public abstract class APriority : ABasicDevice, IPriority
    {
        #region Fields
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        /// <summary>
        /// The m_ priority state
        /// </summary>
        protected PriorityState m_PriorityState;
        /// <summary>
        /// The m_ priority mode
        /// </summary>
        protected PriorityMode m_PriorityMode;
        /// <summary>
        /// The priority state target
        /// </summary>
        private PriorityState m_PriorityStateTarget;

        #endregion Fields

        #region Properties
        /// <summary>
        /// Gets or sets the state of the priority state target.
        /// </summary>
        /// <value>
        /// The state of the priority state target.
        /// </value>
        public virtual PriorityState PriorityStateTarget
        {
            get
            {
                return this.m_PriorityStateTarget;
            }
            set
            {
                // The target setter writes its own field without publishing. Only
                // PriorityStateUpdate pushes to the property set, so a target change is not
                // visible until a status update arrives.
                this.m_PriorityStateTarget = value;
            }
        }

        /// <summary>
        /// Gets or sets the state of the priority state update.
        /// </summary>
        /// <value>
        /// The state of the priority state update.
        /// </value>
        public PriorityState PriorityStateUpdate
        {
            get
            {
                return this.m_PriorityState;
            }
            set
            {
                // The state is published only on change, so repeated identical status reports are
                // not logged or republished.
                if (this.m_PriorityState != value)
                {
                    this.m_PriorityState = value;
                    m_Properties.ModifyPropertyValue(ABasicDevice.PRIORITYSTATE, m_PriorityState);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(System.DateTime.Now + " ####Priority Event " +
                            this.FriendlyName + " URN : " + this.Urn + " " + m_PriorityState);
                    }
                }
            }
        }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="APriority" /> class.
        /// </summary>
        /// <param name="deviceID">The device unique identifier.</param>
        /// <param name="urn">The urn.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        protected APriority(int deviceID, String urn, String friendlyName)
            : base(deviceID, urn, friendlyName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="APriority" /> class.
        /// </summary>
        /// <param name="deviceID">The device unique identifier.</param>
        /// <param name="friendlyName">Name of the friendly.</param>
        protected APriority(int deviceID, String friendlyName)
            : base(deviceID, friendlyName)
        {
        }
        #endregion Constructors

        #region ABasicDevice members
        /// <summary>
        /// Tests the device.
        /// </summary>
        public override void TestDevice()
        {
            // This runs on the thread pool because the test sleeps for 3 seconds, and that would
            // otherwise block the caller.
            ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }

        /// <summary>
        /// Tests the device thread.
        /// </summary>
        /// <param name="param">The parameter.</param>
        private void TestDeviceThread(object param)
        {
            // The test goes MAX, waits 3 seconds, then MIN. It always leaves the device at MIN,
            // whatever state it was in before.
            SetPriorityStateTarget(PriorityState.BeginPriorityOnOrDown);
            Thread.Sleep(3000);
            SetPriorityStateTarget(PriorityState.EndPriority);
        }
        #endregion ABasicDevice members

        /// <summary>
        /// Gets the state of the priority state target.
        /// </summary>
        /// <returns></returns>
        public virtual PriorityState GetPriorityStateTarget()
        {
            return this.PriorityStateTarget;
        }

        /// <summary>
        /// Sets the state of the priority state target.
        /// </summary>
        /// <param name="target">[PriorityState target] The target.</param>
        [DeviceAction("SetPriorityStateTarget")]
        public virtual void SetPriorityStateTarget(PriorityState target)
        {
            this.PriorityStateTarget = target;
        }

        #region Device Properties
        /// <summary>
        /// Initializes the device properties.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // The initial published state is the raw field, not the Update property, so no debug
            // log is written here.
            m_Properties = new DeviceProperties(m_Urn, BasicType.Priority, new Dictionary<string, Object>() { { PRIORITYSTATE, m_PriorityState } },
            new Dictionary<string, String>());
        }
        #endregion
    }
}
