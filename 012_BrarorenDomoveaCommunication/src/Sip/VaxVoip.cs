/*
 * Wraps a VaxVoIP SIP user-agent COM object as a multi-line softphone. VaxInitObject initializes
 * the agent, opens and configures the lines, and afterwards calls are dialed, accepted, ignored,
 * rejected or hung up by line number. The latest incoming caller is kept in one shared Caller
 * field. OnIncomingCall fills it, Disconnect and OnIncomingCallRingingStop clear it, and the
 * accept and reject paths read its call ID. Before each dial, accept, ignore, reject or hang-up,
 * audio devices are counted through winmm, and listeners learn registration, dialing,
 * incoming-call and device state only through the internal events.
 */
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Interfaces;
using CommonServiceLocator;
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using VAXSIPUSERAGENTCOMLib;

namespace Braroren.Domovea.Communication.Sip
{
    internal sealed class VaxVoip
    {
        #region Field

        /// <summary>
        /// Vax object
        /// </summary>
        private readonly VaxVoIPSIP m_ObjVaxVoIpsip;

        /// <summary>
        /// TotalLine
        /// </summary>
        private int m_TotalLine;

        /// <summary>
        /// Caller ID
        /// </summary>
        private Caller m_CallerId;

        /// <summary>
        /// Nb speaker
        /// </summary>
        private int m_NbSpk;

        /// <summary>
        /// Nb mic
        /// </summary>
        private int m_NbMic;

        /// <summary>
        /// Logger service
        /// </summary>
        private ILoggerService m_LoggerService;

        /// <summary>
        /// Ring tone service
        /// </summary>
        private IRingToneService m_RingTone;

        #endregion Field

        #region Event

        #region Events

        /// <summary>
        /// Raised with true when OnIncomingCall stores a new caller, and with false when a call is
        /// accepted, ignored, rejected, taken off or disconnected.
        /// </summary>
        internal event IsComingCallChangedEvent IsComingCallChanged;

        /// <summary>
        /// Carries the value of Status after each registration change that notifies, and after
        /// UnInitialize.
        /// </summary>
        internal event IsRegisterChangedEvent IsRegisterChanged;

        /// <summary>
        /// Raised with true only after a successful dial or accept; every other call action raises
        /// it with false.
        /// </summary>
        internal event IsOnDialChangedEvent IsOnDialChanged;

        /// <summary>
        /// Raised on every CheckMicAndSpk call, whether or not the device state changed.
        /// </summary>
        internal event HasMicAndSpkChangedEvent HasMicAndSpkChanged;

        /// <summary>
        /// Raised only after the ringtone is stopped and the caller is cleared.
        /// </summary>
        internal event IncomingCallRingingStopEvent OnIncomingCallRingingStopEvent;

        #endregion Events

        #region Delegates

        internal delegate void IsComingCallChangedEvent(bool status);

        internal delegate void IsRegisterChangedEvent(bool status);

        internal delegate void IsOnDialChangedEvent(bool isOnDial);

        internal delegate void HasMicAndSpkChangedEvent(bool hasMicAndSpk);

        internal delegate void IncomingCallRingingStopEvent(string callId);

        #endregion Delegates

        #endregion Event

        #region Dependency call Win32 library

        /// <summary>
        /// Returns the count of waveform input devices; CheckMicAndSpk treats zero or less as no
        /// microphone.
        /// </summary>
        [DllImport("winmm.dll")]
        public static extern int waveInGetNumDevs();

        [DllImport("winmm.dll")]
        public static extern int waveOutGetNumDevs();

        #endregion Dependency call Win32 library

        #region Properties

        internal Caller Caller
        {
            get
            {
                return m_CallerId;
            }
            set
            {
                m_CallerId = value;
            }
        }

        /// <summary>
        /// Registration flag. It is true after a successful register and while an unregister is
        /// pending or has failed, and false after a successful unregister, during and after failed
        /// register attempts, and after UnInitialize.
        /// </summary>
        internal bool Status
        {
            get;
            set;
        }

        internal IRingToneService VaxRingTone
        {
            get
            {
                // Resolved from ServiceLocator.Current on first use and then cached, so the
                // locator must be configured before the first ring, accept or reject, and later
                // locator changes are not seen.
                return m_RingTone ?? (m_RingTone = ServiceLocator.Current.GetInstance<IRingToneService>());
            }
        }

