/*
 * Models a shutter or blind with a position and a slat inclination, leaving the motion commands
 * abstract. CurrentPosition and PositionTarget read and write the same field, m_PositionTarget,
 * and InclinationTarget and CurrentInclination share m_CurrentInclination. The Update setters act
 * only on a changed value and write it to the m_Properties store. For position and state they also
 * raise TwoWayMotionPositionChange or TwoWayMotionStatusChange. The step size comes from a
 * DeltaStep parameter in the XML passed to the constructor and is used by PositionStepUp and
 * PositionStepDown. InitializeDeviceProperties must have built m_Properties before any Update
 * setter runs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class AExtendedShutterBlind : ABasicDevice, IExtendedShutterBlind, ITwoWayMotionService, ISlatMotionService
    {
        #region Private consts / statics
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");
        #endregion

        #region Protected members
        protected ShutterState m_CurrentState;
        /// <summary>
        /// -1 until an inclination is stored; the same field serves as both target and current
        /// value.
        /// </summary>
        protected int m_CurrentInclination = -1;
        /// <summary>
        /// -1 until a position is stored; also returned as the current position.
        /// </summary>
        protected int m_PositionTarget = -1;
        /// <summary>
        /// Step used by PositionStepUp and PositionStepDown; ReadStepDeltaValue may replace it
        /// during construction.
        /// </summary>
        protected int m_PositionStepDelta = 20;
        protected bool m_GroupAggregationExclusion;
        #endregion
        #region Event Declerations

        private Action<ShutterState> m_TwoWayMotionStatusChange;
        #endregion
        #region installedService
        [DeviceAction("Open")]
        public abstract void Open();

        [DeviceAction("Close")]
        public abstract void Close();

        [DeviceAction("Stop")]
        public abstract void Stop();

        [DeviceAction("StepUp")]
        public abstract void StepUp();

        [DeviceAction("StepDown")]
        public abstract void StepDown();


        public event Action<ShutterState> TwoWayMotionStatusChange
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // do not lose handlers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
              add { m_TwoWayMotionStatusChange += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
              remove { m_TwoWayMotionStatusChange -= value; }
        }

        private Action<Int32> m_TwoWayMotionPositionChange;

        public event Action<Int32> TwoWayMotionPositionChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
              add { m_TwoWayMotionPositionChange += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
              remove { m_TwoWayMotionPositionChange -= value; }
        }

        #endregion
        #region Properties

        public virtual Int32 InclinationTarget
        {
            get { return m_CurrentInclination; }
            set { m_CurrentInclination = value; }
        }

        public virtual Int32 CurrentInclination
        {
            get { return m_CurrentInclination; }
            set { m_CurrentInclination = value; }
        }


        public virtual Int32 PositionTarget
        {
            get { return m_PositionTarget; }
            set { m_PositionTarget = value; }

        }
        public virtual Int32 CurrentPosition
        {
            // Returns the target field, so in this base implementation current position and target
            // are the same number.
            get { return m_PositionTarget; }
            set { m_PositionTarget = value; }
        }

        public Int32 CurrentPositionUpdate
        {
            get { return m_PositionTarget; }
            set
            {
                // Equal values are ignored so subscribers hear each position once; setting 40 and
                // then 40 again raises one event.
                if (m_PositionTarget != value)
                {
                    m_PositionTarget = value;
                    // The store is written before the event fires, so handlers that read the
                    // property store already see the new position.
                    m_Properties.ModifyPropertyValue(CURRENTPOSITION, m_PositionTarget);
                    FireTwoWayMotionPositionChangeEvent(m_PositionTarget);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " Shutter Position Event : " + m_PositionTarget);
                    }
                }
            }
        }

        public ShutterState CurrentStateUpdate
        {
            get { return m_CurrentState; }
            set
            {
                if (m_CurrentState != value)
                {
                    m_CurrentState = value;
                    m_Properties.ModifyPropertyValue("CurrentState", m_CurrentState);
                    FireTwoWayMotionStatusChangeEvent(m_CurrentState);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " Shutter State Event : " + m_CurrentState);
                    }
                }

            }
        }

        public Int32 CurrentInclinationUpdate
        {
            get { return m_CurrentInclination; }
            set
            {
                // Unlike position and state, an inclination change only updates the store and
                // raises no event.
                if (m_CurrentInclination != value)
                {
                    m_CurrentInclination = value;
                    m_Properties.ModifyPropertyValue(CURRENTINCLINATION, m_CurrentInclination);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " ###Shutter inclination Event : " + m_CurrentInclination + " urn " + Urn);
                    }
                }
            }
        }

        public virtual Int32 PositionStepDelta
        {
            get
            {

                return m_PositionStepDelta;
            }
            set
            {
                // Values outside 0 to 100 are dropped without notice and the previous delta stays;
                // setting 150 leaves 20 in place.
                if (value >= 0 && value <= 100)
                {
                    m_PositionStepDelta = value;
                }
            }
        }


        #endregion

        #region Construction / Destruction
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="friendlyName">the block friendly name.</param>
        protected AExtendedShutterBlind(Int32 deviceID, String friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
            // Runs after the field initializer, so the delta of 20 is replaced only when the XML
            // supplies a usable DeltaStep.
            ReadStepDeltaValue(xmlDoc);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="urn">the block urn.</param>
        protected AExtendedShutterBlind(Int32 deviceID, String urn, String friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {
            ReadStepDeltaValue(xmlDoc);
        }

        #endregion

        #region Public Methods

        /* Two Way Motion Device Services */
        public ShutterState GetStatus()
        {
            return m_CurrentState;
        }

        public ShutterStateMode GetShutterStateMode()
        {
            // Fixed answers: the base class reports position mode, and GetPositionEnabled below
            // reports positioning as enabled.
            return ShutterStateMode.Position;
        }

        public bool GetPositionEnabled()
        {
            return true;
        }

        public void FireTwoWayMotionStatusChangeEvent(ShutterState newStatus)
        {
            if (m_TwoWayMotionStatusChange != null)
            {
                m_TwoWayMotionStatusChange(newStatus);
            }
        }

        public virtual void FireTwoWayMotionPositionChangeEvent(Int32 newPosition)
        {
            // Handlers run synchronously on the thread that changed the position; with none
            // subscribed nothing happens.
            if (m_TwoWayMotionPositionChange != null)
            {
                m_TwoWayMotionPositionChange(newPosition);
            }
        }

        public virtual Int32 GetPositionTarget()
        {
            return PositionTarget;
        }

        [DeviceAction("SetPositionTarget")]
        public virtual void SetPositionTarget(Int32 newPosition)
        {
            PositionTarget = newPosition;
        }

        public virtual Int32 GetPositionStatus()
        {
            return CurrentPosition;
        }

        /// <summary>
        /// Moves the target by one step through the virtual setter, with up lowering the number: a
        /// target of 60 and a delta of 20 give 40, while PositionStepDown gives 80.
        /// </summary>
        [DeviceAction("PositionStepUp")]
        public void PositionStepUp()
        {
            // This is reversed
            PositionTarget -= PositionStepDelta;
        }

        [DeviceAction("PositionStepDown")]
        public void PositionStepDown()
        {
            // This is reversed
            PositionTarget += PositionStepDelta;
        }

        [DeviceAction("SetPositionStepDelta")]
        public virtual void SetPositionStepDelta(int positionStepDelta)
        {
            // Goes through PositionStepDelta, so the 0 to 100 range check applies.
            PositionStepDelta = positionStepDelta;
        }

        /* Two Way Motion End */

        public virtual Int32 GetInclinationTarget()
        {
            return m_CurrentInclination;
        }

        [DeviceAction("SetInclinationTarget")]
        public virtual void SetInclinationTarget(Int32 Inclination)
        {
            InclinationTarget = Inclination;
        }

        public virtual Int32 GetInclinationStatus()
        {
            return m_CurrentInclination;
        }

        public override void TestDevice()
        {
            ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }

        private void TestDeviceThread(Object param)
        {
            // Open and Close come from the subclass; the 5-second pause runs on the pool thread
            // queued by TestDevice.
            Open();
            Thread.Sleep(5000);
            Close();
        }

        protected void ReadStepDeltaValue(XmlDocument xmlDoc)
        {
            try
            {
                // Searches the whole document, so a Parameter element at any depth counts, and
                // when several DeltaStep parameters match, the last one wins.
                XmlNodeList parameterNodeList = xmlDoc.GetElementsByTagName("Parameter");
                // Parameters present but none with id "DeltaStep" keep the initial delta of 20.
                if (parameterNodeList != null && parameterNodeList.Count > 0)
                {
                    foreach (XmlNode parameterNode in parameterNodeList)
                    {
                        // A DeltaStep parameter without a Value child throws here and lands in the
                        // catch, as does non-numeric text passed to Int32.Parse.
                        if (parameterNode.Attributes["id"] != null
                            && parameterNode.Attributes["id"].Value == "DeltaStep"
                            && !String.IsNullOrEmpty(parameterNode["Value"].InnerText))
                        {
                            // Assigns the field directly, so the 0 to 100 check of
                            // PositionStepDelta is not applied to configured values.
                            m_PositionStepDelta = Int32.Parse(parameterNode["Value"].InnerText);
                        }
                    }
                }
                else
                {
                    // A document with no Parameter elements at all resets the delta to 20.
                    m_PositionStepDelta = 20;
                }
            }
            catch (Exception ex)
            {
                // A null document, a missing Value child or an unparsable number all end here and
                // fall back to 20.
                logger.Error("AExtendedShutter ReadStepDeltaValue", ex);
                m_PositionStepDelta = 20;
            }

        }

        /* Two Way Motion Device End */
        #endregion

        #region Protected methods
        protected override void InitializeDeviceProperties()
        {
            // These keys match the ones the Update setters use; position and inclination start at
            // -1 unless a subclass stored values first.
            m_Properties = new DeviceProperties(m_Urn, BasicType.ExtendedShutterBlind,
                                                new Dictionary<string, object>
                {
                    {CURRENTPOSITION, m_PositionTarget},
                    {"CurrentState", m_CurrentState},
                    {CURRENTINCLINATION, m_CurrentInclination}
                },
                new Dictionary<string, string>());
        }
        #endregion
    }
}
