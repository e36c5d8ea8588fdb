namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using System.Collections.Generic;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// Define all methods need from a store system to manage Contact Info
    /// </summary>
    public interface IDALContactInfo
    {
        /// <summary>
        /// Get a list all contact info.
        /// </summary>
        /// <returns>All contact info stored</returns>
        List<ContactInfoBO> GetContactInfoList();

        /// <summary>
        /// Get contact info with given ID.
        /// </summary>
        /// <param name="contactInfoID">ID of contact info to find</param>
        /// <returns>Contact info found</returns>
        ContactInfoBO GetContactInfoByID(int contactInfoID);

        /// <summary>
        /// Gets the contact info with given first name.
        /// </summary>
        /// <param name="contactInfoName">First name of contact info to find</param>
        /// <returns>Contact info found</returns>
        List<ContactInfoBO> GetContactInfoByName(string contactInfoName);

        /// <summary>
        /// Adds a new contact info.
        /// </summary>
        /// <param name="icon">The icon.</param>
        /// <param name="firstName">Name of the first.</param>
        /// <param name="lastName">Name of the last.</param>
        /// <param name="alias">The alias.</param>
        /// <param name="eMail">The e mail.</param>
        /// <param name="cellPhone">The cell phone.</param>
        /// <param name="officeCellPhone">The office cell phone.</param>
        /// <param name="im">The im.</param>
        /// <param name="url">The URL.</param>
        /// <param name="address">The address.</param>
        /// <returns>
        /// New contact info
        /// </returns>
        ContactInfoBO AddContactInfo(string icon, string firstName, string lastName, string alias, string eMail, string cellPhone, string officeCellPhone, string im, string url, string address);

        /// <summary>
        /// Sets the contact info.
        /// </summary>
        /// <param name="contactInfo">The contact info.</param>
        void SetContactInfo(ContactInfoBO contactInfo);

        /// <summary>
        /// Remove contact info with given contact info object.
        /// </summary>
        /// <param name="contactInfoID">The contact information identifier.</param>
        void RemoveContactInfo(int contactInfoID);

        /// <summary>
        /// Remove many ContactsInfo with given ContactInfoBO objects.
        /// </summary>
        /// <param name="contactsID">The contact ID list.</param>
        /// <returns>number of contact infos removed from database without errors</returns>
        int RemoveContacts(List<int> contactsID);
    }
}
