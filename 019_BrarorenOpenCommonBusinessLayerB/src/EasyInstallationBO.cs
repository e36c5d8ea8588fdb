using System;
using System.IO;
using System.Runtime.Serialization;


namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    ///     Business object representing the easy installation.
    /// </summary>
    [DataContract]
    public class EasyInstallationBO
    {
        #region Attributes

        protected int m_ID;
        Stream m_Database;
        /// <summary>
        /// Defaults to 0 when the default constructor is used; the full constructor always
        /// overwrites it.
        /// </summary>
        int m_CardType = 0;
        string m_ClientAddress;
        string m_ClientName;
        string m_Comment;
        DateTime m_CreationDate;
        string m_DomainAddress;
        string m_DomainAddressCopy;
        string m_EsdSerialNumber;
        string m_GUID;
        int m_Index = 0;
        string m_InstallerAddress;
        string m_InstallerName;
        string m_InstallName;
        string m_InstallNameEsd;
        string m_InstallNamePC;
        DateTime m_ModificationDate;
        int m_NbOfInputChannels;
        int m_NbOfLocalizationChannels;
        int m_NbOfOutputChannels;
        int m_NbOfRFProducts;
        int m_NbOfTPProducts;
        int m_NbOfUnidirChannels;
        int m_PinCode;
        int m_PinCodeCopy;
        string m_TX100InstallName;
        int m_Version;
        /// <summary>
        /// Defaults to 0 when the default constructor is used; the full constructor always
        /// overwrites it.
        /// </summary>
        int m_FileType = 0; //DEFAULT OPEN
        string m_v2FileName;

        #endregion

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyInstallationBO"/> class.
        /// </summary>
        public EasyInstallationBO()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EasyInstallationBO"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="nameEsd">The name esd.</param>
        /// <param name="namePC">The name PC.</param>
        /// <param name="pinCode">The pin code.</param>
        /// <param name="pinCodeCopy">The pin code copy.</param>
        /// <param name="domainAddress">The domain address.</param>
        /// <param name="domainAddressCopy">The domain address copy.</param>
        /// <param name="esdSerialNumber">The esd serial number.</param>
        /// <param name="creationDate">The creation date.</param>
        /// <param name="modificationDate">The modification date.</param>
        /// <param name="version">The version.</param>
        /// <param name="index">The index.</param>
        /// <param name="nbOfTPProducts">The nb of TP products.</param>
        /// <param name="nbOfRFProducts">The nb of RF products.</param>
        /// <param name="nbOfInputChannels">The nb of input channels.</param>
        /// <param name="nbOfOutputChannels">The nb of output channels.</param>
        /// <param name="nbOfUnidirChannels">The nb of unidir channels.</param>
        /// <param name="nbOfLocalizationChannels">The nb of localization channels.</param>
        /// <param name="cardType">Type of the card.</param>
        /// <param name="installerAddress">The installer address.</param>
        /// <param name="installerName">Name of the installer.</param>
        /// <param name="clientAddress">The client address.</param>
        /// <param name="clientName">Name of the client.</param>
        /// <param name="comment">The comment.</param>
        /// <param name="installName">Name of the install.</param>
        /// <param name="tx100InstallName">Name of the TX 100 install.</param>
        /// <param name="guid">The GUID.</param>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="v2FileName">Name of the v2 file.</param>
        /// <param name="database">The database.</param>
        public EasyInstallationBO(int id, string nameEsd, string namePC, int pinCode, int pinCodeCopy,
                                  string domainAddress, string domainAddressCopy, string esdSerialNumber,
                                  DateTime creationDate, DateTime modificationDate, int version, int index,
                                  int nbOfTPProducts, int nbOfRFProducts, int nbOfInputChannels, int nbOfOutputChannels,
                                  int nbOfUnidirChannels, int nbOfLocalizationChannels, int cardType,
                                  string installerAddress, string installerName, string clientAddress, string clientName,
                                  string comment, string installName, string tx100InstallName, string guid,
                                  int fileType, string v2FileName,
                                  Stream database)
        {
            // Values go through the property setters, so null string arguments are stored as empty
            // strings. CreationDate and Index have no setter, so those two are written to their
            // fields directly.
            ID = id;
            CardType = cardType;
            // CreationDate is read-only, so this constructor is the only place in the shown code
            // that assigns it.
            m_CreationDate = creationDate;
            DomainAddress = domainAddress;
            DomainAddressCopy = domainAddressCopy;
            EsdSerialNumber = esdSerialNumber;
            // Index is read-only, so this constructor is the only place in the shown code that
            // assigns it.
            m_Index = index;
            ModificationDate = modificationDate;
            InstallNameEsd = nameEsd;
            InstallNamePC = namePC;
            NbOfInputChannels = nbOfInputChannels;
            NbOfLocalizationChannels = nbOfLocalizationChannels;
            NbOfOutputChannels = nbOfOutputChannels;
            NbOfRFProducts = nbOfRFProducts;
            NbOfTPProducts = nbOfTPProducts;
            NbOfUnidirChannels = nbOfUnidirChannels;
            PinCode = pinCode;
            PinCodeCopy = pinCodeCopy;
            Version = version;
            InstallerAddress = installerAddress;
            InstallerName = installerName;
            ClientAddress = clientAddress;
            ClientName = clientName;
            Comment = comment;
            InstallName = installName;
            TX100InstallName = tx100InstallName;
            GUID = guid;
            FileType = fileType;
            V2FileName = v2FileName;
            // The stream is stored as given, not copied, so the caller and this object share its
            // read position.
            Database = database;
        }

        #endregion

        /// <summary>
        /// Gets or sets the database
        /// </summary>
        /// <value>
        /// The database.
        /// </value>
        [DataMember]
        public Stream Database
        {
            get { return m_Database; }
            set { m_Database = value; }
        }

        /// <summary>
        /// Gets or sets the type of the card.
        /// </summary>
        /// <value>
        /// The type of the card.
        /// </value>
        [DataMember]
        public int CardType
        {
            get { return m_CardType; }
            set { m_CardType = value; }
        }

        /// <summary>
        /// Gets or sets the client address.
        /// </summary>
        /// <value>
        /// The client address.
        /// </value>
        [DataMember]
        public string ClientAddress
        {
            get { return m_ClientAddress; }
            set
            {
                // Null is normalised to an empty string, so after any assignment the getter never
                // returns null. A field never assigned, for example after the default constructor,
                // still reads as null.
                if (value == null)
                {
                    m_ClientAddress = String.Empty;
                    return;
                }

                m_ClientAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the client.
        /// </summary>
        /// <value>
        /// The name of the client.
        /// </value>
        [DataMember]
        public string ClientName
        {
            get { return m_ClientName; }
            set
            {
                if (value == null)
                {
                    m_ClientName = String.Empty;
                    return;
                }

                m_ClientName = value;
            }
        }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        /// <value>
        /// The comment.
        /// </value>
        [DataMember]
        public string Comment
        {
            get { return m_Comment; }
            set
            {
                if (value == null)
                {
                    m_Comment = String.Empty;
                    return;
                }

                m_Comment = value;
            }
        }

        /// <summary>
        /// Gets the creation date.
        /// </summary>
        [DataMember]
        public DateTime CreationDate
        {
            get { return m_CreationDate; }
        }

        /// <summary>
        /// Gets or sets the domain address.
        /// </summary>
        /// <value>
        /// The domain address.
        /// </value>
        [DataMember]
        public string DomainAddress
        {
            get { return m_DomainAddress; }
            set
            {
                if (value == null)
                {
                    m_DomainAddress = String.Empty;
                    return;
                }

                m_DomainAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the domain address copy.
        /// </summary>
        /// <value>
        /// The domain address copy.
        /// </value>
        [DataMember]
        public string DomainAddressCopy
        {
            get { return m_DomainAddressCopy; }
            set
            {
                if (value == null)
                {
                    m_DomainAddressCopy = String.Empty;
                    return;
                }

                m_DomainAddressCopy = value;
            }
        }

        /// <summary>
        /// Gets or sets the esd serial number.
        /// </summary>
        /// <value>
        /// The esd serial number.
        /// </value>
        [DataMember]
        public string EsdSerialNumber
        {
            get { return m_EsdSerialNumber; }
            set
            {
                if (value == null)
                {
                    m_EsdSerialNumber = String.Empty;
                    return;
                }

                m_EsdSerialNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the FileType
        /// </summary>
        /// <value>
        /// The type of the file.
        /// </value>
        [DataMember]
        public int FileType
        {
            get { return m_FileType; }
            set { m_FileType = value; }
        }

        /// <summary>
        /// Gets or sets the GUID.
        /// </summary>
        /// <value>
        /// The GUID.
        /// </value>
        [DataMember]
        public string GUID
        {
            get { return m_GUID; }
            set
            {
                if (value == null)
                {
                    m_GUID = String.Empty;
                    return;
                }

                m_GUID = value;
            }
        }

        /// <summary>
        /// Gets the index.
        /// </summary>
        [DataMember]
        public int Index
        {
            get { return m_Index; }
        }

        /// <summary>
        /// Gets or sets the installer address.
        /// </summary>
        /// <value>
        /// The installer address.
        /// </value>
        [DataMember]
        public string InstallerAddress
        {
            get { return m_InstallerAddress; }
            set
            {
                if (value == null)
                {
                    m_InstallerAddress = String.Empty;
                    return;
                }

                m_InstallerAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the installer.
        /// </summary>
        /// <value>
        /// The name of the installer.
        /// </value>
        [DataMember]
        public string InstallerName
        {
            get { return m_InstallerName; }
            set
            {
                if (value == null)
                {
                    m_InstallerName = String.Empty;
                    return;
                }

                m_InstallerName = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the install.
        /// </summary>
        /// <value>
        /// The name of the install.
        /// </value>
        [DataMember]
        public string InstallName
        {
            get { return m_InstallName; }
            set
            {
                if (value == null)
                {
                    m_InstallName = String.Empty;
                    return;
                }

                m_InstallName = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the install name esd.
        /// </summary>
        /// <value>
        /// The name of the install name esd.
        /// </value>
        [DataMember]
        public string InstallNameEsd
        {
            get { return m_InstallNameEsd; }
            set
            {
                if (value == null)
                {
                    m_InstallNameEsd = String.Empty;
                    return;
                }

                m_InstallNameEsd = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the installNamePC.
        /// </summary>
        /// <value>
        /// The name of the installNamePC.
        /// </value>
        [DataMember]
        public string InstallNamePC
        {
            get { return m_InstallNamePC; }
            set
            {
                if (value == null)
                {
                    m_InstallNamePC = String.Empty;
                    return;
                }

                m_InstallNamePC = value;
            }
        }

        /// <summary>
        /// Gets or sets the modification date.
        /// </summary>
        /// <value>
        /// The modification date.
        /// </value>
        [DataMember]
        public DateTime ModificationDate
        {
            get { return m_ModificationDate; }
            set { m_ModificationDate = value; }
        }

        /// <summary>
        /// Gets or sets the nb of input channels.
        /// </summary>
        /// <value>
        /// The nb of input channels.
        /// </value>
        [DataMember]
        public int NbOfInputChannels
        {
            get { return m_NbOfInputChannels; }
            set { m_NbOfInputChannels = value; }
        }

        /// <summary>
        /// Gets or sets the nb of localization channels.
        /// </summary>
        /// <value>
        /// The nb of localization channels.
        /// </value>
        [DataMember]
        public int NbOfLocalizationChannels
        {
            get { return m_NbOfLocalizationChannels; }
            set { m_NbOfLocalizationChannels = value; }
        }

        /// <summary>
        /// Gets or sets the nb of output channels.
        /// </summary>
        /// <value>
        /// The nb of output channels.
        /// </value>
        [DataMember]
        public int NbOfOutputChannels
        {
            get { return m_NbOfOutputChannels; }
            set { m_NbOfOutputChannels = value; }
        }

        /// <summary>
        /// Gets or sets the nb of RF products.
        /// </summary>
        /// <value>
        /// The nb of RF products.
        /// </value>
        [DataMember]
        public int NbOfRFProducts
        {
            get { return m_NbOfRFProducts; }
            set { m_NbOfRFProducts = value; }
        }

        /// <summary>
        /// Gets or sets the nb of TP products.
        /// </summary>
        /// <value>
        /// The nb of TP products.
        /// </value>
        [DataMember]
        public int NbOfTPProducts
        {
            get { return m_NbOfTPProducts; }
            set { m_NbOfTPProducts = value; }
        }

        /// <summary>
        /// Gets or sets the nb of unidir channels.
        /// </summary>
        /// <value>
        /// The nb of unidir channels.
        /// </value>
        [DataMember]
        public int NbOfUnidirChannels
        {
            get { return m_NbOfUnidirChannels; }
            set { m_NbOfUnidirChannels = value; }
        }

        /// <summary>
        /// Gets or sets the pin code.
        /// </summary>
        /// <value>
        /// The pin code.
        /// </value>
        [DataMember]
        public int PinCode
        {
            get { return m_PinCode; }
            set { m_PinCode = value; }
        }

        /// <summary>
        /// Gets or sets the pin code copy.
        /// </summary>
        /// <value>
        /// The pin code copy.
        /// </value>
        [DataMember]
        public int PinCodeCopy
        {
            get { return m_PinCodeCopy; }
            set { m_PinCodeCopy = value; }
        }

        /// <summary>
        /// Gets or sets the name of the TX100 install.
        /// </summary>
        /// <value>
        /// The name of the TX100 install.
        /// </value>
        [DataMember]
        public string TX100InstallName
        {
            get { return m_TX100InstallName; }
            set
            {
                if (value == null)
                {
                    m_TX100InstallName = String.Empty;
                    return;
                }

                m_TX100InstallName = value;
            }
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        [DataMember]
        public int Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        /// <summary>
        /// Gets or sets the name of the v2 file.
        /// </summary>
        /// <value>
        /// The name of the v2 file.
        /// </value>
        [DataMember]
        public string V2FileName
        {
            get { return m_v2FileName; }
            set
            {
                if (value == null)
                {
                    m_v2FileName = String.Empty;
                    return;
                }

                m_v2FileName = value;
            }
        }


        /// <summary>
        /// Determines whether the specified Easyinstallation is equal to the current Easyinstallation.
        /// </summary>
        /// <param name="obj">Easyinstallation to compare to the current Easyinstallation</param>
        /// <returns>
        /// 	<c>true</c> if the specified Easyinstallation is equal to the current Easyinstallation; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Objects of a derived type never equal objects of this type, even when every field
            // matches.
            if (ReferenceEquals(null, obj) || (GetType() != obj.GetType()))
                return false;
            var other = ((EasyInstallationBO)obj);
            // Every data field except Database is compared. Strings are compared by value, so null
            // and an empty string count as different. An object built with the default constructor
            // therefore does not equal one whose strings were set to null through the setters,
            // because the setters store empty strings.
            return (CardType == other.CardType) &&
                   (ClientAddress == other.ClientAddress) &&
                   (ClientName == other.ClientName) &&
                   (Comment == other.Comment) &&
                   (CreationDate == other.CreationDate) &&
                   (DomainAddress == other.DomainAddress) &&
                   (DomainAddressCopy == other.DomainAddressCopy) &&
                   (EsdSerialNumber == other.EsdSerialNumber) &&
                   (FileType == other.FileType) &&
                   (GUID == other.GUID) &&
                   (ID == other.ID) &&
                   (Index == other.Index) &&
                   (InstallerAddress == other.InstallerAddress) &&
                   (InstallerName == other.InstallerName) &&
                   (InstallName == other.InstallName) &&
                   (InstallNameEsd == other.InstallNameEsd) &&
                   (InstallNamePC == other.InstallNamePC) &&
                   (ModificationDate == other.ModificationDate) &&
                   (NbOfInputChannels == other.NbOfInputChannels) &&
                   (NbOfLocalizationChannels == other.NbOfLocalizationChannels) &&
                   (NbOfOutputChannels == other.NbOfOutputChannels) &&
                   (NbOfRFProducts == other.NbOfRFProducts) &&
                   (NbOfTPProducts == other.NbOfTPProducts) &&
                   (NbOfUnidirChannels == other.NbOfUnidirChannels) &&
                   (PinCode == other.PinCode) &&
                   (PinCodeCopy == other.PinCodeCopy) &&
                   (TX100InstallName == other.TX100InstallName) &&
                   (Version == other.Version) &&
                   (V2FileName == other.V2FileName);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + ID;
                hash = hash * 31 + Index;
                hash = hash * 31 + CreationDate.GetHashCode();
                return hash;
            }
        }
    }
}
