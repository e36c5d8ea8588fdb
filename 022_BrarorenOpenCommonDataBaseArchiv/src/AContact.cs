using System.Xml.Linq;

namespace Braroren.Open.Common.DataBaseArchive
{
    /// <summary>
    /// Contact record (installer or client) stored in the backup XML. The data elements are written
    /// in the order name, phone, email, address, tva, contact, fax; the subclass names the outer element.
    /// </summary>
    public abstract class AContact
    {
        private static string NAME_ELEMENT = "name";
        private static string PHONE_ELEMENT = "phone";
        private static string EMAIL_ELEMENT = "email";
        private static string ADDRESS_ELEMENT = "address";
        private static string TVA_ELEMENT = "tva";
        private static string CONTACT_ELEMENT = "contact";
        private static string FAX_ELEMENT = "fax";

        public string Name { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string Address { get; set; }

        /// <summary>
        /// VAT number.
        /// </summary>
        public string TVA { get; set; }

        public string Contact { get; set; }

        public string Fax { get; set; }

        #region Constructor

        protected AContact()
        {
        }

        protected AContact(string name, string email, string phone, string address, string tva, string contact, string fax)
        {
            Name = name;
            Email = email;
            Phone = phone;
            Address = address;
            TVA = tva;
            Contact = contact;
            Fax = fax;
        }

        /// <summary>
        /// Reads the data elements of a contact element; absent elements leave their member null.
        /// </summary>
        protected AContact(XElement xmlContact)
        {
            Name = (string)xmlContact.Element(NAME_ELEMENT);
            Phone = (string)xmlContact.Element(PHONE_ELEMENT);
            Email = (string)xmlContact.Element(EMAIL_ELEMENT);
            Address = (string)xmlContact.Element(ADDRESS_ELEMENT);
            TVA = (string)xmlContact.Element(TVA_ELEMENT);
            Contact = (string)xmlContact.Element(CONTACT_ELEMENT);
            Fax = (string)xmlContact.Element(FAX_ELEMENT);
        }

        #endregion

        /// <summary>
        /// Copies every contact field from the source.
        /// </summary>
        protected void CopyInfos(AContact source)
        {
            Name = source.Name;
            Email = source.Email;
            Phone = source.Phone;
            Address = source.Address;
            TVA = source.TVA;
            Contact = source.Contact;
            Fax = source.Fax;
        }

        /// <summary>
        /// Adds the data elements to the given contact element.
        /// </summary>
        protected void SaveData(XElement contact)
        {
            contact.Add(new XElement(NAME_ELEMENT, Name), new XElement(PHONE_ELEMENT, Phone), new XElement(EMAIL_ELEMENT, Email),
              new XElement(ADDRESS_ELEMENT, Address), new XElement(TVA_ELEMENT, TVA), new XElement(CONTACT_ELEMENT, Contact),
              new XElement(FAX_ELEMENT, Fax));
        }

        /// <summary>
        /// Saves the contact to its own xml element.
        /// </summary>
        public abstract XElement SaveToXml();
    }
}
