/*
 * Configuration object holding the currency symbol, which XmlSerializer writes as an XML
 * attribute; one constructor copies it from a ServerBOV2.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class ServerSettingsBO : IConfigurationObject
    {

        public ServerSettingsBO()
        {}

        public ServerSettingsBO(ServerBOV2 serverBO)
        {
            this.CurrencySymbol = serverBO.CurrencySymbol;
        }

        [XmlAttribute]
        public string CurrencySymbol { get; set; }
    }
}
