using System.Xml.Linq;

namespace Braroren.Open.Common.DataBaseArchive
{
    /// <summary>
    /// Client contact record kept inside the backup XML under its own element name.
    /// </summary>
    public class ClientContact : AContact
    {
        /// <summary>
        /// Must equal the element name Content looks for when reading the client contact.
        /// </summary>
        private static string CLIENT_ELEMENT = "clientContact";

        public ClientContact()
        {
        }

        public ClientContact(ClientContact source)
        {
            CopyInfos(source);
        }

        public ClientContact(XElement xmlContact)
          : base(xmlContact)
        {
        }

        public override XElement SaveToXml()
        {
            XElement client = new XElement(CLIENT_ELEMENT);
            SaveData(client);
            return client;
        }
    }
}
