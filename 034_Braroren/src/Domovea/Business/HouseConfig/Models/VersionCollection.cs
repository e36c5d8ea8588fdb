/*
 * Loads every Version child element into the list, then for each configuration area picks the
 * first loaded entry whose ElementType matches and exposes it as a named property. Only Load sets
 * these properties, so they stay null until Load runs, and an area absent from the XML also gives
 * null.
 */
using System.Linq;
using Braroren.Evtarix.Business.HouseConfig.Models;
using System.Xml.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Enums;

namespace Braroren.Domovea.Business.HouseConfig.Models
{
    public class VersionCollection : EquipmentObjectBaseCollection<Version>
    {
        /// <summary>
        /// Child elements are matched by the name "Version".
        /// </summary>
        public VersionCollection()
            : base("Version")
        {
        }
        public Version TimeProgram { get; private set; }
        public Version Tariff { get; private set; }
        public Version Profile { get; private set; }
        public Version ServerSettings { get; private set; }
        public Version Group { get; private set; }
        public Version HouseStatus { get; private set; }
        public Version Sequence { get; private set; }
        public Version Camera { get; private set; }
        public Version Device { get; private set; }

        public override void Load(XContainer node)
        {
            // base.Load appends, so after a second Load each lookup sees the old items first and
            // returns the entry from the earlier load.
            base.Load(node);
            TimeProgram = this.FirstOrDefault(v => v.ElementType == NodeType.TimeProgram);
            Tariff = this.FirstOrDefault(v => v.ElementType == NodeType.Tariff);
            Profile = this.FirstOrDefault(v => v.ElementType == NodeType.Profile);
            ServerSettings = this.FirstOrDefault(v => v.ElementType == NodeType.ServerSettings);
            Group = this.FirstOrDefault(v => v.ElementType == NodeType.Group);
            HouseStatus = this.FirstOrDefault(v => v.ElementType == NodeType.HouseStatus);
            Sequence = this.FirstOrDefault(v => v.ElementType == NodeType.Sequence);
            Camera = this.FirstOrDefault(v => v.ElementType == NodeType.Camera);
            Device = this.FirstOrDefault(v => v.ElementType == NodeType.Device);
        }
    }
}