        internal ILoggerService LoggerService
        {
            get
            {
                // Resolved lazily and cached in the same way as the ringtone service;
                // ShowErrorMessage and every event handler depend on it.
                return m_LoggerService ?? (m_LoggerService = ServiceLocator.Current.GetInstance<ILoggerService>());
            }
        }

        #endregion Properties

        #region Dependency ASK Method

        internal int GetVaxObjectError()
        {
            return m_ObjVaxVoIpsip.GetVaxObjectError();
        }

        internal void UnInitialize()
        {
            // Status is set to false and listeners are notified straight after the agent is
            // released, without waiting for any unregister callback.
            m_ObjVaxVoIpsip.UnInitialize();
            Status = false;
            ExecuteIsRegisterChangedSafe(Status);
        }

        #endregion Dependency ASK Method

        #region Dependency CANCEL Method

        private bool Disconnect(int nLineNo)
        {
            // The caller is cleared whatever the result, so a failed disconnect still leaves no
            // call ID for a later accept or reject.
            var bRes = Convert.ToBoolean(m_ObjVaxVoIpsip.Disconnect(nLineNo));
            m_CallerId.Clear();
            if (!bRes)
            {
                ShowErrorMessage();
            }

            return bRes;
        }

        #endregion Dependency CANCEL Method

        #region Custom Method

        /// <summary>
        /// Order matters: the agent must be initialized before lines can be opened, and the
        /// per-line DTMF and AMD setup needs the lines open. Returns false at the first failing
        /// stage and leaves the later setup undone.
        /// </summary>
        internal bool VaxInitObject(string sDisplayName, string sLogin, string sLoginPwd, string sDomainRealm,
            string sSipProxy, bool bUseSoundDevice, int nTotalLine)
        {
            // Not bound to a listen IP, port -1, and no outbound proxy; only the caller's
            // credentials, realm, proxy, sound-device flag and line count are supplied.
            if (!InitializeEx(false, string.Empty, -1, sDisplayName, sLogin, sLoginPwd, sDomainRealm, sSipProxy, string.Empty, bUseSoundDevice, nTotalLine))
            {
                ShowErrorMessage();
                return false;
            }
            if (!(OpenLines(nTotalLine)))
            {
                return false;
            }

            // Stored only after every line opened, because the per-line loops below iterate up to
            // this field; on failure it keeps its previous value.
            m_TotalLine = nTotalLine;
            EnableForceInfoDtmfOnLines();
            DetectAmdOnLines();
            CheckMicAndSpk();

            m_ObjVaxVoIpsip.ActivateQosSIP(5);
            m_ObjVaxVoIpsip.EnableMicBoost();
            m_ObjVaxVoIpsip.EnableEchoNoiseCancellation();
            m_ObjVaxVoIpsip.EnableAGC(6000);

            return true;
        }

        /// <summary>
        /// Runs DetectAmd with the same fixed settings on each line; a failure on one line is
        /// logged inside DetectAmd but neither stops the loop nor fails initialization.
        /// </summary>
        private void DetectAmdOnLines()
        {
            for (int i = 0; i < m_TotalLine; i++)
            {
                DetectAmd(i, true, 6000, 300, 2);
            }
        }

        /// <summary>
        /// The result of each per-line call is ignored.
        /// </summary>
        private void EnableForceInfoDtmfOnLines()
        {
            for (int i = 0; i < m_TotalLine; i++)
            {
                EnableForceInfoDtmf(i);
            }
        }

        private bool InitializeEx(bool bBindToListenIp, string sListenIp, int nListenPort, string sDisplayName,
                                  string sLogin, string sLoginPwd, string sDomainRealm, string sSipProxy,
                                  string sSipOutBoundProxy, bool bUseSoundDevice, int nTotalLine)
        {
            return Convert.ToBoolean(m_ObjVaxVoIpsip.InitializeEx(Convert.ToInt32(bBindToListenIp), sListenIp,
                                                                  nListenPort, sLogin, sLogin, sLoginPwd, sDisplayName, sDomainRealm, sSipProxy,
                                                                  sSipOutBoundProxy, Convert.ToInt32(bUseSoundDevice), nTotalLine));
        }

        private bool SetDtmfVolume(int nVolume)
        {
            return Convert.ToBoolean(m_ObjVaxVoIpsip.SetDTMFVolume(nVolume));
        }

