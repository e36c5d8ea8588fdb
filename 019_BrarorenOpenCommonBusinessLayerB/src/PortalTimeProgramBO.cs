/*
 * Groups programs and week models into one configuration object, serialized as Programs/Program
 * and WeekModels/WeekModel element lists.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class PortalTimeProgramBO:IConfigurationObject
    {
        #region McKits

        /// <summary>
        /// Neither list has an initializer, so both stay null until assigned or deserialized.
        /// </summary>
        [XmlArray(ElementName = "Programs")]
        [XmlArrayItem(ElementName = "Program")]
        public List<PortalProgramBO> Programs { get; set; }

        [XmlArray(ElementName = "WeekModels")]
        [XmlArrayItem(ElementName = "WeekModel")]
        public List<PortalWeekModelBO> WeekModels { get; set; }

        #endregion
    }
}
