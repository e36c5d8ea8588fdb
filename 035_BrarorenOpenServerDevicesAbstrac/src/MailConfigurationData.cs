/*
 * Carries mail settings as one XmlDocument, which is null until assigned.
 */
using System.Xml;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class MailConfigurationData
    {
        public XmlDocument MailConfig;
    }
}
