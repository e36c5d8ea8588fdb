/*
 * Holds a camera URL and its login and password as read-only values. The constructor sets them
 * once and the getters expose them. Nulls are stored as given.
 */
namespace Braroren.Framework.NetUtils.IPCameraUtils
{
    public class CameraOrder
    {
        private string m_Login;
        private string m_Pass;
        private string m_Url;

        public string Login
        {
            get { return m_Login; }
        }

        public string Pass
        {
            get { return m_Pass; }
        }

        public string Url
        {
            get { return m_Url; }
        }

        public CameraOrder(string url, string login, string pass)
        {
            m_Url = url;
            m_Login = login;
            m_Pass = pass;
        }
    }
}
