/*
 * Maps a stream template to XML as a StreamTemplate root with an id attribute and a StreamList of
 * Stream elements. Both are kept in the inherited base-class id and setting-list fields, and the
 * parameterless constructor lets XmlSerializer create the object.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [XmlRoot("StreamTemplate")]
    public class CameraStreamTemplate : CameraSettingTemplate<CameraStream>
    {
        public CameraStreamTemplate()
        {
        }

        public CameraStreamTemplate(string id, List<CameraStream> streamList)
            : base(id, streamList)
        {
        }
       
        [XmlAttribute("id")]
        public string ID
        {
            get { return m_ID; }
            set{m_ID = value;}
        }

        [XmlArrayItem("Stream", typeof(CameraStream))]
        [XmlArray("StreamList")]
        public List<CameraStream> StreamList
        {
            get { return m_SettingList; }
            set { m_SettingList = value; }
        }

    }
}
