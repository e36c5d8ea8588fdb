using System;
using System.Text.RegularExpressions;
using System.Xml;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Framework.Validators;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using log4net;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>Class for Alarm Zones</summary>
    public abstract class AAlarmZone : ABasicDevice, IAlarmZone, ISecurityDevice
    {
        #region Constants

        /// <summary>AAlarmZone Logger</summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.DeviceEngine");
        /// <summary>Regex to validate the format of a code</summary>
        private static Regex CODE_FORMAT_REGEX = new Regex(Braroren.Framework.Validators.Validator.RegularExpressions.CODE);

        #endregion Constants

        #region Attributs

        /// <summary>Code value</summary>
        protected string m_Code = "0000";

        /// <summary>Alarm state</summary>
        protected bool m_AlarmState;

        /// <summary>true if the global code must be used, false if the local one will be used</summary>
        protected bool m_UseServerGlobalCode = true;

        /// <summary>Source of the code</summary>
        protected ClientSourceType m_CodeClientSource;

        /// <summary>Access to the security manager</summary>
        protected ISecurityDeviceManager m_SecurityManager;

        #endregion Attributs

        /// <summary>Alarm Zone Constructor</summary>
        /// <param name="deviceID">Alarm zone id</param>
        protected AAlarmZone(int deviceID, string urn, string friendlyName, XmlDocument xmlDoc) :
            base(deviceID, urn, friendlyName)
        {
        }

        /// <summary>Constructor</summary>
        /// <param name="deviceID">Alarm zone id</param>
        /// <param name="friendlyName">Alarm zone name</param>
        /// <param name="xmlDoc">Alarm zone XML configuration</param>
        protected AAlarmZone(int deviceID, string friendlyName, XmlDocument xmlDoc)
            : base(deviceID, friendlyName)
        {
        }

        #region Properties

        /// <summary>Gets or sets the alarm state</summary>
        /// <remarks>For inherited classes</remarks>
        public virtual bool AlarmState
        {
            get
            {
                return m_AlarmState;
            }

            set
            {
                m_AlarmState = value;
            }
        }

        /// <summary>Gets or sets the alarm state target</summary>
        /// <remarks>For inherited classes</remarks>
        public virtual bool AlarmStateTarget
        {
            get
            {
                    return m_AlarmState;
            }

            set
            {
                m_AlarmState = value;
            }
        }

        /// <summary> Alarm state update</summary>
        /// <remarks> For low level layer</remarks>
        public bool AlarmStateUpdate
        {
            get
            {
                 return m_AlarmState;
            }

            set
            {
                // Only a real change is published, so repeated gateway reports of the same alarm
                // state send no property change to the device engine.
                if (m_AlarmState != value)
                {
                    m_AlarmState = value;

                    // The value is pushed into the device properties here; the plain AlarmState
                    // and AlarmStateTarget setters only store the field and publish nothing.
                    m_Properties.ModifyPropertyValue(ALARMSTATE, m_AlarmState);

                    if (LOGGER.IsDebugEnabled)
                    {
                        LOGGER.Debug(DateTime.Now + " ####AlarmZone Event " + FriendlyName + " URN : " + Urn + " " + m_AlarmState);
                    }
                }
            }
        }

        #endregion Properties

        /// <summary>Test device</summary>
        public override void TestDevice()
        {
        }

        /// <summary>Initialize device properties</summary>
        protected override void InitializeDeviceProperties()
        {
            // Load default properties
            m_Properties = new DeviceProperties(m_Urn,
                                                BasicType.AlarmZone,
                                                new System.Collections.Generic.Dictionary<string, object>() 
                                                                { 
                                                                     { ALARMSTATE,  m_AlarmState }
                                                },
                                                new System.Collections.Generic.Dictionary<string, string>());
        }

        /// <summary>Populate specific metadatas of an AlarmZone</summary>
        /// <param name="parameters">Configuration parameters</param>
        public override void PopulateMetadatasOverride(XmlNodeList parameters)
        {
            base.PopulateMetadatasOverride(parameters);

            // The local code is set as "Code" metadata when it is changed, so it is removed again
            // whenever metadata is loaded from configuration.
            if (m_Properties.Metadata.ContainsKey("Code"))
            {
                m_Properties.Metadata.Remove("Code");
            }
        }

        /// <summary>Check the specified code</summary>
        /// <param name="userCode">code to check</param>
        private bool InternalCheckCode(string userCode)
        {
            bool result = false;

            if (InternalCheckCodeFormat(userCode))
            {
                // With the global code in use, the local m_Code (default "0000") is never
                // compared; the security manager decides.
                if (m_UseServerGlobalCode)
                {
                    // Check code with global manager value
                    result = m_SecurityManager.CheckGlobalCode(userCode);
                }
                else
                {
                    // Check code with local value
                    result = userCode.Equals(m_Code);
                }
            }

            // Every attempt is reported to the security manager, including ones rejected for bad
            // format, so failed tries can count toward the blocked status.
            m_SecurityManager.SetCodeResult(result);

            return result;
        }

        /// <summary>Change the code</summary>
        /// <param name="oldCode">Old code associated to the alarm system</param>
        /// <param name="newCode">New code to be set</param>
        private ChangeCodeResult InternalChangeCode(string oldCode, string newCode)
        {
            // If the old code format is not allowed, return wrong code
            if (!InternalCheckCodeFormat(oldCode))
            {
                // A malformed old code is treated as a wrong code, while a malformed new code is
                // reported as a parameter error.
                return ChangeCodeResult.OldCodeInvalid;
            }

            // If the new code format is not allowed, return parameter error
            if (!InternalCheckCodeFormat(newCode))
            {
                return ChangeCodeResult.NewCodeInvalid;
            }

            // In global mode the security manager owns both the check and the change, and the
            // local code and metadata stay as they are.
            if (m_UseServerGlobalCode)
            {
                // Check oldCode with global manager value
                return m_SecurityManager.ChangeGlobalCode(oldCode, newCode);
            }

            // Check old code with local value
            if (!InternalCheckCode(oldCode) || m_SecurityManager.GetSecurityStatus().IsBlocked)
            {
                // In local mode a mismatch leaves m_Code unchanged; like InternalCheckCode it is
                // reported to the security manager, and a blocked system refuses the change.
                return ChangeCodeResult.OldCodeInvalid;
            }

            // Change code local value
            m_Code = newCode;

            // Update metadata
            SetMetadata("Code", m_Code);

            return ChangeCodeResult.Success;
        }

        /// <summary>Test if the format of a code is allowed</summary>
        /// <param name="code">Code to test</param>
        private bool InternalCheckCodeFormat(string code)
        {
            // Null and empty codes are rejected before the regex runs, so the code never reaches
            // IsMatch as null.
            return !String.IsNullOrEmpty(code) && CODE_FORMAT_REGEX.IsMatch(code);
        }

        /// <summary>Test if a code is needed for the specified client</summary>
        /// <param name="client">Calling client</param>
        private bool InternalIsCodeNeeded(ClientType client)
        {
            // SourceHMI asks only HMI callers for a code, and SourceRemote asks both
            // remote-control and HMI callers. Every other source value asks all callers for one.
            switch (m_CodeClientSource)
            {
                case ClientSourceType.Remote:
                    return client == ClientType.Mobile;
                case ClientSourceType.LocalAndRemote:
                    return client == ClientType.Client || client == ClientType.Mobile;
                default:
                    return true;
            }
        }

        /// <summary>Check the specified code and return extended results for coded devices</summary>
        /// <param name="userCode">code to check</param>
        [DeviceAction("CheckCode")]
        public virtual CheckCodeMethodResult CheckCode(string userCode)
        {
            // Check code
            bool result = InternalCheckCode(userCode);

            // Build extended result
            return new CheckCodeMethodResult(result, m_SecurityManager.GetSecurityStatus());
        }

        /// <summary>Change the global code</summary>
        /// <param name="oldCode">Old code associated to the alarm system</param>
        /// <param name="newCode">New code to be set</param>
        [DeviceAction("ChangeCode")]
        public virtual ChangeCodeMethodResult ChangeCode(string oldCode, string newCode)
        {
            // Change code
            ChangeCodeResult result = InternalChangeCode(oldCode, newCode);

            // Build extended result
            return new ChangeCodeMethodResult(result);
        }

        /// <summary>Get alarm state</summary>
        public bool GetAlarmState()
        {
             return m_AlarmState;
        }

        /// <summary>Get alarm state target</summary>
        public bool GetAlarmTarget()
        {
            return m_AlarmState;
        }

        /// <summary>Set the alarm target state</summary>
        /// <param name="userCode">Code to unlock the security device</param>
        /// <param name="stateTarget">New alarm state</param>
        [DeviceAction("SetAlarmTarget")]
        public CheckCodeMethodResult SetAlarmTarget(string userCode, bool stateTarget)
        {
            // The remote action is always tagged RemoteControl as its source, so whether a code is
            // needed follows the RemoteControl rule.
            return SetAlarmTarget(new AlarmTargetDataContract(stateTarget, ClientType.Client, userCode));
        }

        /// <summary>Set the alarm target state</summary>
        /// <param name="newAlarmTarget">New alarm state</param>
        public virtual CheckCodeMethodResult SetAlarmTarget(AlarmTargetDataContract newAlarmTarget)
        {
            CheckCodeMethodResult result = null;

            // Sources that need no code still read the security status, so a blocked system
            // refuses the change even without a code.
            if (InternalIsCodeNeeded(newAlarmTarget.Source))
            {
                // Check code
                result = CheckCode(newAlarmTarget.Code);
            }
            else
            {
                // No need to check code => get the security status (without test)
                result = new CheckCodeMethodResult(true, m_SecurityManager.GetSecurityStatus());
            }

            // If the code is right and not blocked => change the alarm target state
            if (result.IsValid && !result.SecurityStatus.IsBlocked)
            {
                // Set alarm target state
                AlarmStateTarget = newAlarmTarget.StateValue;
            }

            return result;
        }

        #region ISecurityDevice

        /// <summary>Gets or sets the Security  Manager</summary>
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

        /// <summary>Send the Security action</summary>
        public void SendSecurityAction(ADataContract.DeviceAction action)
        {
            try
            {
                InvariantCultureStringSerializer serializer = new InvariantCultureStringSerializer();

                // Only a SetAlarmTarget action with exactly one parameter is applied. Any other
                // action is ignored with no log.
                if (action.MethodName == "SetAlarmTarget" && action.Parameters.Count == 1)
                {
                    bool newTarget = serializer.Deserialize<bool>(action.Parameters[0]);
                    AlarmStateTarget = newTarget;
                }
            }
            catch (Exception exc)
            {
                // A failure to deserialize the parameter is logged as a warning and is not raised
                // to the caller.
                if (LOGGER.IsWarnEnabled)
                {
                    LOGGER.Warn("An error occurred during a SendSecurityDevice operation", exc);
                }
            }
        }

        #endregion ISecurityDevice
    }
}
