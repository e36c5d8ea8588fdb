/*
 * Holds a serial number, an IP address and a MAC address as strings behind plain get/set
 * properties. All three are null until set, and nothing here checks their format.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SystemInfoData
    {
        private string m_SerialNumber;
        private string m_IPAddress;
        private string m_MACAddress;

        public string SerialNumber
        {
            get { return m_SerialNumber; }
            set { m_SerialNumber = value; }
        }

        public string IPAddress
        {
            get { return m_IPAddress; }
            set { m_IPAddress = value; }
        }

        public string MACAddress
        {
            get { return m_MACAddress; }
            set { m_MACAddress = value; }
        }
    }
}
