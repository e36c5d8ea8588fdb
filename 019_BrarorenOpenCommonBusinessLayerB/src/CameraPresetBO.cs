using System;
using Braroren.Open.Common.Enumerations;
using System.Linq;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A pan/tilt/zoom position stored for a camera. Positions stay as strings, exactly as they
    /// were received.
    /// </summary>
    public class CameraPresetBO : AObjectBO
    {
        #region Attributes
        /// <summary>
        /// L'identifiant unique un système (caméra)
        /// </summary>
        private String m_CameraID;
        /// <summary>
        /// Type de preset non ou watch
        /// </summary>
        private CameraPresetMode m_Type;
        /// <summary>
        /// Position X de Pan
        /// </summary>
        private String m_PositionX;
        /// <summary>
        /// Position Y de Tilt
        /// </summary>
        private String m_PositionY;
        /// <summary>
        /// Position Z zoom
        /// </summary>
        private String m_Zoom;
        /// <summary>
        /// Odre des presets
        /// </summary>
        private Int32 m_Order;
        /// <summary>
        /// Image preview jpeg
        /// </summary>
        private Byte[] m_PreviewImage;
        #endregion Attributes

        #region Properties

        /// <summary>
        /// Propriété de channel associée au preset - Retrofit 1.3
        /// </summary>
        [XmlIgnore]
        public CameraChannel CameraChannel
        {
            // Marked XmlIgnore, so the channel is not kept through XML serialization.
            set { m_Channel = value; }
            get { return m_Channel; }
        }
         private CameraChannel m_Channel; 

        /// <summary>
        /// Accède au nom du preset
        /// </summary>
        [XmlAttribute]
        public String PresetName
        {
            // Stores into the base Name, so PresetName and Name are always the same value.
            set { Name = value; }
            get { return Name; }
        }
       
        /// <summary>
        /// Accede à l'identifiant de caméra
        /// </summary>
        [XmlAttribute]
        public String CameraID
        {
          set { m_CameraID = value;}
          get { return m_CameraID; } 
        }


        /// <summary>
        /// Accède au type de preset
        /// </summary>
        [XmlIgnore]
        public CameraPresetMode Type
        {
            // Marked XmlIgnore. XML goes through PresetType as an integer instead.
            set { m_Type = value; }
            get { return m_Type; }
        }
        /// <summary>
        /// Accede au type de preset
        /// </summary>
        [XmlAttribute]
        public Int32 PresetType
        {
            // Any integer is accepted and cast to the enum without a range check, so undefined
            // values can pass through.
            set { Type = (CameraPresetMode)value; }
            get { return (Int32)Type; }
        }
      

        /// <summary>
        /// Accède à la position en X du preset
        /// </summary>
        [XmlAttribute]
        public String PositionX
        {
            set { m_PositionX = value; }
            get { return m_PositionX; }
        }
        
        /// <summary>
        /// Accède à la position en Y du preset
        /// </summary>
        [XmlAttribute]
        public String PositionY
        {
            set { m_PositionY = value; }
            get { return m_PositionY; }
        }

        /// <summary>
        /// Accède au zoom du preset
        /// </summary>
        [XmlAttribute]
        public String Zoom
        {
            set { m_Zoom = value; }
            get { return m_Zoom; }
        }

        /// <summary>
        /// Accède à l'ordre du preset
        /// </summary>
        [XmlAttribute]
        public Int32 Order
        {
            set { m_Order = value; }
            get { return m_Order; }
        }


        /// <summary>
        /// Gets or sets PreviewImage
        /// </summary>
        [XmlIgnore]
        public Byte[] PreviewImage
        {
            // Marked XmlIgnore, so the preview image is lost when the preset goes through XML.
            set { this.m_PreviewImage = value; }
            get { return m_PreviewImage; }
        }
        #endregion Properties

        #region Constructor(s)
        /// <summary>
        /// Construit un nouveau CameraPresetBO
        /// </summary>
        /// <param name="ID">ID du preset</param>
        /// <param name="CameraID">L'identifiant unique un système (caméra)</param>
        /// <param name="PresetName">Nom du preset</param>
        /// <param name="Type">Type de preset non ou watch</param>
        /// <param name="PositionX">position du pan</param>
        /// <param name="PositionY">position du tilt</param>
        /// <param name="Zoom">Le zoom du preset</param>
        /// <param name="Order">L'ordre du preset dans la liste des presets</param>
        /// <param name="PreviewImage">Image preview en bitmap</param>
        /// <param name="Channel">Passerelle associée au preset - Retrofit 1.3</param>
        public CameraPresetBO(Int32 ID, String CameraID, String PresetName, CameraPresetMode Type, String PositionX, String PositionY, String Zoom, Int32 Order, Byte[] PreviewImage, CameraChannel Channel)
            : base(ID, PresetName, null)
        {
            // The preset name becomes the base Name, and the base icon is always null.
            m_CameraID = CameraID;
            m_Type = Type;
            m_PositionX = PositionX;
            m_PositionY = PositionY;
            m_Zoom = Zoom;
            m_Order = Order;
            m_PreviewImage = PreviewImage;
            m_Channel = Channel;
        }
     
        /// <summary>
        /// Construit un nouvelle objet vide
        /// </summary>
        public CameraPresetBO(Int32 id)
            : base(id, String.Empty, null)
        {
        }
        /// <summary>
        /// Parameterless constructor, needed by XmlSerializer.
        /// </summary>
        public CameraPresetBO():base()
        { 
        }
        #endregion Constructor(s)

        #region Tests d'egalites
        /// <summary>
        /// Teste l'egalite entre deux objets CameraPresetBO en se basant sur l'ensemble de leurs valeurs
        /// </summary>
        /// <param name="obj">l'objet a comparer</param>
        /// <returns>true si les objets sont egaux</returns>
        public override bool Equals(Object obj)
        {
            // Starts as true. Each branch that finds a difference sets it to false, and only the
            // first difference is reported.
            Boolean IsEqual = true;
            if (obj == null)
            {
                IsEqual = false;
            }
            else if (!(obj is CameraPresetBO))
            {
                IsEqual = false;
            }
            else if (((CameraPresetBO)obj).CameraID != this.CameraID)
            {
                IsEqual = false;
            }
            else if (((CameraPresetBO)obj).ID != this.ID)
            {
                IsEqual = false;
            }
            else if (((CameraPresetBO)obj).Order != this.Order)
            {
                IsEqual = false;
            }
            else if (((CameraPresetBO)obj).PositionX != this.PositionX)
            {
                IsEqual = false;
            }
            else if (((CameraPresetBO)obj).PositionY != this.PositionY)
            {
                IsEqual = false;
            }
            else if (((CameraPresetBO)obj).Name != this.Name)
            {
                IsEqual = false;
            }
            else if (((CameraPresetBO)obj).Icon != this.Icon)
            {
                IsEqual = false;
            }
            else if (((CameraPresetBO)obj).PreviewImage != this.PreviewImage && (((CameraPresetBO)obj).PreviewImage == null || this.PreviewImage == null || !((CameraPresetBO)obj).PreviewImage.SequenceEqual(this.PreviewImage)))
            {
                IsEqual = false;
            }
            else if (((CameraPresetBO)obj).Type != this.Type)
            {
                IsEqual = false;
            }
            else if (((CameraPresetBO)obj).Zoom != this.Zoom)
            {
                IsEqual = false;
            }
            
            return IsEqual;
        }

        /// <summary>
        /// Hashage de l'ID de la caméra
        /// </summary>
        /// <returns>La valeur du hash</returns>
        public override int GetHashCode()
        {
            // Uses only the base hash, while Equals compares all of the preset's values. Equal
            // presets still hash the same.
            return base.GetHashCode();
        }
        #endregion Tests d'egalites
    }
}
