/*
 * Describes one week model as XML attributes, stored as WeekModel elements inside
 * PortalTimeProgramBO.WeekModels.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class PortalWeekModelBO
    {       
        #region McKits

        [XmlAttribute("Id")]
        public int Id { get; set; }

        [XmlAttribute("Description")]
        public string Description { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Color is kept as a plain int attribute; no conversion to or from a color type happens
        /// here.
        /// </summary>
        [XmlAttribute("Color")]
        public int Color { get; set; }

        [XmlAttribute("IsDefault")]
        public bool IsDefault { get; set; }

        #endregion
        
    }
}
