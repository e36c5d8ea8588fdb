/*
 * Models a shutter that reports a motion state and a numeric position, leaving the Open, Close and
 * Stop commands to derived classes. One field, m_PositionTarget, backs both the requested and the
 * reported position, so CurrentPosition, PositionTarget and GetPositionStatus all read the same
 * value. CurrentPositionUpdate and CurrentStateUpdate are the publishing paths: on a change, each
 * writes the property store and fires the matching event. Step commands move the target by a step
 * size read from a DeltaStep parameter in the device XML, falling back to 20.
 */
#region

using System;
using System.Collections.Generic;
using System.Xml;
using log4net;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Common.Enumerations;

#endregion

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class AExtendedShutter : ABasicDevice, IExtendedShutter
    {
        /// <summary>
        /// Stays Unknown until a state update assigns something else.
        /// </summary>
        protected ShutterState m_CurrentState = ShutterState.Unknown;

        protected int m_PositionStepDelta = 20;

        /// <summary>
        /// Set to -1 until a position is set or reported. It backs current position, target
        /// position and the CurrentPosition property.
        /// </summary>
        protected int m_PositionTarget = -1;

        protected bool m_GroupAggregationExclusion;

        [Attributes.DeviceAction("Open")]
        public abstract void Open();

        [Attributes.DeviceAction("Close")]
        public abstract void Close();

        [Attributes.DeviceAction("Stop")]
        public abstract void Stop();

        /// <summary>
        /// Reads and writes the same field as PositionTarget, so a written target is immediately
        /// returned as the current position.
        /// </summary>
        public virtual int CurrentPosition 
        { 
            get { return m_PositionTarget;}
            set { m_PositionTarget = value;}
        }

        public int CurrentPositionUpdate
        {
            get { return this.m_PositionTarget; }
            set
            {
                // Only a change is published. The property store is written first, then
                // TwoWayMotionPositionChange is fired with the new position.
                if (this.m_PositionTarget != value)
                {
                    this.m_PositionTarget = value;

                    m_Properties.ModifyPropertyValue(CURRENTPOSITION, this.m_PositionTarget);

                    FireTwoWayMotionPositionChangeEvent(this.m_PositionTarget);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " Shutter Position Event : " + this.m_PositionTarget);
                    }
                }
            }
        }

        public ShutterState CurrentStateUpdate
        {
            get { return this.m_CurrentState; }
            set
            {
                // Only a change is published: the property store gets CurrentState, then
                // TwoWayMotionStatusChange fires with the new state.
                if (this.m_CurrentState != value)
                {
                    this.m_CurrentState = value;

                    m_Properties.ModifyPropertyValue("CurrentState", this.m_CurrentState);

                    FireTwoWayMotionStatusChangeEvent(this.m_CurrentState);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug(DateTime.Now + " Shutter State Event : " + this.m_CurrentState);
                    }
                }
            }
        }

        public virtual int PositionStepDelta
        {
            get { return m_PositionStepDelta; }

            set
            {
                // Values outside 0 to 100 are ignored and the previous step is kept.
                if (value >= 0 && value <= 100)
                    m_PositionStepDelta = value;
            }
        }

        public virtual int PositionTarget
        {
            get { return m_PositionTarget; }
            set { m_PositionTarget = value;}
        }

        protected AExtendedShutter(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc) : base(deviceID, urn, friendlyName)
        {
            ReadStepDeltaValue(xmlDoc);
        }

        protected AExtendedShutter(int deviceID, string friendlyName, XmlDocument xmlDoc) : base(deviceID, friendlyName)
        {
           ReadStepDeltaValue(xmlDoc);
        }

        public override void TestDevice()
        {
            System.Threading.ThreadPool.QueueUserWorkItem(TestDeviceThread);
        }

        /// <summary>
        /// The last DeltaStep parameter with non-empty Value text wins and is parsed as an Int32.
        /// It is written straight to the field, bypassing the 0 to 100 check of PositionStepDelta.
        /// With no Parameter elements the step is 20. Any exception, such as a missing Value child
        /// or non-numeric text, is logged and resets the step to 20.
        /// </summary>
        protected void ReadStepDeltaValue(XmlDocument xmlDoc)
        {
            try
            {
                var parameters = xmlDoc.GetElementsByTagName("Parameter");

                if (parameters != null && parameters.Count > 0)
                {
                    foreach (XmlNode parameter in parameters)
                        if (parameter.Attributes["id"] != null && parameter.Attributes["id"].Value == "DeltaStep" && !string.IsNullOrEmpty(parameter["Value"].InnerText))
                        {
                            m_PositionStepDelta = Int32.Parse(parameter["Value"].InnerText);
                        }
                }
                else
                    m_PositionStepDelta = 20;
            }
            catch (Exception ex)
            {
                logger.Error("AExtendedShutter ReadStepDeltaValue", ex);
                m_PositionStepDelta = 20;
            }
        }

        private void TestDeviceThread(object param)
        {
            // Runs on a thread-pool thread: calls Open, waits five seconds, then calls Close. What
            // those calls do is left to the derived class.
            this.Open();
            System.Threading.Thread.Sleep(5000);
            Close();
        }

        public event Action<ShutterState> TwoWayMotionStatusChange;

        public event Action<int> TwoWayMotionPositionChange;

        public virtual ShutterState GetStatus()
        {
            return this.m_CurrentState;
        }

        public ShutterStateMode GetShutterStateMode()
        {
            // Fixed and not virtual: this class always reports Position mode and, below, position
            // enabled as true.
            return ShutterStateMode.Position;
        }

        public bool GetPositionEnabled()
        {
            return true;
        }

        public virtual void FireTwoWayMotionStatusChangeEvent(ShutterState newStatus)
        {
            // Subscribers are called only when at least one is attached; with none, the call does
            // nothing.
            if (TwoWayMotionStatusChange != null)
                TwoWayMotionStatusChange(newStatus);
        }

        public virtual void FireTwoWayMotionPositionChangeEvent(int newPosition)
        {
            if (TwoWayMotionPositionChange != null)
                TwoWayMotionPositionChange(newPosition);
        }

        public virtual int GetPositionTarget()
        {
            return this.PositionTarget;
        }

        [Attributes.DeviceAction("SetPositionTarget")]
        public virtual void SetPositionTarget(int newPosition)
        {
            this.PositionTarget = newPosition;
        }

        public int GetPositionStatus()
        {
            return this.CurrentPosition;
        }

        [Attributes.DeviceAction("PositionStepUp")]
        public void PositionStepUp()
        {
            // Stepping up subtracts the step: position 60 with step 20 becomes 40. No range clamp
            // is applied here, so 10 becomes -10.
            this.PositionTarget -= this.PositionStepDelta;
        }

        [Attributes.DeviceAction("PositionStepDown")]
        public void PositionStepDown()
        {
            // Stepping down adds the step: 40 becomes 60, and from the initial -1 it becomes 19.
            this.PositionTarget += this.PositionStepDelta;
        }

        [Attributes.DeviceAction("SetPositionStepDelta")]
        public virtual void SetPositionStepDelta(int positionStepDelta)
        {
            this.PositionStepDelta = positionStepDelta;
        }

        protected override void InitializeDeviceProperties()
        {
            // Seeds the store from the current fields under the same keys that the update setters
            // modify later.
            var pDict = new Dictionary<string, object>();
            pDict.Add(CURRENTPOSITION, this.m_PositionTarget);
            pDict.Add("CurrentState", this.m_CurrentState);

            m_Properties = new DeviceProperties(m_Urn, Braroren.Open.Common.Enumerations.BasicType.Shutter, pDict, new Dictionary<string, string>());
        }

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");
    }
}
