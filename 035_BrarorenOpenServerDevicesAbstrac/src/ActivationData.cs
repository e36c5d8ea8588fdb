/*
 * Holds a serial number and an activation code as a pair of strings that start null; the
 * properties read and write their backing fields without any checks.
 */
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ActivationData
    {
        private string m_SerialNumber;
        private string m_Activationcode;

        public ActivationData() { }
        public string SerialNumber
        {
            get { return this.m_SerialNumber; }
            set { this.m_SerialNumber = value; }
        }
        public string Activationcode
        {
            get { return this.m_Activationcode; }
            set { this.m_Activationcode = value; }
        }
    }
}
