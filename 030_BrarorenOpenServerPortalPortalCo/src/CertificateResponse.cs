/*
 * Read-only holder for PFX bytes, their password and an already-registered flag, all set once by
 * the constructor.
 */
namespace Braroren.Open.Server.Portal.PortalConnection
{
    public class CertificateResponse
    {
        private byte[] m_Pfx;
        private string m_PasswordPfx;
        private bool m_AlreadyRegistered;

        public byte[] Pfx { get { return (m_Pfx); } }

        public string PasswordPfx { get { return (m_PasswordPfx); } }

        public bool AlreadyRegistered { get { return (m_AlreadyRegistered); } }

        public CertificateResponse(byte[] pfx, string password, bool alreadyRegistered)
        {
            // The array is kept by reference, not copied, so later changes by the caller show
            // through Pfx.
            m_Pfx = pfx;
            m_PasswordPfx = password;
            m_AlreadyRegistered = alreadyRegistered;
        }
    }
}