        private bool EnableForceInfoDtmf(int nLineNo)
        {
            return Convert.ToBoolean(m_ObjVaxVoIpsip.EnableForceInfoDTMF(nLineNo));
        }

        private bool DigitDtmf(int nLineNo, string sDigit)
        {
            return Convert.ToBoolean(m_ObjVaxVoIpsip.DigitDTMF(nLineNo, sDigit));
        }

        /// <summary>
        /// Sends the digits one at a time and ANDs the results, so one failed digit makes the
        /// result false, but later digits are still sent. For example, "12#" makes three DigitDtmf
        /// calls and blocks about three seconds; an empty string returns true at once.
        /// </summary>
        internal bool SendDtmf(int lineNo, string dtmf)
        {
            bool result = true;
            for (int i = 0; i < dtmf.Length; i++)
            {
                result &= DigitDtmf(lineNo, dtmf[i].ToString(CultureInfo.InvariantCulture));
                // Blocks the calling thread one second after every digit, the last included.
                Thread.Sleep(1000);
            }

            return result;
        }
        #endregion Custom Method

        #region Safe Thread Methods

        /// <summary>
        /// Each helper below skips the call when no handler is attached and otherwise runs the
        /// handlers synchronously on the current thread.
        /// </summary>
        private void ExecuteIsOnDialChangedSafe(bool value)
        {
            if (IsOnDialChanged != null)
            {
                IsOnDialChanged(value);
            }
        }

        private void ExecuteIsComingCallChangedSafe(bool value)
        {
            if (IsComingCallChanged != null)
            {
                IsComingCallChanged(value);
            }
        }

        private void ExecuteIsRegisterChangedSafe(bool value)
        {
            if (IsRegisterChanged != null)
            {
                IsRegisterChanged(value);
            }
        }

        private void ExecuteHasMicAndSpkSafe(bool value)
        {
            if (HasMicAndSpkChanged != null)
            {
                HasMicAndSpkChanged(value);
            }
        }
        #endregion Safe Thread Methods

        #region Custom Action

        private bool AcceptCall(int nLineNo, string sCallId, int nInputDeviceId, int nOutputDeviceId)
        {
            var bRes = Convert.ToBoolean(m_ObjVaxVoIpsip.AcceptCall(nLineNo, sCallId, nInputDeviceId, nOutputDeviceId));
            if (!bRes)
            {
                ShowErrorMessage();
            }

            return bRes;
        }

        /// <summary>
        /// The ringtone always stops first. With no audio devices it returns false and raises no
        /// dial or incoming-call event. Otherwise it answers on the given line with device 0 for
        /// input and output, using the stored call ID.
        /// </summary>
        internal bool AcceptInComingCall(int line)
        {
            var result = false;
            VaxRingTone.StopRingtone();
            if (CheckMicAndSpk())
            {
                // Without a stored call ID nothing is answered and the result stays false, so the
                // incoming-call flag is left set.
                if (!string.IsNullOrEmpty(m_CallerId.CallerID))
                {
                    result = AcceptCall(line, m_CallerId.CallerID, 0, 0);
                }

                if (result)
                {
                    ExecuteIsComingCallChangedSafe(false);
                }

                // Raised with the outcome even on failure, so listeners see false when the answer
                // did not happen.
                ExecuteIsOnDialChangedSafe(result);
            }

            return result;
        }

        /// <summary>
        /// Only stops the ringtone and clears flags; the SIP call on the line is left untouched.
        /// </summary>
        internal void IgnoreInComingCall()
        {
            VaxRingTone.StopRingtone();
            if (CheckMicAndSpk())
            {
                ExecuteIsComingCallChangedSafe(false);
            }
            ExecuteIsOnDialChangedSafe(false);
        }

        /// <summary>
        /// With no audio devices it only stops the ringtone and raises no call events. With a
        /// stored call ID the call is answered and then dropped. Without one, the line is simply
        /// disconnected.
        /// </summary>
        internal void RejectInComingCall(int doorphoneLine)
        {
            VaxRingTone.StopRingtone();
            if (!CheckMicAndSpk())
            {
                return;
            }

            if (!string.IsNullOrEmpty(m_CallerId.CallerID))
            {
                // Through AcceptInComingCall, listeners may first see IsOnDialChanged(true) and
                // then false from the lines below.
                RejectCall(doorphoneLine);
            }
            else
            {
                Disconnect(doorphoneLine);
            }

            ExecuteIsComingCallChangedSafe(false);
            ExecuteIsOnDialChangedSafe(false);
        }

