/*
 * Represents a manufacturer with an id, a name, a list of UPnP names and its camera models, mapped
 * by XmlSerializer onto a <CameraManufacturer> element. CameraModel.ManufacturerName is not
 * serialized. After loading, InitializeCameraModelsManufacturerName must be called to copy this
 * name into each model. CompareTo orders manufacturers by name.
 */
using System;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [Serializable()]
    [XmlRoot("CameraManufacturer")]
    public class CameraManufacturer : IBasicNode, IComparable
    {
        #region Members
        // <CameraManufacturer id="29" name="AXIS Communications">
        private string m_ID;
        private string m_Name;
        // <UPnPNames>
        private List<string> m_UPnPNames;
        // </CameraManufacturer>
        private List<CameraModel> m_CameraModels;
        #endregion
        #region Properties
        [XmlAttribute("id")]
        public string ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }

        [XmlAttribute("name")]
        public string Name
        {
            set { m_Name = value; }
            get { return m_Name; }
        }

        /// <summary>
        /// Stays null when the XML has no UPnPNames element.
        /// </summary>
        [XmlArray("UPnPNames")]
        [XmlArrayItem("UPnP", typeof(string))]
        public List<string> UPnPNames
        {
            set { m_UPnPNames = value; }
            get { return m_UPnPNames; }
        }
        /// <summary>
        /// Stays null when the XML has no CameraModels element.
        /// </summary>
        [XmlArray("CameraModels")]
        [XmlArrayItem("CameraModel", typeof(CameraModel))]
        public List<CameraModel> CameraModels
        {
            get { return this.m_CameraModels; }
            set { this.m_CameraModels = value; }
        }
        #endregion
        #region Constructors
        public CameraManufacturer(string id, string name)
        {
            this.m_ID = id;

            this.m_Name = name;
        }
        public CameraManufacturer()
        {
        }
        #endregion
        #region Methods
        public override string ToString()
        {
            return this.m_Name;
        }
        /// <summary>
        /// Does nothing when the name is null or empty or there are no models; otherwise it
        /// overwrites every model's ManufacturerName, including any set in code.
        /// </summary>
        public void InitializeCameraModelsManufacturerName()
        {
            if (!String.IsNullOrEmpty(this.m_Name))
            {
                for (int i = 0; this.m_CameraModels != null && i < this.m_CameraModels.Count; i++)
                {
                    this.m_CameraModels[i].ManufacturerName = this.m_Name;
                }
            }
        }
        /// <summary>
        /// Null names sort before non-null ones, and two null names compare equal. For a non-null
        /// name, String.CompareTo is used, which is culture-sensitive and places a null other name
        /// last. A null or non-manufacturer argument gives -1.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj != null && obj is CameraManufacturer)
            {
                if (this.m_Name == null && ((CameraManufacturer)obj).Name == null)
                {
                    return 0;
                }
                else if (this.m_Name == null && ((CameraManufacturer)obj).Name != null)
                {
                    return -1;
                }
                else
                {

                    return this.m_Name.CompareTo(((CameraManufacturer)obj).Name);
                }
            }
            else
            {
                return -1;
            }
        }
        #endregion
    }
}
