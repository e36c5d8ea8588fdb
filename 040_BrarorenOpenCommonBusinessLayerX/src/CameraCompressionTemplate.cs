/*
 * Binds an <ImageCompressionTemplate id="…"> root with a <CompressionList> of <Compression> items
 * to the shared template base. Its ID and CompressionList properties are the base's m_ID and
 * m_SettingList. That lets InitializeTemplatesID stamp the template id onto each loaded
 * compression.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [Serializable]
    [XmlRoot("ImageCompressionTemplate")]
    public class CameraCompressionTemplate : CameraSettingTemplate<CameraCompression>
    {
        #region Constructors
        public CameraCompressionTemplate() : base() { }
        public CameraCompressionTemplate(string id, List<CameraCompression> compressionList) : base(id, compressionList) { }
        #endregion

        #region Properties
        [XmlAttribute("id")]
        public string ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }

        [XmlArray("CompressionList")]
        [XmlArrayItem("Compression", typeof(CameraCompression))]
        public List<CameraCompression> CompressionList
        {
            get { return this.m_SettingList; }
            set { this.m_SettingList = value; }
        }
        #endregion
    }
}
