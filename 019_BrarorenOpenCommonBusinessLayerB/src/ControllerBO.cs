using System.Xml;



namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Classe qui résume les informations de base sur un contrôleur
    /// </summary>
    public class ControllerBO
    {
        #region Attributes
        /// <summary>
        /// Le document contenant toutes les informations du niveau maison sous forme XML
        /// </summary>
        private XmlDocument m_Configuration;
        /// <summary>
        /// l'ID du contrôleur
        /// </summary>
        private int m_ID;
        /// <summary>
        /// Le nom du contrôleur
        /// </summary>
        private string m_Name;
        #endregion Attributes

        #region Properties
        /// <summary>
        /// Accede au Document XML servant à la configuration
        /// </summary>
        public XmlDocument Configuration
        {
          // Only Configuration and Name can be changed. ID is fixed once the object is built.
          set { m_Configuration = value;}
          get { return m_Configuration; } 
        }

        /// <summary>
        /// Accede à l'ID du contrôleur
        /// </summary>
        public int ID
        {
            get { return m_ID; }
        }

        /// <summary>
        /// Accede au nom
        /// </summary>
        public string Name
        {
            set { m_Name = value; }
            get { return m_Name; }
        }
        #endregion Properties

        #region Constructor(s)
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="id">Identifiant du contrôleur</param>
        /// <param name="name">Le nom du contrôleur</param>
        /// <param name="configuration">Document XML qui décrit le contrôleur</param>
        public ControllerBO(int id, string name, XmlDocument configuration)
        {
            // The XmlDocument reference is stored as given, so any change made by the caller shows
            // up in this object.
            m_ID = id;
            m_Name = name;
            m_Configuration = configuration;
        }
        #endregion Constructor(s)

    }
}
