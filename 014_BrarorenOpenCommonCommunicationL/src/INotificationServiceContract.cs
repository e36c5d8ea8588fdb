/*
 * Declares a session-bound WCF contract for reading and writing mail settings and for managing
 * contact records. Every operation carries OperationContract, and SessionMode.Required means the
 * endpoint binding has to support sessions. Single-item writes and removals answer with
 * ErrorDataContract, while the bulk removal answers with IntegerDataContract.
 */
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using System.Xml;
using System.ServiceModel;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface INotificationServiceContract
    {
        [OperationContract]
        MailConfigurationDataContract GetMailConfiguration();

        /// <summary>
        /// The mail settings are sent as a whole XmlDocument, while GetMailConfiguration answers
        /// with a data contract instead.
        /// </summary>
        [OperationContract]
        ErrorDataContract SetMailConfiguration(XmlDocument mailConfig);

        [OperationContract]
        ContactInfosDataContract GetContactInfos();

        [OperationContract]
        ContactInfoDataContract GetContactInfo(int id);

        [OperationContract]
        ContactInfoDataContract AddContactInfo(string icon, string firstName, string lastName, string alias,
                                                string eMail, string cellPhone, string officeCellPhone,
                                                string im, string url, string address);
        [OperationContract]
        ErrorDataContract SetContactInfo(ContactInfoBO contactInfo);

        [OperationContract]
        ErrorDataContract RemoveContactInfo(int id);

        [OperationContract]
        IntegerDataContract RemoveContacts(List<int> contactsID);
    }
}
