/*
 * Holds the state of a device that selects an ECS mode. For each of priority, on/off state and ECS
 * system state it keeps a plain accessor pair plus a change-reporting setter. The plain setters
 * (PriorityStateTarget, StateTarget, State, ECSSystemState) only store a value.
 * PriorityStateUpdate, StatusECS and ECSState act only when the value differs: they write it into
 * the m_Properties store under the key set up by InitializeDeviceProperties, and ECSState also
 * raises ECSSystemStateChange. Those change setters therefore depend on InitializeDeviceProperties
 * having built m_Properties first. Device actions such as Derogate and SetPriorityStateTarget go
 * through the virtual target properties, so a subclass can override them.
 */
using System;
using System.Threading;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using System.Collections.Generic;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class AECSModeSelector : ABasicDevice, IECSModeSelector
    {
        #region Private Variables

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");

        /// <summary>
        /// Last reported priority state; read by PriorityStateUpdate and copied into the property
        /// store when the properties are initialized.
        /// </summary>
        protected PriorityState m_PriorityState;

        /// <summary>
        /// Target priority, kept apart from m_PriorityState; writing it neither touches the
        /// property store nor raises anything.
        /// </summary>
        private PriorityState m_PriorityStateTarget;

        /// <summary>
        /// Shared by State, StatusECS and GetStatus, so a value stored silently through State is
        /// what StatusECS compares against next.
        /// </summary>
        protected Boolean m_State;

        private Boolean m_StateTarget;

        protected ECSState m_ECSSystemState;

        /// <summary>
        /// Backing delegate for ECSSystemStateChange; null while nobody subscribes.
        /// </summary>
        private Action<ECSState> m_ECSSystemStateChange;

        #endregion

        #region Construction / Destruction

        protected AECSModeSelector(Int32 deviceID, String urn, String friendlyName)
            : base(deviceID, urn, friendlyName)
        {
        }

        protected AECSModeSelector(Int32 deviceID, String friendlyName)
            : base(deviceID, friendlyName)
        {
        }

        #endregion

        #region Priority Service Methods

        /// <summary>
        /// PriorityStateTarget.
        /// </summary>
        public virtual PriorityState PriorityStateTarget
        {
            get { return m_PriorityStateTarget; }
            set { m_PriorityStateTarget = value; }
        }

        public PriorityState PriorityStateUpdate
        {
            get  {  return m_PriorityState; }
            set
            {
                // Equal values are skipped so the store is not rewritten; setting the same
                // PriorityState twice writes it once.
                if (m_PriorityState != value)
                {
                    m_PriorityState = value;
                    m_Properties.ModifyPropertyValue(PRIORITYSTATE, m_PriorityState);
                    // The guard avoids building the log string when debug output is off.
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####ECSModeSelector Event " + FriendlyName + " URN : " + Urn + " " + m_PriorityState);
                    }
                }
            }
        }
        #endregion

        #region ECS Mode Selector Service Methods

        public virtual Boolean StateTarget
        {
            get { return m_StateTarget; }
            set { m_StateTarget = value; }
        }

        public virtual Boolean State
        {
            get { return m_State; }
            set { m_State = value; }
        }

        /// <summary>
        /// Updates "State" only on change. State shares the same field but does not
        /// touch the property store.
        /// </summary>
        public Boolean StatusECS
        {
            get { return m_State; }
            set
            {
                if (m_State != value)
                {
                    m_State = value;
                    m_Properties.ModifyPropertyValue("State", m_State);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####ECSModeSelector Event " + FriendlyName + " URN : " + Urn + " " + m_State);
                    }
                }
            }
        }

        public override void TestDevice()
        {
            // Runs the test on a pool thread so the caller is not blocked by the 3-second wait.
            ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }
        private void TestDeviceThread(Object param)
        {
            // Goes through the virtual setter so an overriding subclass sees both the begin and
            // the end target.
            SetPriorityStateTarget(PriorityState.BeginPriorityOnOrDown);
            Thread.Sleep(3000);
            SetPriorityStateTarget(PriorityState.EndPriority);
        }

        /// <summary>
        /// Derogation On
        /// </summary>
        [DeviceAction("Derogate")]
        public void Derogate()
        {
            StateTarget = true;
        }

        public Boolean GetStatus()
        {
            return m_State;
        }
        
        public virtual PriorityState GetPriorityStateTarget()
        {
            return PriorityStateTarget;
        }

        [DeviceAction("SetPriorityStateTarget")]
        public virtual void SetPriorityStateTarget(PriorityState target)
        {
            PriorityStateTarget = target;
        }

        public virtual ECSState ECSSystemState
        {
            get { return m_ECSSystemState; }
            set { m_ECSSystemState = value; }
        }

        /// <summary>
        /// Change-reporting counterpart of ECSSystemState on the same field. An equal value does
        /// nothing; a new one updates the "ECSSystemState" store entry, notifies subscribers and
        /// then logs.
        /// </summary>
        public ECSState ECSState
        {
            get { return m_ECSSystemState; }
            set
            {
                if (m_ECSSystemState != value)
                {
                    m_ECSSystemState = value;
                    m_Properties.ModifyPropertyValue("ECSSystemState", m_ECSSystemState);
                    FireECSSystemStateEvent(m_ECSSystemState);

                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ####ECSSystemStateChange Event " + FriendlyName + " URN : " + Urn + " " + m_ECSSystemState);
                    }
                }
            }
        }

        public event Action<ECSState> ECSSystemStateChange
        {
            // Synchronized locks on this instance, so concurrent add and remove calls do not lose
            // handlers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
              add { m_ECSSystemStateChange += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
              remove { m_ECSSystemStateChange -= value; }
        }

        public ECSState GetECSSystemState()
        {
            return m_ECSSystemState;
        }

        public void FireECSSystemStateEvent(ECSState status)
        {
            // With no subscribers the change is dropped; otherwise handlers run synchronously on
            // the thread that set ECSState.
            if (m_ECSSystemStateChange != null)
            {
                m_ECSSystemStateChange(status);
            }
        }
        #endregion

        protected override void InitializeDeviceProperties()
        {
            // These keys must match the ones the change setters pass to ModifyPropertyValue; the
            // current field values become the initial entries.
            m_Properties = new DeviceProperties(m_Urn, BasicType.ECSModeSelector,
                                                new Dictionary<string, object>
                {
                    {"State", m_State},
                  { PRIORITYSTATE, m_PriorityState},
                { "ECSSystemState", m_ECSSystemState}
                },
                new Dictionary<string, string>());
        }
    }
}
