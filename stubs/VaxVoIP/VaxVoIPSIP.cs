// Compile stand-in for the VaxVoIP SIP user agent COM component: the members the client calls.
// The component is a Windows COM server; here every call reports that it is not available.
using System;

namespace VAXSIPUSERAGENTCOMLib
{
    public class VaxVoIPSIP
    {
        private static int NotAvailable()
        {
            // Every member throws here instead of returning the int result code the COM component
            // hands back, so no caller ever sees a result or reaches GetVaxObjectError.
            throw new PlatformNotSupportedException("The VaxVoIP SIP component is not available on this platform.");
        }

        public int InitializeEx(int bindToListenIp, string listenIp, int listenPort, string userName, string login, string loginPwd, string displayName, string domainRealm, string sipProxy, string sipOutBoundProxy, int useSoundDevice, int totalLine) { return NotAvailable(); }
        public void UnInitialize() { NotAvailable(); }
        public int GetVaxObjectError() { return NotAvailable(); }
        public int SetLicenceKey(string licenceKey) { return NotAvailable(); }
        public int RegisterToProxy(int expire) { return NotAvailable(); }
        public int UnRegisterToProxy() { return NotAvailable(); }
        public int EnableKeepAlive(int seconds) { return NotAvailable(); }
        public int OpenLine(int lineNo, int bindToRtprxIp, string rtprxIp, int rtpRxPort) { return NotAvailable(); }
        public int CloseLine(int lineNo) { return NotAvailable(); }
        public int DialCall(int lineNo, string callId, int inputDeviceId, int outputDeviceId) { return NotAvailable(); }
        public int AcceptCall(int lineNo, string callId, int inputDeviceId, int outputDeviceId) { return NotAvailable(); }
        public int Disconnect(int lineNo) { return NotAvailable(); }
        public int DigitDTMF(int lineNo, string digit) { return NotAvailable(); }
        public int SetDTMFVolume(int volume) { return NotAvailable(); }
        public int EnableForceInfoDTMF(int lineNo) { return NotAvailable(); }
        public int DetectAMD(int lineNo, int enable, int analysisTime, int silenceTime, int silenceCount) { return NotAvailable(); }
        public int ActivateQosSIP(int value) { return NotAvailable(); }
        public int EnableMicBoost() { return NotAvailable(); }
        public int EnableEchoNoiseCancellation() { return NotAvailable(); }
        public int EnableAGC(int level) { return NotAvailable(); }
    }
}
