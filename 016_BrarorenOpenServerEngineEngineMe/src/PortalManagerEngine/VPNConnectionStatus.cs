/*
 * Lists VPN connection states and errors with fixed integer values in three groups: 0–4, 20–21 and
 * 40–44. Casting an integer from a gap gives an unnamed value, not an error.
 */
namespace Braroren.Open.Server.Engine.EngineMessage.PortalManagerEngine
{
    public enum VPNConnectionStatus
    {
        FullSecureVPNDisConnected=0,
        DeprecatedVPNConnected=1,
        FullSecureVPNConnected=2,
        DeprecatedVPNDisconnected=3,
        CertificateIsValid=4,
        DeprecatedAuthenticationError=20,
        DeprecatedTimeoutError=21,
        FullSecureAuthenticationError=40,
        FullSecureTimeoutError=41,
        certificateRequestError=42,
        CertificateManagementError=43,
        BadCertificateError=44
    }
}
