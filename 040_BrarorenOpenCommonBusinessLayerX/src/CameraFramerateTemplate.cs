/*
 * Binds an <FPSTemplate id="…"> root whose <FramerateList> holds <FPS> items to the shared
 * template base. ID and FramerateList wrap the base fields directly. After loading,
 * InitializeTemplatesID copies the template id into each framerate's TemplateID.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [Serializable()]
    [XmlRoot("FPSTemplate")]
    public class CameraFramerateTemplate : CameraSettingTemplate<CameraFramerate>
    {
        #region Constructors
        public CameraFramerateTemplate() : base() { }
        public CameraFramerateTemplate(string id, List<CameraFramerate> framerateList) : base(id, framerateList) { }
        #endregion

        #region Properties
        [XmlAttribute("id")]
        public string ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }

        [XmlArray("FramerateList")]
        [XmlArrayItem("FPS", typeof(CameraFramerate))]
        public List<CameraFramerate> FramerateList
        {
            get { return this.m_SettingList; }
            set { this.m_SettingList = value; }
        }
        #endregion
    }
}