        /// <summary>
        /// Answers the call first and then disconnects it; Disconnect also clears the stored
        /// caller.
        /// </summary>
        private void RejectCall(int line)
        {
            AcceptInComingCall(line);
            Disconnect(line);
        }

        /// <summary>
        /// With no audio devices the line is not disconnected, yet listeners are still told dialing
        /// has ended.
        /// </summary>
        internal void TakeOffCurrentCall(int line)
        {
            if (CheckMicAndSpk())
            {
                Disconnect(line);
                VaxRingTone.StopRingtone();
                ExecuteIsComingCallChangedSafe(false);
            }

            ExecuteIsOnDialChangedSafe(false);
        }

        /// <summary>
        /// Returns only whether the request was issued; Status is changed only by the registration
        /// handlers below.
        /// </summary>
        internal bool RegisterToProxy(int nExpire)
        {
            return Convert.ToBoolean(m_ObjVaxVoIpsip.RegisterToProxy(nExpire));
        }

        private bool UnRegisterToProxy()
        {
            return Convert.ToBoolean(m_ObjVaxVoIpsip.UnRegisterToProxy());
        }

        internal bool EnableKeepAlive(int nSeconds)
        {
            return (Convert.ToBoolean(m_ObjVaxVoIpsip.EnableKeepAlive(nSeconds)));
        }

        private bool OpenLine(int nLineNo, bool bBindToRtprxIp, string sRtprxIp, int nRtpRxPort)
        {
            return Convert.ToBoolean(m_ObjVaxVoIpsip.OpenLine(nLineNo, Convert.ToInt32(bBindToRtprxIp), sRtprxIp,
                                                              nRtpRxPort));
        }

        /// <summary>
        /// Opens lines from 0 upward and stops at the first failure, logging that error once; lines
        /// opened before it stay open.
        /// </summary>
        private bool OpenLines(int nTotalNoOfLine)
        {
            bool bRes = true;
            for (int i = 0; i < nTotalNoOfLine; i++)
            {
                // No RTP receive IP binding and port -1.
                if (!(OpenLine(i, false, string.Empty, -1)))
                {
                    ShowErrorMessage();
                    bRes = false;
                    break;
                }
            }

            return bRes;
        }

        private bool CloseLine(int nLineNo)
        {
            return Convert.ToBoolean(m_ObjVaxVoIpsip.CloseLine(nLineNo));
        }

        internal bool SetLicenceKey(string sLicenceKey)
        {
            return Convert.ToBoolean(m_ObjVaxVoIpsip.SetLicenceKey(sLicenceKey));
        }

