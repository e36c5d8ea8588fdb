using System;
using log4net;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;

namespace Braroren.Open.Server.Engine.DeviceEngine
{
    public class SecurityDeviceManager : Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.ISecurityDeviceManager
    {
        #region Fields

        /// <summary>
        /// Static field initializers run in textual order, but BLOCK_TIMEOUT_DELAY is a const, so
        /// it is inlined and this yields five minutes, not zero.
        /// </summary>
        public static TimeSpan BLOCKING_TIMEOUT = TimeSpan.FromMinutes(BLOCK_TIMEOUT_DELAY);
        private const int BLOCK_TIMEOUT_DELAY = 5;
        private const int MAX_NUMBEROFATTEMPTS = 5;
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine");
        private string m_GlobalCode;
        private int m_NumberOfAttempts;
        private SecurityBlockingDoneMessage m_CurrentBlockingDoneMessage;

        #endregion

        #region Ctor/Dtor

        /// <summary>
        /// Class constructor
        /// </summary>
        public SecurityDeviceManager()
        {
            // The counter counts down the tries still allowed: it starts at 5, each wrong code
            // takes one, and 0 means blocked.
            m_NumberOfAttempts = MAX_NUMBEROFATTEMPTS;
            // The handler keeps the cached code in step with later server updates; Clean must
            // remove it, or the data layer keeps this instance alive.
            Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.ServerChanged += new Braroren.Open.Server.DAL.DALInterfaces.DataSourceChangedEventHandler<Common.BusinessLayer.BusinessObjects.ServerBOV4>(DataLayer_ServerChanged);
            this.ReadGlobalCode();
        }

