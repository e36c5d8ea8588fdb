/*
 * Name/value pair written as two XML attributes, used as one metadata entry of a DeviceExtendedBO.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BOSerialization
{
    public class MetaDataProperty
    {
        #region Properties

        [XmlAttribute]
        public string Name
        {
            get;
            set;
        }

        [XmlAttribute]
        public string Value
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// The XmlSerializer needs this parameterless constructor to create instances on
        /// deserialization.
        /// </summary>
        public MetaDataProperty()
        {
        }
        public MetaDataProperty(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
