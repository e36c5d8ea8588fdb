/*
 * Holds one SIP account as bindable properties, and each setter raises PropertyChanged. An account
 * comes either empty from the default constructor or from a "name;login;password" entry plus a
 * domain and a port. A custom account always reports the localized Custom text as its name.
 * Equality, IsSame and the hash depend on DisplayName and Login only, and Clone copies every
 * property into a new instance.
 */
using System;
using Braroren.Domovea.Localization;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Domovea.Business.Sip
{
    public class SipUser : NotificationObject, ICloneable
    {
        /// <summary>
        /// Separator between the three fields of a user entry.
        /// </summary>
        private readonly char m_SplitAttributs = ';';
        private bool m_IsConnected;
        private bool m_IsCustom;
        private string m_DisplayName;
        private string m_Login;
        private string m_Password;
        private string m_Domain;
        private string m_Port;
        #region Properties

        public SipUser()
        {
            this.IsCustom = false;
            this.DisplayName = String.Empty;
            this.Login = String.Empty;
            this.Password = String.Empty;
            this.Domain = String.Empty;
            this.Port = String.Empty;
            this.IsConnected = false;
        }

        /// <summary>
        /// Only an entry that splits into exactly three parts fills the object: "Hall;101;pw" gives
        /// DisplayName "Hall", Login "101" and Password "pw". Any other count leaves every string
        /// null and both flags false, and a null user throws NullReferenceException.
        /// </summary>
        public SipUser(string user, string domain, string defaultPort, bool isCustom = false)
        {
            var datas = user.Split(m_SplitAttributs);
            if (datas.Length == 3)
            {
                this.IsCustom = isCustom;
                // A custom account ignores the first field and takes the localized Custom text
                // instead.
                if (this.IsCustom)
                {
                    this.DisplayName = SettingsResources.Custom;
                }
                else
                {
                    this.DisplayName = datas[0];
                }
                
                this.Login = datas[1];
                this.Password = datas[2];
                this.Domain = domain;
                this.Port = defaultPort;
            }
        }

        /// <summary>
        /// Gets or sets m_IsConnected : IsConnected
        /// </summary>
        /// <value>IsConnected</value>
        public bool IsConnected
        {
            get
            {
                return m_IsConnected;
            }
            set
            {
                m_IsConnected = value;
                this.RaisePropertyChanged(() => this.IsConnected);
            }
        }

        /// <summary>
        /// Gets or sets m_IsCustom : IsCustom
        /// </summary>
        /// <value>IsCustom</value>
        public bool IsCustom
        {
            get
            {
                return m_IsCustom;
            }
            set
            {
                m_IsCustom = value;
                this.RaisePropertyChanged(() => this.IsCustom);
            }
        }

        /// <summary>
        /// Gets or sets m_DisplayName : DisplayName
        /// </summary>
        /// <value>DisplayName</value>
        public string DisplayName
        {
            get
            {
                // While IsCustom is true, each read overwrites the stored name with
                // SettingsResources.Custom without raising PropertyChanged, so a name set earlier
                // is lost.
                if (this.IsCustom)
                {
                    m_DisplayName = SettingsResources.Custom;
                }
                return m_DisplayName;
            }
            set
            {
                m_DisplayName = value;
                this.RaisePropertyChanged(() => this.DisplayName);
            }
        }

        /// <summary>
        /// Gets or sets m_Login : Login
        /// </summary>
        /// <value>Login</value>
        public string Login
        {
            get
            {
                return m_Login;
            }
            set
            {
                m_Login = value;
                this.RaisePropertyChanged(() => this.Login);
            }
        }

        /// <summary>
        /// Gets or sets m_Password : Password
        /// </summary>
        /// <value>Password</value>
        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                m_Password = value;
                this.RaisePropertyChanged(() => this.Password);
            }
        }

        /// <summary>
        /// Gets or sets m_Domain : Domain
        /// </summary>
        /// <value>Domain</value>
        public string Domain
        {
            get
            {
                return m_Domain;
            }
            set
            {
                m_Domain = value;
                this.RaisePropertyChanged(() => this.Domain);
            }
        }

        /// <summary>
        /// Gets or sets m_Port : Port
        /// </summary>
        /// <value>Port</value>
        public string Port
        {
            get
            {
                return m_Port;
            }
            set
            {
                m_Port = value;
                this.RaisePropertyChanged(() => this.Port);
            }
        }

        public bool IsReadOnly
        {
            get
            {
                // Computed on each read; setting IsCustom raises no change notification for this
                // property.
                return !IsCustom;
            }
        }
        #endregion Properties
        /// <summary>
        /// Compares DisplayName and Login only, ignoring Password, Domain, Port and both flags; a
        /// null argument gives false.
        /// </summary>
        public bool IsSame(SipUser sipUser)
        {
            bool bFound = false;
            if (sipUser != null)
            {
                bFound = this.DisplayName == sipUser.DisplayName && this.Login == sipUser.Login;
            }
            return bFound;
        }

        /// <summary>
        /// Copies through the getters, so a custom source produces a clone whose name is the Custom
        /// text.
        /// </summary>
        public object Clone()
        {
            return new SipUser
            {
                IsConnected = this.IsConnected,
                IsCustom = this.IsCustom,
                DisplayName = this.DisplayName,
                Login = this.Login,
                Password = this.Password,
                Domain = this.Domain,
                Port = this.Port
            };
        }

        /// <summary>
        /// Null, or any object that is not a SipUser, compares unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.IsSame(obj as SipUser);
        }

        public override int GetHashCode()
        {
            // The hash uses the same fields as IsSame-based Equals.
            string displayName = this.DisplayName;
            string login = this.Login;
            // Changing DisplayName, Login or IsCustom changes the hash, so an instance must not be
            // altered while it sits in a hashed collection. The unchecked block lets the
            // multiplication by 397 wrap around instead of throwing.
            unchecked
            {
                return ((displayName == null ? 0 : displayName.GetHashCode()) * 397) ^ (login == null ? 0 : login.GetHashCode());
            }
        }
    }
}
