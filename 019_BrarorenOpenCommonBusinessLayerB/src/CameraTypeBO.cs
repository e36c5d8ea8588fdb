namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Classe qui représente un type de camera
    /// </summary>
    public class CameraTypeBO
    {
        /// <summary>
        /// Descripion du type de camera
        /// </summary>
        private string m_Description;

        /// <summary>
        /// ID du type de camera
        /// </summary>
        private int m_ID;
        
        /// <summary>
        /// Nom du type de camera
        /// </summary>
        private string m_Name;

        /// <summary>
        /// Accède à la description
        /// </summary>
        public string Description
        {
            // Read-only. All three values are fixed when the object is built.
            get { return m_Description; }
        }
        

        /// <summary>
        /// Accède à l'ID de référence
        /// </summary>
        public int ID
        {
            get { return m_ID; }
        }

        /// <summary>
        /// Accède au nom
        /// </summary>
        public string Name
        {
            get { return m_Name; }
        }
        
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        /// <param name="id">ID de référence</param>
        /// <param name="name">Nom du type de camera</param>
        /// <param name="description">Description du type de camera</param>
        public CameraTypeBO(int id, string name, string description)
        {
            // No validation is done, so null name and description are stored as given.
            m_ID = id;
            m_Name = name;
            m_Description = description;
        }
    }
}
