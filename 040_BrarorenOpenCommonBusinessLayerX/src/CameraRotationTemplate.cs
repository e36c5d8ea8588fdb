/*
 * Maps a rotation template to XML as an ImageRotationTemplate root. The id attribute and the
 * RotationList of Rotation elements are stored in the id and setting-list fields inherited from
 * the base class.
 */
namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("ImageRotationTemplate")]
    public class CameraRotationTemplate : CameraSettingTemplate<CameraRotation>
    {
        public CameraRotationTemplate()
        {
        }

        public CameraRotationTemplate(string id, List<CameraRotation> rotationList)
            : base(id, rotationList)
        {
        }

        [XmlAttribute("id")]
        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        [XmlArrayItem("Rotation", typeof(CameraRotation))]
        [XmlArray("RotationList")]
        public List<CameraRotation> RotationList
        {
            get { return m_SettingList; }
            set { m_SettingList = value; }
        }
    }
}
