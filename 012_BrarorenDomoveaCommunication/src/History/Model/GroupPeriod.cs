/*
 * Pairs a group id with a period view mode; XmlAttribute makes both serialize as attributes of the
 * element instead of child elements.
 */
using System.Xml.Serialization;
using Braroren.Domovea.Business.History.Enums;

namespace Braroren.Domovea.Communication.History.Model
{
    public class GroupPeriod
    {
        [XmlAttribute]
        public string GroupId;

        [XmlAttribute]
        public PeriodViewMode Period;
    }
}
