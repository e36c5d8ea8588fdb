/*
 * Holds one ConditionalDependency XML element: a parameter id, a parameter value, a default value
 * and an xsd boolean hidden flag as attributes, plus the element text as Value. It has only
 * auto-properties and carries data without logic.
 */
using System;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [XmlRoot(ElementName = "ConditionalDependency")]
    public class ConditionalParameterDependency
    {
        [XmlAttribute(AttributeName = "parameterId")]
        public String ParameterId { get; set; }

        [XmlAttribute(AttributeName = "parameterValue")]
        public String ParameterValue { get; set; }

        [XmlAttribute(AttributeName = "defaultValue")]
        public String DefaultValue { get; set; }

        [XmlAttribute(AttributeName = "hidden", DataType="boolean")]
        public bool Hidden { get; set; }
        
        [XmlText]
        public String Value { get; set; }

        /// <summary>
        /// The parameterName argument is stored as ParameterId; XmlSerializer uses the
        /// parameterless constructor below when loading.
        /// </summary>
        public ConditionalParameterDependency(String parameterName, String parameterValue, String defaultValue, bool hidden, String value)
        {
            this.ParameterId = parameterName;
            this.ParameterValue = parameterValue;
            this.DefaultValue = defaultValue;
            this.Hidden = hidden;
            this.Value = value;            
        }

        public ConditionalParameterDependency()
        {
        }
    }
}
