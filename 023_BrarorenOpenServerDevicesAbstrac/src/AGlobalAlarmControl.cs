using log4net;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    public abstract class AGlobalAlarmControl : ABasicDevice, Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces.IGlobalAlarmControl, Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces.ISecurityDevice
    {
        #region Constants and Fields

        protected const int INDEX_GROUP1 = 1;
        protected const int INDEX_GROUP2 = 2;
        protected const int INDEX_GROUP3 = 3;
        protected const int INDEX_GROUP4 = 4;
        /// <summary>
        /// Logging declaration
        /// </summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.DeviceEngine");

        protected AlarmState m_State;
        protected bool m_StateTarget;
        protected int m_NumberOfAttempts;
        protected ClientSourceType m_CodeClientSource;
        protected string m_Code = "0000";
        protected bool m_UseServerGlobalCode = true;
        protected bool m_StateG1;
        protected bool m_StateTargetG1;
        protected bool m_StateG2;
        protected bool m_StateTargetG2;
        protected bool m_StateG3;
        protected bool m_StateTargetG3;
        protected bool m_StateG4;
        protected bool m_StateTargetG4;
        protected bool m_IsDoorOpened;
        protected bool m_IsAnomaly;
        protected bool m_IsDiscretePreAlarm;
        protected bool m_IsFullPreAlarm;
        protected bool m_IsIntrusion;
        protected bool m_IsIntrusionConfirmed;
        protected bool m_IsAlert;
        protected bool m_IsSilentAlert;
        protected bool m_IsFireAlarm;
        protected bool m_IsTechnicalAlarm;
        protected ISecurityDeviceManager m_SecurityManager;

        /// <summary>
        /// Gets or sets the SecurityManager.
        /// </summary>
        /// <value>
        /// The security manager.
        /// </value>
        public ISecurityDeviceManager SecurityManager
        {
            get
            {
                return m_SecurityManager;
            }
            set
            {
                m_SecurityManager = value;
            }
        }

        /// <summary>
        /// Send action for security device
        /// </summary>
        /// <param name="action">action to process</param>
        public void SendSecurityAction(DeviceAction action)
        {
            try
            {
                Framework.Serialization.GenericSerialization.InvariantCultureStringSerializer serializer = new Framework.Serialization.GenericSerialization.InvariantCultureStringSerializer();

                switch (action.MethodName)
                {
                    case "SetAlarmTarget":
                        if (action.Parameters.Count == 1)
                        {
                            bool newState = serializer.Deserialize<bool>(action.Parameters[0]);
                            StateTarget = newState; // stateTarget action
                        }
                        break;

                    case "SetAlarmGroupTarget":
                        if (action.Parameters.Count == 2)
                        {

                            int idGroup = serializer.Deserialize<int>(action.Parameters[0]);
                            bool newGroupState = serializer.Deserialize<bool>(action.Parameters[1]);
                            switch (idGroup)
                            {
                                case INDEX_GROUP1:
                                    StateTargetG1 = newGroupState;
                                    break;
                                case INDEX_GROUP2:
                                    StateTargetG2 = newGroupState;
                                    break;
                                case INDEX_GROUP3:
                                    StateTargetG3 = newGroupState;
                                    break;
                                case INDEX_GROUP4:
                                    StateTargetG4 = newGroupState;
                                    break;
                                default:
                                    break;
                            }

                        }
                        break;
                }
            }
            catch (Exception e)
            {
                if (LOGGER.IsWarnEnabled)
                {
                    LOGGER.Warn("An error occurred during a SendSecurityDevice operation", e);
                }
            }
        }
        #endregion

        #region Constructor

        protected AGlobalAlarmControl(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, urn, friendlyName)
        {

        }

        protected AGlobalAlarmControl(int deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the current state of the global security ON/OFF.
        /// </summary>
        /// <value>The state.</value>
        public virtual AlarmState State
        {
            get { return m_State; }
            set
            {
                m_State = value;
            }
        }

        public virtual bool StateTarget
        {
            get { return m_StateTarget; }
            set
            {
                m_StateTarget = value;
            }
        }

        /// <summary>
        /// Get and Set State property with update (if value has changed)
        /// </summary>
        public AlarmState StateUpdate
        {
            get { return m_State; }

            set
            {
                if (m_State != value)
                {
                    m_State = value;
                    m_Properties.ModifyPropertyValue("State", m_State);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ####GlobalAlarmControl Event State changed "
                                                    + FriendlyName + " URN : " + Urn + " " + m_State);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the current state of the Group 1 security ON/OFF.
        /// </summary>
        /// <value>The state.</value>
        public virtual bool StateG1
        {
            get { return m_StateG1; }
            set { m_StateG1 = value; }
        }

        /// <summary>
        /// Gets or sets the current state of the Group 1 security ON/OFF.
        /// </summary>
        /// <value>The state.</value>
        public virtual bool StateTargetG1
        {
            get { return m_StateG1; }
            set { m_StateTargetG1 = value; }
        }

        /// <summary>
        /// Get and Set StateG1 property with update (if value has changed)
        /// </summary>
        public bool StateUpdateG1
        {
            get { return m_StateG1; }

            set
            {
                if (m_StateG1 != value)
                {
                    m_StateG1 = value;
                    m_Properties.ModifyPropertyValue(ALARMSTATEG1, m_StateG1);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ###Event GlobalAlarmControl Group 1 State Change " + m_StateG1 + " urn " + Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the current state of the Group 2 security ON/OFF.
        /// </summary>
        /// <value>The state.</value>
        public virtual bool StateG2
        {
            get { return m_StateG2; }
            set { m_StateG2 = value; }
        }

        /// <summary>
        /// Gets or sets the current state of the Group 2 security ON/OFF.
        /// </summary>
        /// <value>The state.</value>
        public virtual bool StateTargetG2
        {
            get { return m_StateG2; }
            set { m_StateTargetG2 = value; }
        }

        /// <summary>
        /// Get and Set StateG2 property with update (if value has changed)
        /// </summary>
        public bool StateUpdateG2
        {
            get { return m_StateG2; }

            set
            {
                if (m_StateG2 != value)
                {
                    m_StateG2 = value;
                    m_Properties.ModifyPropertyValue(ALARMSTATEG2, m_StateG2);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ###Event GlobalAlarmControl Group 2 State Change " + m_StateG2 + " urn " + Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the current state of the Group 3 security ON/OFF.
        /// </summary>
        /// <value>The state.</value>
        public virtual bool StateG3
        {
            get { return m_StateG3; }
            set { m_StateG3 = value; }
        }

        /// <summary>
        /// Gets or sets the current state of the Group 3 security ON/OFF.
        /// </summary>
        /// <value>The state.</value>
        public virtual bool StateTargetG3
        {
            get { return m_StateG3; }
            set { m_StateTargetG3 = value; }
        }

        /// <summary>
        /// Get and Set StateG3 property with update (if value has changed)
        /// </summary>
        public bool StateUpdateG3
        {
            get { return m_StateG3; }

            set
            {
                if (m_StateG3 != value)
                {
                    m_StateG3 = value;
                    m_Properties.ModifyPropertyValue(ALARMSTATEG3, m_StateG3);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ###Event GlobalAlarmControl Group 3 State Change " + m_StateG3 + " urn " + Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the current state of the Group 4 security ON/OFF.
        /// </summary>
        /// <value>The state.</value>
        public virtual bool StateG4
        {
            get { return m_StateG4; }
            set { m_StateG4 = value; }
        }

        /// <summary>
        /// Gets or sets the current state of the Group 4 security ON/OFF.
        /// </summary>
        /// <value>The state.</value>
        public virtual bool StateTargetG4
        {
            get { return m_StateG4; }
            set { m_StateTargetG4 = value; }
        }

        /// <summary>
        /// Get and Set StateG4 property with update (if value has changed)
        /// </summary>
        public bool StateUpdateG4
        {
            get { return m_StateG4; }

            set
            {
                if (m_StateG4 != value)
                {
                    m_StateG4 = value;
                    m_Properties.ModifyPropertyValue(ALARMSTATEG4, m_StateG4);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ###Event GlobalAlarmControl Group 4 State Change " + m_StateG4 + " urn " + Urn);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the door is opened.
        /// </summary>
        /// <value><c>true</c> if the door is opened; otherwise, <c>false</c>.</value>
        public virtual bool IsDoorOpened
        {
            get { return m_IsDoorOpened; }
            set
            {
                if (m_IsDoorOpened != value)
                {
                    m_IsDoorOpened = value;
                    m_Properties.ModifyPropertyValue(DOOROPENED, m_IsDoorOpened);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ####GlobalAlarmControl Event IsDoorOpened changed "
                                                    + FriendlyName + " URN : " + Urn + " " + m_IsDoorOpened);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there is any anomaly.
        /// </summary>
        /// <value><c>true</c> if any anomaly detected; otherwise, <c>false</c>.</value>
        public virtual bool IsAnomaly
        {
            get { return m_IsAnomaly; }
            set
            {
                if (m_IsAnomaly != value)
                {
                    m_IsAnomaly = value;
                    m_Properties.ModifyPropertyValue(ANOMALY, m_IsAnomaly);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ####GlobalAlarmControl Event IsAnomaly changed "
                                                    + FriendlyName + " URN : " + Urn + " " + m_IsAnomaly);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there is a discrete preAlarm.
        /// </summary>
        /// <value><c>true</c> if there is a discrete preAlarm; otherwise, <c>false</c>.</value>
        public virtual bool IsDiscretePreAlarm
        {
            get { return m_IsDiscretePreAlarm; }
            set
            {
                if (m_IsDiscretePreAlarm != value)
                {
                    m_IsDiscretePreAlarm = value;
                    m_Properties.ModifyPropertyValue(DISCRETEPREALARM, m_IsDiscretePreAlarm);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ####GlobalAlarmControl Event IsDiscretePreAlarm changed "
                                                    + FriendlyName + " URN : " + Urn + " " + m_IsDiscretePreAlarm);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there is a full preAlarm.
        /// </summary>
        /// <value><c>true</c> if there is a full preAlarm; otherwise, <c>false</c>.</value>
        public virtual bool IsFullPreAlarm
        {
            get { return m_IsFullPreAlarm; }
            set
            {
                if (m_IsFullPreAlarm != value)
                {
                    m_IsFullPreAlarm = value;
                    m_Properties.ModifyPropertyValue(FULLPREALARM, m_IsFullPreAlarm);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ####GlobalAlarmControl Event IsFullPreAlarm changed "
                                                    + FriendlyName + " URN : " + Urn + " " + m_IsFullPreAlarm);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there is an intrusion.
        /// </summary>
        /// <value><c>true</c> if there is an intrusion; otherwise, <c>false</c>.</value>
        public virtual bool IsIntrusion
        {
            get { return m_IsIntrusion; }
            set
            {
                if (m_IsIntrusion != value)
                {
                    m_IsIntrusion = value;
                    m_Properties.ModifyPropertyValue(INTRUSION, m_IsIntrusion);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ####GlobalAlarmControl Event IsIntrusion changed "
                                                    + FriendlyName + " URN : " + Urn + " " + m_IsIntrusion);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there is any intrusion confirmed.
        /// </summary>
        /// <value><c>true</c> if there is an intrusion confirmed; otherwise, <c>false</c>.</value>
        public virtual bool IsIntrusionConfirmed
        {
            get { return m_IsIntrusionConfirmed; }
            set
            {
                if (m_IsIntrusionConfirmed != value)
                {
                    m_IsIntrusionConfirmed = value;
                    m_Properties.ModifyPropertyValue(INTRUSIONCONFIRMED, m_IsIntrusionConfirmed);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ####GlobalAlarmControl Event IsIntrusionConfirmed changed "
                                                    + FriendlyName + " URN : " + Urn + " " + m_IsIntrusionConfirmed);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there is an alert.
        /// </summary>
        /// <value><c>true</c> if there is an alert; otherwise, <c>false</c>.</value>
        public virtual bool IsAlert
        {
            get { return m_IsAlert; }
            set
            {
                if (m_IsAlert != value)
                {
                    m_IsAlert = value;
                    m_Properties.ModifyPropertyValue(ALERT, m_IsAlert);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ####GlobalAlarmControl Event IsAlert changed "
                                                    + FriendlyName + " URN : " + Urn + " " + m_IsAlert);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there is an silent Alert.
        /// </summary>
        /// <value><c>true</c> if there is a silent Alert; otherwise, <c>false</c>.</value>
        public virtual bool IsSilentAlert
        {
            get { return m_IsSilentAlert; }
            set
            {
                if (m_IsSilentAlert != value)
                {
                    m_IsSilentAlert = value;
                    m_Properties.ModifyPropertyValue(SILENTALERT, m_IsSilentAlert);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ####GlobalAlarmControl Event IsSilentAlert changed "
                                                    + FriendlyName + " URN : " + Urn + " " + m_IsSilentAlert);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there is a fire Alarm.
        /// </summary>
        /// <value><c>true</c> if there is a fire Alarm; otherwise, <c>false</c>.</value>
        public virtual bool IsFireAlarm
        {
            get { return m_IsFireAlarm; }
            set
            {
                if (m_IsFireAlarm != value)
                {
                    m_IsFireAlarm = value;
                    m_Properties.ModifyPropertyValue(FIREALARM, m_IsFireAlarm);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ####GlobalAlarmControl Event IsFireAlarm changed "
                                                    + FriendlyName + " URN : " + Urn + " " + m_IsFireAlarm);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there is a technical alarm.
        /// </summary>
        /// <value>
        ///   <c>true</c> if there is a technical alarm; otherwise, <c>false</c>.
        /// </value>
        public virtual bool IsTechnicalAlarm
        {
            get { return m_IsTechnicalAlarm; }
            set
            {
                if (m_IsTechnicalAlarm != value)
                {
                    m_IsTechnicalAlarm = value;
                    m_Properties.ModifyPropertyValue(TECHNICALALARM, m_IsTechnicalAlarm);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ####GlobalAlarmControl Event IsTechnicalAlarm changed "
                                                    + FriendlyName + " URN : " + Urn + " " + m_IsTechnicalAlarm);
                    }
                }
            }
        }

        #endregion

        #region Methods

        public override void TestDevice()
        {
            // Nothing to test here
        }

        protected override void InitializeDeviceProperties()
        {
            m_Properties = new DeviceProperties(m_Urn, BasicType.GlobalAlarmControl,
                                                new Dictionary<string, object>
                                                {
                                                    {"State", m_State},
                                                    {ALARMSTATEG1, m_StateG1},
                                                    {ALARMSTATEG2, m_StateG2},
                                                    {ALARMSTATEG3, m_StateG3},
                                                    {ALARMSTATEG4, m_StateG4},
                                                    {ANOMALY, m_IsAnomaly},
                                                    {DOOROPENED, m_IsDoorOpened},
                                                    {ALERT, m_IsAlert},
                                                    {SILENTALERT, m_IsSilentAlert},
                                                    {INTRUSION, m_IsIntrusion},
                                                    {INTRUSIONCONFIRMED, m_IsIntrusionConfirmed},
                                                    {DISCRETEPREALARM, m_IsDiscretePreAlarm},
                                                    {FULLPREALARM, m_IsFullPreAlarm},
                                                    {FIREALARM, m_IsFireAlarm},
                                                    {TECHNICALALARM, m_IsTechnicalAlarm},
                                                },
                                                new Dictionary<string, string>());
        }

        public override void PopulateMetadatasOverride(XmlNodeList parameters)
        {
            // remove code from initial load
            base.PopulateMetadatasOverride(parameters);

            if (m_Properties.Metadata.ContainsKey("Code"))
            {
                m_Properties.Metadata.Remove("Code");
            }
        }

        /// <summary>
        /// Check the code regarding to the server configuration and adapt the method to use
        /// </summary>
        /// <param name="userCode">the code to check</param>
        /// <returns>true if code is valid<code>true</code></returns>
        private bool InternalCheckCode(string userCode)
        {
            bool result = false;
            if (InternalCheckCodeFormat(userCode))
            {
                if (m_UseServerGlobalCode)
                {
                    result = m_SecurityManager.CheckGlobalCode(userCode);
                }
                else
                {
                    result = userCode.Equals(m_Code);
                }
            }

            // Set state in Securitymanager
            m_SecurityManager.SetCodeResult(result);

            return result;
        }

        /// <summary>
        /// Change the code regarding the server configuration
        /// </summary>
        /// <param name="oldCode">old code</param>
        /// <param name="newCode">new code</param>
        /// <returns>Return code result <see cref="ChangeCodeResult">ChangeCodeResult</see><code>ChangeCodeResult</code></returns>
        private ChangeCodeResult InternalChangeCode(string oldCode, string newCode)
        {
            // Check old code
            if (!InternalCheckCodeFormat(oldCode))
            {
                return ChangeCodeResult.OldCodeInvalid;
            }

            // Check new code
            if (!InternalCheckCodeFormat(newCode))
            {
                return ChangeCodeResult.NewCodeInvalid;
            }

            if (m_UseServerGlobalCode)
            {
                return m_SecurityManager.ChangeGlobalCode(oldCode, newCode);
            }
            else if (InternalCheckCode(oldCode) && !m_SecurityManager.GetSecurityStatus().IsBlocked)
            {
                m_Code = newCode;
                SetMetadata("Code", m_Code);
                return ChangeCodeResult.Success;
            }
            else
            {
                return ChangeCodeResult.OldCodeInvalid;
            }
        }

        /// <summary>
        /// Check if the format of the code matches the code validation regular expression
        /// </summary>
        /// <param name="code">code to be tested</param>
        /// <returns><p><code>true</code> if code is valid</p></returns>
        private bool InternalCheckCodeFormat(string code)
        {
            return !string.IsNullOrEmpty(code) && CODE_FORMAT_REGEX.IsMatch(code);
        }

        /// <summary>
        /// Check if the the action need to check the alarm state
        /// </summary>
        /// <param name="client">the alarm to check</param>
        /// <returns><code>true</code> if code is needed</returns>
        private bool InternalIsCodeNeeded(ClientType client)
        {
            switch (m_CodeClientSource)
            {
                case ClientSourceType.LocalAndRemote:
                    return (client == ClientType.Mobile) || (client == ClientType.Client);
                case ClientSourceType.Remote:
                    return client == ClientType.Mobile;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Process an action (change state) on the alarmControl after codeCheck
        /// </summary>
        /// <param name="source">client who attempt the action</param>
        /// <param name="code">code attempt</param>
        /// <param name="action">action to be done on the alarmControl</param>
        /// <returns>Return code result <see cref="CheckCodeMethodResult">CheckCodeMethodResult</see><code>CheckCodeMethodResult</code></returns>
        private CheckCodeMethodResult InternalSetAction(ClientType source, string code, Action action)
        {
            CheckCodeMethodResult result = null;
            if (InternalIsCodeNeeded(source))
            {
                result = CheckCode(code);
            }
            else
            {
                result = new CheckCodeMethodResult(true, m_SecurityManager.GetSecurityStatus());
            }

            if (result.IsValid && !result.SecurityStatus.IsBlocked && null != action)
            {
                action();
            }
            return result;
        }

        #endregion

        public override DeviceSendActionResult SendAction(DeviceAction action)
        {
            if (action is SetAlarmGroupTargetDeviceAction)
            {
                SetAlarmGroupTargetDeviceAction specificAction = action as SetAlarmGroupTargetDeviceAction;
                DeviceSendActionResult result = new DeviceSendActionResult(new ResultData { ErrorCode = 0 },
                                                                           null);

                AlarmGroupTargetDataContract parameters = null;
                if (!ProcessAndCheckSpecificActionParameters(specificAction, out parameters))
                {
                    result.ResultData = ManageDeviceCommandError(-50, action.MethodName,
                                                                 DeviceCommandErrorType.SendAction, null);
                }
                else
                {
                    try
                    {
                        result.ActionResult = SetAlarmGroupTarget(parameters);
                    }
                    catch (Exception ex)
                    {
                        result.ResultData = ManageDeviceCommandError(-37,
                                                                     action.MethodName,
                                                                     DeviceCommandErrorType.SendAction, ex);
                    }
                }

                return result;
            }

            return base.SendAction(action);
        }

        private bool ProcessAndCheckSpecificActionParameters(SetAlarmGroupTargetDeviceAction action,
                                                             out AlarmGroupTargetDataContract parameter)
        {
            if ((null == action) || (null == action.GroupStates))
            {
                parameter = null;
                return false;
            }

            string globalCodeSetting = string.Empty;
            if (m_Properties.Metadata.TryGetValue("CodeClientSource", out globalCodeSetting))
            {
                if (!string.IsNullOrEmpty(globalCodeSetting))
                {
                    ClientSourceType globalCodeClientSource =
                        ((ClientSourceType)Enum.Parse(typeof(ClientSourceType), globalCodeSetting, true));
                    if ((globalCodeClientSource == ClientSourceType.LocalAndRemote) && (string.IsNullOrEmpty(action.Code)))
                    {
                        parameter = null;
                        return false;
                    }
                }
            }
            parameter = new AlarmGroupTargetDataContract(action.GroupStates, ClientType.Client, action.Code);
            return true;
        }

        #region IAlarmCodeService

        /// <summary>
        /// Check if the code is valid
        /// </summary>
        /// <param name="userCode">code to be checked</param>
        /// <returns>Return code result <see cref="CheckCodeMethodResult">CheckCodeMethodResult</see><p><code>CheckCodeMethodResult</code></p></returns>
        [Attributes.DeviceAction("CheckCode")]
        public virtual CheckCodeMethodResult CheckCode(string userCode)
        {
            return new CheckCodeMethodResult(InternalCheckCode(userCode), m_SecurityManager.GetSecurityStatus());
        }

        /// <summary>
        /// Change the code.
        /// </summary>
        /// <param name="oldCode">old code to be checked</param>
        /// <param name="newCode">new code to be checked</param>
        /// <returns>Return code result <see cref="ChangeCodeMethodResult">ChangeCodeMethodResult</see><code>ChangeCodeMethodResult</code></returns>
        [Attributes.DeviceAction("ChangeCode")]
        public virtual ChangeCodeMethodResult ChangeCode(string oldCode, string newCode)
        {
            return new ChangeCodeMethodResult(InternalChangeCode(oldCode, newCode));
        }

        #endregion

        #region IGlobalAlarmControlService

        /// <summary>
        /// Get the current alarm state
        /// </summary>
        /// <returns>Return the state of the device <see cref="AlarmState">AlarmState</see><p><code>AlarmState</code></p></returns>
        public AlarmState GetState()
        {
            return m_State;
        }

        /// <summary>
        /// Get the current alarm target value
        /// </summary>
        /// <returns>Return the value of the state <p><code>true</code></p></returns>
        public bool GetTarget()
        {
            return m_StateTarget;
        }

        /// <summary>
        /// Get the status of the global alarm control
        /// </summary>
        /// <returns>Status of the device <see cref="AlarmStatusDataContract">AlarmStatusDataContract</see></returns>
        public AlarmStatusDataContract GetStatus()
        {
            return new AlarmStatusDataContract { IsDoorOpened = m_IsDoorOpened,
                                                 IsAnomaly = m_IsAnomaly,
                                                 IsDiscretePreAlarm = m_IsDiscretePreAlarm,
                                                 IsFullPreAlarm = m_IsFullPreAlarm,
                                                 IsIntrusion = m_IsIntrusion,
                                                 IsIntrusionConfirmed = m_IsIntrusionConfirmed,
                                                 IsAlert = m_IsAlert,
                                                 IsSilentAlert = m_IsSilentAlert,
                                                 IsFireAlarm = m_IsFireAlarm,
                                                 IsTechnicalAlarm = m_IsTechnicalAlarm
            };
        }

        /// <summary>
        /// Get the state of the specified groups
        /// </summary>
        /// <param name="groupIndexes">list of indexes of groups to read</param>
        /// <returns>Array representing the groups states</returns>
        public virtual Dictionary<int, AlarmGroupStatusDataContract> GetGroupState(List<int> groupIndexes)
        {
            return new Dictionary<int, AlarmGroupStatusDataContract>();
        }

        /// <summary>
        /// Set the target state (ON/OFF) of the device
        /// </summary>
        /// <param name="stateTarget">Target state (ON/OFF)</param>
        /// <param name="userCode">code associated with the client</param>
        /// <returns>Return code result <see cref="CheckCodeMethodResult">CheckCodeMethodResult</see><p><code>CheckCodeMethodResult</code></p></returns>
        [Attributes.DeviceAction("SetAlarmTarget")]
        public CheckCodeMethodResult SetAlarmTarget(string userCode, bool stateTarget)
        {
            return SetAlarmTarget(new AlarmTargetDataContract(stateTarget,
                                                              ClientType.Client, userCode));
        }

        /// <summary>
        /// Set the target state regarding the new value associated with the corresponding code check
        /// </summary>
        /// <param name="newTarget">DataContract with all parameters for <code>SetAlarmTarget</code>method</param>
        /// <returns>Return code result <see cref="CheckCodeMethodResult">CheckCodeMethodResult</see><code>CheckCodeMethodResult</code></returns>
        public virtual CheckCodeMethodResult SetAlarmTarget(AlarmTargetDataContract newTarget)
        {
            return InternalSetAction(newTarget.Source, newTarget.Code, () =>
            {
                this.StateTarget = newTarget.StateValue;
            });
        }

        /// <summary>
        /// Get the target state of the groups specified by their indexes
        /// </summary>
        /// <param name="groupIndexes">List of indexes of groups to read</param>
        /// <returns>Array representing the groups targets</returns>
        public Dictionary<int, bool> GetAlarmGroupTarget(List<int> groupIndexes)
        {
            Dictionary<int, bool> result = new Dictionary<int, bool>();

            if (null != groupIndexes && groupIndexes.Count > 0)
            {
                if (groupIndexes.Contains(INDEX_GROUP1))
                {
                    result.Add(INDEX_GROUP1, this.StateTargetG1);
                }

                if (groupIndexes.Contains(INDEX_GROUP2))
                {
                    result.Add(INDEX_GROUP2, this.StateTargetG2);
                }

                if (groupIndexes.Contains(INDEX_GROUP3))
                {
                    result.Add(INDEX_GROUP3, this.StateTargetG3);
                }

                if (groupIndexes.Contains(INDEX_GROUP4))
                {
                    result.Add(INDEX_GROUP4, this.StateTargetG4);
                }
            }

            return result;
        }

        /// <summary>
        /// Set the target state (ON/OFF) of the groups specified by their indexes
        /// </summary>
        /// <param name="newGroupTarget">DataContract with the new group targets and the code associated with the client</param>
        /// <returns>Return code result <see cref="CheckCodeMethodResult">CheckCodeMethodResult</see><p><code>CheckCodeMethodResult</code></p></returns>
        [Attributes.DeviceAction("SetAlarmGroupTarget")]
        public CheckCodeMethodResult SetAlarmGroupTarget(AlarmGroupTargetDataContract newGroupTarget)
        {
            return InternalSetAction(newGroupTarget.Source, newGroupTarget.Code, () =>
            {
                if (newGroupTarget.GroupStateValue.ContainsKey(1))
                {
                    this.StateTargetG1 = newGroupTarget.GroupStateValue[1];
                }

                if (newGroupTarget.GroupStateValue.ContainsKey(2))
                {
                    this.StateTargetG2 = newGroupTarget.GroupStateValue[2];
                }

                if (newGroupTarget.GroupStateValue.ContainsKey(3))
                {
                    this.StateTargetG3 = newGroupTarget.GroupStateValue[3];
                }

                if (newGroupTarget.GroupStateValue.ContainsKey(4))
                {
                    this.StateTargetG4 = newGroupTarget.GroupStateValue[4];
                }
            });
        }
        #endregion // IGlobalAlarmControlService

        #region private fields
        private static Regex CODE_FORMAT_REGEX = new Regex(Braroren.Framework.Validators.Validator.RegularExpressions.CODE);
        #endregion // private fields
    }
}
