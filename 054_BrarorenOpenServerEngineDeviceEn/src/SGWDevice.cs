/*
 * Plain data objects for SIP call events and configuration, whose string properties carry matching
 * JSON and XML attribute names so that either serializer writes the same field names.
 */
using System;
using System.Xml.Serialization;

using Newtonsoft.Json;

namespace Braroren.Open.Server.Engine.DeviceEngine
{
    /// <summary>
    /// Holds only the caller and callee identifiers.
    /// </summary>
    [Serializable]
    public class SIPCallObject
    {
        [JsonProperty(PropertyName = "CallerId")]
        [XmlAttribute("CallerId")]
        public string CallerId { get; set; }

        [JsonProperty(PropertyName = "CalleeId")]
        [XmlAttribute("CalleeId")]
        public string CalleeId { get; set; }
    }

    /// <summary>
    /// Same caller and callee pair as SIPCallObject plus a Reason string; the two classes share no
    /// base type.
    /// </summary>
    [Serializable]
    public class SIPFinishedCallObject
    {
        [JsonProperty(PropertyName = "CallerId")]
        [XmlAttribute("CallerId")]
        public string CallerId { get; set; }

        [JsonProperty(PropertyName = "CalleeId")]
        [XmlAttribute("CalleeId")]
        public string CalleeId { get; set; }

        [JsonProperty(PropertyName = "Reason")]
        [XmlAttribute("Reason")]
        public string Reason { get; set; }
    }

    [Serializable]
    public class SIPConfigurationObject
    {
        [JsonProperty(PropertyName = "Part")]
        [XmlAttribute("Part")]
        public string Part { get; set; }
    }

}
