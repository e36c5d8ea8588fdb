/*
 * Holds one program entry whose four properties XmlSerializer writes as attributes;
 * PortalTimeProgramBO lists these as Program elements under Programs.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class PortalProgramBO
    {
        #region McKits

        [XmlAttribute("Id")]
        public int Id { get; set; }

        [XmlAttribute("Description")]
        public string Description { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Icon")]
        public string Icon { get; set; }

        #endregion
    }
}
