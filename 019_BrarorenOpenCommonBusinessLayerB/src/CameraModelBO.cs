using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Contient toutes les informations de bas sur un modèle de caméra
    /// </summary>
    [XmlRoot("CameraModel")]
    [DataContract]
    public class CameraModelBO : AObjectBO
    {
        #region Attributes
        /// <summary>
        /// le manufacturier
        /// </summary>
        private String m_ManufacturerName;
        /// <summary>
        /// l'identifant utilisé dans URN
        /// </summary>
        private String m_CameraTemplateID;



        #endregion Attributes

        #region Properties

        /// <summary>
        /// Accede à l'identifant utilisé dans URN
        /// </summary>
        [DataMember]
        [XmlAttribute("TemplateID")]
        public String CameraTemplateID
        {
            // Serialized as the XML attribute TemplateID, not as an element named after the
            // property.
            set { m_CameraTemplateID = value; }
            get { return m_CameraTemplateID; }
        }

        /// <summary>
        /// Accede au manufacturier
        /// </summary>
        [XmlAttribute("Manufacturer")]
        [DataMember]
        public String ManufacturerName
        {
            // Serialized as the XML attribute Manufacturer. Renaming it would break existing XML
            // documents.
            set { m_ManufacturerName = value; }
            get { return m_ManufacturerName; }
        }

        #endregion Properties

        #region Constructor(s)
        /// <summary>
        /// Construit un nouvel objet contenant toutes les information de base d'un modèle de caméra
        /// </summary>
        /// <param name="id">ID de l'objet</param>
        /// <param name="name">Nom du modèle</param>
        /// <param name="manufacturerName">Nom du manufacturier qui fabrique ce modèle</param>
        /// <param name="cameraTemplateID">l'identifant utilisé dans URN</param>
        public CameraModelBO(Int32 id, String name, String manufacturerName, String cameraTemplateID)
            :base(id, name, null)
        {
            // The icon passed to the base class is always null for a camera model.
            m_CameraTemplateID = cameraTemplateID;
            m_ManufacturerName = manufacturerName;
        }

        /// <summary>
        /// Construit un objet vide
        /// </summary>
        public CameraModelBO()
            : base()
        { 
        }
        #endregion Constructor(s)

    }
}
