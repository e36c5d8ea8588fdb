/*
 * Describes an action a device offers: its ActionName, a localized display name, and the type and
 * constraint of its parameter, with the current parameter value kept beside them. XmlSerializer
 * writes the four descriptive properties under their property names and never writes or reads
 * Value.
 */
using Braroren.Open.Common.Enumerations;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
	/// <summary>
	/// Summary description for DeviceAction.
	/// </summary>
	[XmlRoot("DeviceAction")]
    public class DeviceAction
	{
        #region Private Members

        private string m_Constraint;
        private string m_LocalizedName;
        private ActionName m_Name;
        private string m_ParameterType;
        private string m_ParameterValue;

        #endregion

        #region Properties

        public string LocalizedName
        {
            get { return m_LocalizedName; }
            set { m_LocalizedName = value; }
        }
        
        public ActionName Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// The XML element is named ParameterConstraint after the property, not Constraint after
        /// the field.
        /// </summary>
        public string ParameterConstraint
        {
            get { return m_Constraint; }
            set { m_Constraint = value; }
        }

        public string ParameterType
        {
            get { return m_ParameterType; }
            set { m_ParameterType = value; }
        }

        [XmlIgnore]
        public string Value
        {
            get { return m_ParameterValue; }
            set { m_ParameterValue = value; }
        }
        #endregion

        #region constructor

        /// <summary>
        /// Leaves Value null; it is filled in later through the Value setter.
        /// </summary>
        public DeviceAction(ActionName name, string localizedName, string constraint, string parameterType)
        {
            this.m_Name = name;
            this.m_Constraint = constraint;
            this.m_ParameterType = parameterType;
            this.m_LocalizedName = localizedName;
        }

        public DeviceAction() { }

        #endregion
                  
    }
}
