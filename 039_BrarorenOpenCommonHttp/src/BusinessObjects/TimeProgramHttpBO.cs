using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Enumerations;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    /// <summary>
    /// A time program. XmlRoot names a standalone instance TimeProgram. Steps and devices are given
    /// by reference, as step ids and device urns, not by nesting the objects.
    /// </summary>
    [Serializable]
    [XmlRoot("TimeProgram")]
    public class TimeProgramHttpBO :
        IHttpBO
    {
        /// <summary>
        /// Identification
        /// </summary>
        [XmlAttribute("Id")]
        [JsonProperty("Id")]
        public int Id { get; set; }
        /// <summary>
        /// Description of the time program
        /// </summary>
        [XmlAttribute("Description")]
        [JsonProperty("Description")]
        public string Description { get; set; }
        /// <summary>
        /// Icon of the time program
        /// </summary>
        [XmlAttribute("Icon")]
        [JsonProperty("Icon")]
        public string Icon { get; set; }
        /// <summary>
        /// Name of the time program
        /// </summary>
        [XmlAttribute("Name")]
        [JsonProperty("Name")]
        public string Name { get; set; }
        /// <summary>
        /// State of the time program
        /// </summary>
        [XmlAttribute("State")]
        [JsonProperty("State")]
        public ProgramState State { get; set; }
        /// <summary>
        /// RecordingMode
        /// </summary>
        [XmlAttribute("RecordingMode")]
        [JsonProperty("RecordingMode")]
        public RecordingMode RecordingMode { get; set; }

        
        /// <summary>
        /// Ids of the steps this program uses.
        /// </summary>
        [XmlArray("StepIds")]
        [XmlArrayItem("StepId")]
        [JsonProperty("StepIds")]
        public List<int> StepIds { get; set; }
        /// <summary>
        /// Devices are identified by Urn, not by their int Id.
        /// </summary>
        [XmlArray("DeviceUrns")]
        [XmlArrayItem("DeviceUrn")]
        [JsonProperty("DeviceUrns")]
        public List<string> DeviceUrns { get; set; }
    }
}
