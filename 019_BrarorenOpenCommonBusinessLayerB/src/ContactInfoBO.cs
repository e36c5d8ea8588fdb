using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Contient toutes les informations de base d'un contact
    /// </summary>
    [DataContract]
    public class ContactInfoBO : AObjectBO
    {
        #region Attributes
        /// <summary>
        /// L'adresse de l'utilisateur
        /// </summary>
        private string m_Address;
        /// <summary>
        /// L'alias du contact
        /// </summary>
        private string m_Alias;
        /// <summary>
        /// Le numéro de téléphone cellulaire du contact
        /// </summary>
        private string m_CellPhone;
        /// <summary>
        /// L'addresse courriel du contact
        /// </summary>
        private string m_EMail;
        /// <summary>
        /// Le prénom du contact
        /// </summary>
        private string m_FirstName;
        /// <summary>
        /// Le numéro de contact "instant messaging"
        /// </summary>
        private string m_IM;
        /// <summary>
        /// Le nom du contact
        /// </summary>
        private string m_LastName;
        /// <summary>
        /// Le numéro de téléphone cellulaire au bureau du contact
        /// </summary>
        private string m_OfficeCellPhone;
        /// <summary>
        /// L' url du contact
        /// </summary>
        private string m_Url;
        #endregion Attributes

        #region Properties
        /// <summary>
        /// Accède à l'adresse postale du contact
        /// </summary>
        [DataMember]
        public string Address
        {
            // Every contact field is a DataMember string, and no format check is done on phone
            // numbers, email or URL.
            set { m_Address = value; }
            get { return m_Address; }
        }

        /// <summary>
        /// Accède à l'alias du contact
        /// </summary>
        [DataMember]
        public string Alias
        {
            set { m_Alias = value; }
            get { return m_Alias; }
        }

        /// <summary>
        /// Accède au numéro de téléphone cellulaire du contact
        /// </summary>
        [DataMember]
        public string CellPhone
        {
            set { m_CellPhone = value; }
            get { return m_CellPhone; }
        }

        /// <summary>
        /// Accède à l'adresse couriel du contact
        /// </summary>
        [DataMember]
        public string EMail
        {
            set { m_EMail = value; }
            get { return m_EMail; }
        }

        /// <summary>
        /// Accède au prénom du contact
        /// </summary>
        [DataMember]
        public string FirstName
        {
            set { m_FirstName = value; }
            get { return m_FirstName; }
        }

        /// <summary>
        /// Accède au numéro de contact "instant messaging"
        /// </summary>
        [DataMember]
        public string IM
        {
            set { m_IM = value; }
            get { return m_IM; }
        }

        /// <summary>
        /// Accède au nom du contact
        /// </summary>
        [DataMember]
        public string LastName
        {
            set { m_LastName = value; }
            get { return m_LastName; }
        }

        /// <summary>
        /// Accède au numéro de téléphone cellulaire au bureau du contact
        /// </summary>
        [DataMember]
        public string OfficeCellPhone
        {
            set { m_OfficeCellPhone = value; }
            get { return m_OfficeCellPhone; }
        }

        /// <summary>
        /// Accède à l'url du contact
        /// </summary>
        [DataMember]
        public string Url
        {
            set { m_Url = value; }
            get { return m_Url; }
        }
        #endregion Properties

        #region Constructor(s)
        /// <summary>
        /// Construit un objet contenant toutes les informations associées au contact
        /// </summary>
        /// <param name="id">ID de l'objet "Contact"</param>
        /// <param name="icon">Indique le chemin d'accès à l'icône du chemin d'accès de l' "Contact"</param>
        /// <param name="firstName">Le prénom du contact</param>
        /// <param name="lastName">Le nom du contact</param>
        /// <param name="alias">L'alias du contact</param>
        /// <param name="eMail">L'adresse courriel du contact</param>
        /// <param name="cellPhone">Le numéro de téléphone cellulaire du contact</param>
        /// <param name="officeCellphone">Le numéro de téléphone cellulaire au bureau du contact</param>
        /// <param name="im">Le numéro de contact "instant messaging"</param>
        /// <param name="url">L' url du contact</param>
        /// <param name="address">L'adresse de l'utilisateur</param>
        public ContactInfoBO(int id, string icon, string firstName, string lastName, string alias,
                              string eMail, string cellPhone, string officeCellphone, string im, string url, string address)
            : base(id, firstName, icon)
        {
            // The first name is used both here and as the base Name passed above. Changing
            // FirstName later does not update Name.
            m_FirstName = firstName;
            m_LastName = lastName;
            m_Alias = alias;
            m_EMail = eMail;
            m_CellPhone = cellPhone;
            m_OfficeCellPhone = officeCellphone;
            m_IM = im;
            m_Url = url;
            m_Address = address;
        }

        /// <summary>
        /// Construit un objet vide
        /// </summary>
        public ContactInfoBO()
            :base()
        { 
        }
        #endregion Constructor(s)
    }
}