        /// <summary>
        /// Reads the agent's last error code and logs a fixed user-facing message for codes 10
        /// through 43. Any other code logs nothing. For example, code 30 logs "Line is already
        /// busy."
        /// </summary>
        internal void ShowErrorMessage()
        {
            int errorCode = GetVaxObjectError();
            switch (errorCode)
            {
                case 10:
                    LoggerService.Error("You are not Online", LoggerType.User);
                    break;
                case 11:
                    LoggerService.Error(
                        "Cann't open local communication port. Another softphone (x-Ten, x-lite or skype etc) is already running. Please close it first.", LoggerType.User);
                    break;
                case 12:
                    LoggerService.Error("License Key is not valid.", LoggerType.User);
                    break;
                case 13:
                    LoggerService.Error("Fail to initialize VaxVoIP task window.", LoggerType.User);
                    break;
                case 14:
                    LoggerService.Error(
                        "Cann't access Input/Mic device or device is already in use.", LoggerType.User);
                    break;
                case 15:
                    LoggerService.Error(
                        "Cann't access Output/Speaker device or device is already in use.", LoggerType.User);
                    break;
                case 16:
                    LoggerService.Error("Input/Mic device is not open.", LoggerType.User);
                    break;
                case 17:
                    LoggerService.Error("Output/Speaker device is not open.", LoggerType.User);
                    break;
                case 18:
                    LoggerService.Error("Your sound device does not support mic volume.", LoggerType.User);
                    break;
                case 19:
                    LoggerService.Error("Your sound device does not support speaker volume.", LoggerType.User);
                    break;
                case 20:
                    LoggerService.Error("Recording media initialization fail.", LoggerType.User);
                    break;
                case 21:
                    LoggerService.Error("Cann't open the wave file.", LoggerType.User);
                    break;
                case 22:
                    LoggerService.Error("Provided SIP URI is not valid.", LoggerType.User);
                    break;
                case 23:
                    LoggerService.Error("Codec is not supported.", LoggerType.User);
                    break;
                case 24:
                    LoggerService.Error("Error to create SDP (Session Description Protocol) request.", LoggerType.User);
                    break;
                case 25:
                    LoggerService.Error(
                        "Error to create CONNECTION request. Please check the provided SIP URI is valid.", LoggerType.User);
                    break;
                case 26:
                    LoggerService.Error(
                        "Error to create REGISTER request. Please check the provided SIP URI is valid.", LoggerType.User);
                    break;
                case 27:
                    LoggerService.Error(
                        "Error to create UN-REGISTER request. Please check the provided SIP URI is valid.", LoggerType.User);
                    break;
                case 28:
                    LoggerService.Error("Error to create DISCONNECT request.", LoggerType.User);
                    break;
                case 29:
                    LoggerService.Error("Line No is not valid.", LoggerType.User);
                    break;
                case 30:
                    LoggerService.Error("Line is already busy.", LoggerType.User);
                    break;
                case 31:
                    LoggerService.Error("Line is not open.", LoggerType.User);
                    break;
                case 32:
                    LoggerService.Error("Invalid Call-Id.", LoggerType.User);
                    break;
                case 33:
                    LoggerService.Error("Provided value is not valid.", LoggerType.User);
                    break;
                case 34:
                    LoggerService.Error("Selected line is not in voice session .", LoggerType.User);
                    break;
                case 35:
                    LoggerService.Error("Fail to read wave file.", LoggerType.User);
                    break;
                case 36:
                    LoggerService.Error("Fail to write wave file.", LoggerType.User);
                    break;
                case 37:
                    LoggerService.Error("Unsupported wave file format.", LoggerType.User);
                    break;
                case 38:
                    LoggerService.Error("Error to create CANCEL request.", LoggerType.User);
                    break;
                case 39:
                    LoggerService.Error("License limit exceeded.", LoggerType.User);
                    break;
                case 40:
                    LoggerService.Error("Unable to find contact or contact is not added.", LoggerType.User);
                    break;
                case 41:
                    LoggerService.Error(
                        "Remote user is not online or remote user is failed to subscribe to the SIP SERVER",
                        LoggerType.User);
                    break;
                case 42:
                    LoggerService.Error("Error to create chat status message.", LoggerType.User);
                    break;
                case 43:
                    LoggerService.Error("Error to create add contact message.", LoggerType.User);
                    break;
            }
        }
        #endregion Custom Actions

        #region Dependency ASK Action

        public bool DetectAmd(int nLineNo, bool bEnable, int nAnalysisTime, int nSilenceTime, int nSilenceCount)
        {
            // The enable flag is passed to the agent as 1 or 0, and any failure is logged.
            var bRes = Convert.ToBoolean(m_ObjVaxVoIpsip.DetectAMD(nLineNo, Convert.ToInt32(bEnable), nAnalysisTime,
                                                                   nSilenceTime, nSilenceCount));
            if (!bRes)
            {
                ShowErrorMessage();
            }

            return bRes;
        }
        #endregion Dependency ASK Action

        #region Action
        // Processing dialing action ...
        internal bool DialCall(int lineNo, string id)
        {
            // When audio devices are missing, no dial is attempted and the result is false.
            bool bRes = false;
            if (CheckMicAndSpk())
            {
                // Device 0 is used for input and output; a non-zero return counts as success.
                int nError = m_ObjVaxVoIpsip.DialCall(lineNo, id, 0, 0);
                bRes = Convert.ToBoolean(nError);

                if (!bRes)
                {
                    ShowErrorMessage();
                }
            }

            // Raised even when no dial was attempted, so listeners always learn the dial outcome.
            ExecuteIsOnDialChangedSafe(bRes);

            return bRes;
        }

        //check mic exist and speaker exist
        internal bool CheckMicAndSpk()
        {
            // Refreshes both device counts on every call. For example, one input and zero output
            // devices gives m_NbMic = 1, m_NbSpk = 0 and a result of false.
            var result = true;
            m_NbMic = waveInGetNumDevs();
            m_NbSpk = waveOutGetNumDevs();

            if (m_NbMic <= 0 || m_NbSpk <= 0)
            {
                result = false;
            }

            ExecuteHasMicAndSpkSafe(result);

            return result;
        }
        #endregion Action

