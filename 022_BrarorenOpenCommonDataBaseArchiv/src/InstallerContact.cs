/*
 * Writes an AContact as an element named installerContact, the same name Content.Read looks up, so
 * Content can load what this class produces. Construction from values, from another instance or
 * from XML is passed to the base class.
 */
using System.Xml.Linq;

namespace Braroren.Open.Common.DataBaseArchive
{
    public class InstallerContact : AContact
    {
        private static string INSTALLER_ELEMENT = "installerContact";

        public InstallerContact()
        {
        }

        public InstallerContact(InstallerContact source)
        {
            CopyInfos(source);
        }

        public InstallerContact(string name, string email, string phone, string address, string tva, string contact, string fax)
          : base(name, email, phone, address, tva, contact, fax)
        {
        }

        public InstallerContact(XElement xmlContact)
          : base(xmlContact)
        {
        }

        /// <summary>
        /// Only the element name is chosen here; the base SaveData fills the element.
        /// </summary>
        public override XElement SaveToXml()
        {
            XElement installer = new XElement(INSTALLER_ELEMENT);
            SaveData(installer);
            return installer;
        }
    }
}
