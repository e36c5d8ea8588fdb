/*
 * Serializable family entry: an id written as the XML attribute "id" and a DeviceFamilyName that
 * holds another DeviceFamily instance.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    /// <summary>
    /// Summary description for DeviceFamily.
    /// </summary>
    [XmlRoot("DeviceFamily")]
    public class DeviceFamily
    {
        #region private fields
        private DeviceFamily m_DeviceFamily;
        private string m_ID;

        #endregion

        #region Properties

        /// <summary>
        /// Left null by the parameterless constructor; when set, it serializes as a child element
        /// named DeviceFamilyName.
        /// </summary>
        public DeviceFamily DeviceFamilyName
        {
            get { return m_DeviceFamily; }
            set { m_DeviceFamily = value; }
        }

        [XmlAttribute("id")]
        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        #endregion

        #region Constructs

        public DeviceFamily(string id, DeviceFamily deviceFamily)
        {
            this.m_ID = id;
            this.m_DeviceFamily = deviceFamily;
        }

        public DeviceFamily() { }

        #endregion
    }
}