        #region Events Handlers

        private void OnDtmfDigit(int nLineNo, string sDigit)
        {
            LoggerService.Warn("OnDTMFDigit", LoggerType.User);
        }

        /// <summary>
        /// Status becomes true but no event is raised, so listeners keep whatever value they last
        /// received.
        /// </summary>
        private void OnTryingToUnRegister()
        {
            LoggerService.Warn("Trying to UnRegister", LoggerType.User);

            Status = true;
        }

        /// <summary>
        /// A failed unregister leaves the agent registered, so Status goes back to true and
        /// listeners are told.
        /// </summary>
        private void OnFailToUnRegister()
        {
            LoggerService.Error("Fail to UnRegister", LoggerType.User);

            Status = true;
            ExecuteIsRegisterChangedSafe(Status);
        }

        private void OnSuccessToUnRegister()
        {
            LoggerService.Info("UnRegister", LoggerType.User);

            Status = false;
            ExecuteIsRegisterChangedSafe(Status);
        }

        /// <summary>
        /// Listeners see unregistered while the attempt is in progress, until a success handler
        /// reports true.
        /// </summary>
        private void OnTryingToRegister()
        {
            LoggerService.Warn("Trying to Register", LoggerType.User);

            Status = false;
            ExecuteIsRegisterChangedSafe(Status);
        }

        private void OnFailToRegister()
        {
            LoggerService.Error("Fail to Register", LoggerType.User);

            Status = false;
            ExecuteIsRegisterChangedSafe(Status);
        }

        /// <summary>
        /// Only the reason phrase is logged; Status and listeners are handled like any other failed
        /// register.
        /// </summary>
        private void OnFailToRegisterEx(int nStatusCode, string sReasonPhrase)
        {
            LoggerService.Error(sReasonPhrase, LoggerType.User);

            Status = false;
            ExecuteIsRegisterChangedSafe(Status);
        }

        private void OnSuccessToRegister()
        {
            LoggerService.Info("Register", LoggerType.User);

            Status = true;
            ExecuteIsRegisterChangedSafe(Status);
        }

        internal void OnIncomingCall(string sCallId, string sDisplayName, string sUserName, string sFromUri, string sToUri)
        {
            // The caller fields are filled in before the incoming-call flag is raised, so a
            // handler that reads Caller inside it sees the new call.
            m_CallerId.CallerID = sCallId;
            m_CallerId.DisplayName = sDisplayName;
            m_CallerId.UserName = sUserName;
            m_CallerId.FromURI = sFromUri;
            m_CallerId.ToURI = sToUri;

            // Raised before the device check, so listeners learn of the call even when the
            // following check reports missing audio devices.
            ExecuteIsComingCallChangedSafe(true);
            CheckMicAndSpk();

            // Logs the call ID, display name, user name and from-URI separated by spaces.
            LoggerService.Warn(sCallId + " " + sDisplayName + " " + sUserName + " " + sFromUri, LoggerType.User);
        }

        internal void OnIncomingCallRingingStart(string sCallId)
        {
            VaxRingTone.StartRingtone();

            LoggerService.Info(sCallId, LoggerType.User);
        }

        internal void OnIncomingCallRingingStop(string sCallId)
        {
            // The caller is cleared before listeners are notified, so a handler reading Caller
            // finds it empty and must rely on the passed call ID.
            VaxRingTone.StopRingtone();
            m_CallerId.Clear();

            if (OnIncomingCallRingingStopEvent != null)
            {
                OnIncomingCallRingingStopEvent.Invoke(sCallId);
            }
        }

        private void OnDisconnectCall(int nLineNo)
        {
            LoggerService.Error("DisconnectCall", LoggerType.User);
            ExecuteIsComingCallChangedSafe(false);
            // Listeners get HasMicAndSpkChanged twice here with the same value: once from inside
            // CheckMicAndSpk and once from this call.
            ExecuteHasMicAndSpkSafe(CheckMicAndSpk());
        }

        private void OnDetectedAmd(int nLineNo, int bIsHuman)
        {
            // The human flag is logged as the raw integer the agent supplied.
            LoggerService.Warn("Detect AMD on line " + nLineNo.ToString(CultureInfo.InvariantCulture) + " ---- IsHuman " + bIsHuman, LoggerType.User);
        }
        #endregion Events Handlers
    }
}
