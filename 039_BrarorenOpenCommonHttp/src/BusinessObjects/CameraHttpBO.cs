using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    /// <summary>
    /// A camera as sent over the web interface; Id, Name, Description and Urn go out as XML
    /// attributes, while GroupIds becomes a GroupIds element holding one GroupId child per entry.
    /// JSON uses the same names as the XML.
    /// </summary>
    [Serializable]
    public class CameraHttpBO :
        IHttpBO
    {
        #region Identification

        /// <summary>
        /// Camera Identification
        /// </summary>
        [XmlAttribute("Id")]
        [JsonProperty("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Description of the camera
        /// </summary>
        [XmlAttribute("Description")]
        [JsonProperty("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Name of the camera
        /// </summary>
        [XmlAttribute("Name")]
        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Unique Resource Name
        /// </summary>
        [XmlAttribute("Urn")]
        [JsonProperty("Urn")]
        public string Urn { get; set; }

        #endregion

        #region Group

        /// <summary>
        /// Group ids
        /// </summary>
        [XmlArray("GroupIds")]
        [XmlArrayItem("GroupId")]
        [JsonProperty("GroupIds")]
        public List<int> GroupIds { get; set; }
        #endregion



    }
}