        /// <summary>
        /// Used to clean object
        /// </summary>
        public void Clean()
        {
            // Removing a new delegate works because delegate equality compares target and method,
            // so this matches the one added in the constructor.
            Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.ServerChanged -= new Braroren.Open.Server.DAL.DALInterfaces.DataSourceChangedEventHandler<Common.BusinessLayer.BusinessObjects.ServerBOV4>(DataLayer_ServerChanged);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Used to generate an instance of SecurityBlockingDoneMessage
        /// </summary>
        /// <returns></returns>
        public SecurityBlockingDoneMessage GenerateSecurityBlockingDoneMessage()
        {
            // Only one unblock message may be pending; while one exists, callers get null and must
            // not start another blocking timer.
            if (m_CurrentBlockingDoneMessage != null)
                return null;//only one active SecurityBlockingDoneMessage is allowed
            m_CurrentBlockingDoneMessage = new SecurityBlockingDoneMessage();
            return m_CurrentBlockingDoneMessage;
        }

        /// <summary>
        /// Used to treat a messaage received from the timer to unblock the security controls
        /// </summary>
        /// <param name="message"></param>
        public void TreatSecurityMessage(SecurityActionMessage message)
        {
            if (message is SecurityBlockingDoneMessage)
            {
                // Only the pending message's Id unblocks, so stale or duplicate timer messages are
                // ignored.
                if (m_CurrentBlockingDoneMessage != null && m_CurrentBlockingDoneMessage.Id == message.Id)
                {
                    this.ResetSecurityStatus();
                    m_CurrentBlockingDoneMessage = null;
                }
            }
        }

        private void UpdateSecurityStatus()
        {
            // Stops at 0, so extra wrong tries while blocked never drive the counter negative or
            // fire events.
            if (m_NumberOfAttempts > 0)
            {
                m_NumberOfAttempts--;
                FireSecurityStatusChangeEvent();
            }
        }

        private void ResetSecurityStatus()
        {
            //Only if it serves a purpose
            if (m_NumberOfAttempts >= 0)
            {
                // Also refires the event when the counter is already at 5, so listeners see a
                // status even without change.
                m_NumberOfAttempts = MAX_NUMBEROFATTEMPTS;
                FireSecurityStatusChangeEvent();
            }
        }

        #endregion

        #region Information Section

        /// <summary>
        /// Used to read the global code
        /// </summary>
        private void ReadGlobalCode()
        {
            try
            {
                Common.BusinessLayer.BusinessObjects.ServerBOV4 serv = Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetExDServer();
                // On failure the previous cached code is kept; if none was ever read it stays null
                // and every check fails.
                this.m_GlobalCode = serv.SecurityGlobalCode;
            }
            catch (Exception ex)
            {
                logger.Error("SecurityDeviceManager ReadGlobalCode", ex);
            }
        }

        /// <summary>
        /// Used to update the global code
        /// </summary>
        /// <param name="newCode">Called by change global code method</param>
        private bool SetGlobalCode(string newCode)
        {
            try
            {
                Common.BusinessLayer.BusinessObjects.ServerBOV4 serv = Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.GetExDServer();
                // All other server fields are read back and rewritten unchanged, so only the code
                // changes; the cache is refreshed by the ServerChanged update, not here.
                Braroren.Open.Server.DAL.DALAccessor.DALAccessor.Instance.DataLayer.SetExDServer(serv.Name, serv.Longitude, serv.Latitude, serv.CityName, serv.IsPublicationAutomatic, serv.IsRemoteAccessActivated, serv.CurrencySymbol, 
                    newCode, serv.GasCoefficient);
                return true;
            }
            catch (Exception ex)
            {
                logger.Error("SecurityDeviceManager SetGlobalCode", ex);
                return false;
            }
        }

        /// <summary>
        /// Treat Server update from DAL !
        /// </summary>
        /// <param name="sourceEvent"></param>
        /// <param name="source"></param>
        private void DataLayer_ServerChanged(Common.Enumerations.ChangeActionEvent sourceEvent, Common.BusinessLayer.BusinessObjects.ServerBOV4 source)
        {
            switch (sourceEvent)
            {
                case Common.Enumerations.ChangeActionEvent.Update:
                    m_GlobalCode = source.SecurityGlobalCode;
                    break;
            }
        }

        /// <summary>
        /// Used to change the global code
        /// </summary>
        /// <param name="newCode">Called by message 47 treatment</param>
        public Common.Enumerations.ChangeCodeResult ChangeGlobalCode(string oldCode, string newCode)
        {
            // The old code counts as a try, and a blocked system refuses the change.
            bool codeValid = CheckGlobalCode(oldCode);
            SetCodeResult(codeValid);
            if (codeValid && m_NumberOfAttempts > 0)
            {
                if (SetGlobalCode(newCode))
                    return Common.Enumerations.ChangeCodeResult.OK;
                else
                    return Common.Enumerations.ChangeCodeResult.ErrorInSQLExecution;
            }
            return Common.Enumerations.ChangeCodeResult.CodeFormerNOK;
        }

        /// <summary>
        /// Used to check a user code
        /// </summary>
        /// <param name="userCode"></param>
        /// <returns>True if OK</returns>
        public bool CheckGlobalCode(string userCode)
        {
            // Null or empty input never matches, even if the stored code is empty; comparison is
            // ordinal and case-sensitive.
            return (!string.IsNullOrEmpty(userCode) && userCode.Equals(this.m_GlobalCode));
        }

        /// <summary>
        /// Used to return the current security status
        /// </summary>
        /// <returns></returns>
        public Devices.AbstractDevices.ADataContract.SecurityStatusDataContract GetSecurityStatus()
        {
            // Blocked exactly when no tries remain; the count is sent too so clients can show
            // remaining tries.
            return new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SecurityStatusDataContract(m_NumberOfAttempts == 0, m_NumberOfAttempts);
        }

        /// <summary>
        /// Used to signal a state change it is called by the current code changer
        /// </summary>
        public event Action<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SecurityStatusDataContract> SecurityStatusChange;

        private void FireSecurityStatusChangeEvent()
        {
            if (SecurityStatusChange != null)
            {
                SecurityStatusChange(GetSecurityStatus());
            }
        }

        /// <summary>
        /// Used to set the result of security code control
        /// </summary>
        /// <param name="codeValid"></param>
        public void SetCodeResult(bool codeValid)
        {
            // A valid code while blocked (0 tries left) still counts as a wrong try, so the block
            // lasts until the timer message arrives.
            if (codeValid && m_NumberOfAttempts > 0)
                ResetSecurityStatus();
            else
                UpdateSecurityStatus();
        }
        #endregion
    }
}
