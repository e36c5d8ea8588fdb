/*
 * Holds the address, credentials and optional authentication scheme of one camera order. From
 * these it derives whether credentials are sent and whether the scheme is forced. The copy
 * constructor lets a retry change the scheme without touching the original.
 */
using System;

namespace Braroren.Framework.NetUtils.IPCameraUtils
{
    public class SendOrderParameters
    {
        #region Attributs
        private string m_Address;
        private string m_Login;
        private string m_Password;
        private string m_AuthenticationType;
        #endregion
        #region Accesseurs

        public string Address
        {
            get { return m_Address; }
        }

        public string Login
        {
            get { return m_Login; }
        }

        public string Password
        {
            get { return m_Password; }
        }

        public string AuthenticationType
        {
            get { return m_AuthenticationType; }
            set { m_AuthenticationType = value; }
        }

        public bool IsAuthenticationEnabled
        {
            // Both must be non-null; empty strings still count as set.
            get { return ( m_Login != null && m_Password != null ); }
        }

        public bool IsAuthenticationTypeForced
        {
            // The three-argument constructor passes String.Empty, so orders queued by
            // SendOrderToCamera start unforced. RespCallback's retry sets Basic, which makes it
            // forced.
            get { return !String.IsNullOrEmpty( m_AuthenticationType ); }
        }
        #endregion

        public SendOrderParameters(string address,string login,string password, string authenticationType)
        {
            m_Address = address;
            m_Login = login;
            m_Password = password;
            m_AuthenticationType = authenticationType;
        }

        public SendOrderParameters(string address, string login, string password)
            :this(address, login, password, String.Empty)
        {
        }

        /// <summary>
        /// Copies every field, so setting AuthenticationType on the copy leaves the source
        /// unchanged.
        /// </summary>
        public SendOrderParameters(SendOrderParameters parameters)
        {
            m_Address = parameters.Address;
            m_Login = parameters.Login;
            m_Password = parameters.Password;
            m_AuthenticationType = parameters.AuthenticationType;
        }
    }
}
