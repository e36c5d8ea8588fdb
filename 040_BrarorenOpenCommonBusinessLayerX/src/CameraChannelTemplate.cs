/*
 * Maps a <CameraChannelTemplate id="…"> element whose <ChannelList> holds <Channel> items onto the
 * shared template base. ID and ChannelList read and write the base fields directly. Calling
 * InitializeTemplatesID after loading therefore copies this id into each channel's TemplateID.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [Serializable()]
    [XmlRoot("CameraChannelTemplate")]
    public class CameraChannelTemplate : CameraSettingTemplate<CameraChannel>
    {
        #region Constructors
        public CameraChannelTemplate() : base() { }
        public CameraChannelTemplate(string id, List<CameraChannel> channelList) : base(id, channelList) { }
        #endregion

        #region Properties
        [XmlAttribute("id")]
        public string ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }

        [XmlArray("ChannelList")]
        [XmlArrayItem("Channel", typeof(CameraChannel))]
        public List<CameraChannel> ChannelList
        {
            get { return this.m_SettingList; }
            set { this.m_SettingList = value; }
        }
        #endregion
    }
}
