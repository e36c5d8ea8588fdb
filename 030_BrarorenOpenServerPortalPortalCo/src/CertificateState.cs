namespace Braroren.Open.Server.Portal.PortalConnection
{
    /// <summary>
    /// State of the installed VPN certificate, as CertificateManager.IsCertificateValid finds it in the store.
    /// </summary>
    public enum CertificateState
    {
        NoCertificateInstalled,
        CertificateNotYetValid,
        CertificateWillExpireSoon,
        CertificateValid,
        CertificateExpired
    }

    /// <summary>
    /// Outcome of fetching a certificate from the portal.
    /// </summary>
    public enum RetrieveCertificateResult
    {
        Done,
        AlreadyUsed,
        Error,
        // Other names the callers use for the values above.
        Success = Done
    }
}
