/*
 * Binds a resolution and frame-rate template to XML. The template id becomes the id attribute of a
 * ResolutionFPSTemplate root. Its CameraResolution items are read and written as
 * ImageResolutionFramerate elements inside a ResolutionFPSList wrapper, and both properties read
 * and write the inherited base-class fields.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [XmlRoot("ResolutionFPSTemplate")]
    public class CameraResolutionTemplate : CameraSettingTemplate<CameraResolution>
    {
        public CameraResolutionTemplate()
        {
        }

        public CameraResolutionTemplate(string id, List<CameraResolution> resolutionList)
            : base(id, resolutionList)
        {
        }

        [XmlAttribute("id")]
        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        [XmlArrayItem("ImageResolutionFramerate", typeof(CameraResolution))]
        [XmlArray("ResolutionFPSList")]
        public List<CameraResolution> ResolutionList
        {
            get { return m_SettingList; }
            set { m_SettingList = value; }
        }
    }
}
