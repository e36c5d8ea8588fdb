/*
 * Records the version string for one element type. Because Version is marked XmlText, its value
 * becomes the element's text while ElementType becomes an attribute, so each entry in the
 * configuration's Versions list is a Version element with an ElementType attribute and the version
 * text inside.
 */
using System.Xml.Serialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BOSerialization
{
    public class HouseConfigurationVersionExtendedBO : IConfigurationObject
    {
        #region Properties

        [XmlAttribute]
        public ElementTypeFlags ElementType
        {
            get;
            set;
        }

        [XmlText]
        public string Version
        {
            get;
            set;
        }

        #endregion


        /// <summary>
        /// The XmlSerializer needs this parameterless constructor to create instances when reading.
        /// </summary>
        public HouseConfigurationVersionExtendedBO()
        {
        }

        public HouseConfigurationVersionExtendedBO(ElementTypeFlags elementType, string version)
        {
            ElementType = elementType;
            Version = version;
        }
    }
}
