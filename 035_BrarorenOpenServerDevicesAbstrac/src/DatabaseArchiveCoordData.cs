/*
 * Holds the contact details of one party as public string fields. DatabaseArchiveData uses this
 * type for both its Client and its Installer.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class DatabaseArchiveCoordData
    {
        public string Name;

        public string Email;

        public string Phone;

        public string Address;

        public string TVA;

        public string Contact;

        public string Fax;

        public DatabaseArchiveCoordData()
        {
        }

        /// <summary>
        /// Copies the seven strings in the order name, email, phone, address, tva, contact, fax.
        /// The parameterless constructor leaves all of them null.
        /// </summary>
        public DatabaseArchiveCoordData(string name, string email, string phone, string address, string tva, string contact, string fax)
        {
            Name = name;
            Email = email;
            Phone = phone;
            Address = address;
            TVA = tva;
            Contact = contact;
            Fax = fax;
        }
    }
}
