/*
 * Carries a sequence's id, name and description, plus a list of group ids, for HTTP exchange;
 * every member uses the same name in XML and JSON.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    /// <summary>
    /// GroupIds is written in XML as a GroupIds element wrapping one GroupId element per id, and in
    /// JSON as a GroupIds array of numbers.
    /// </summary>
    [Serializable]
    public class SequenceHttpBO :
        IHttpBO
    {
        #region Identification

        /// <summary>
        /// Sequence Identification
        /// </summary>
        [XmlAttribute("Id")]
        [JsonProperty("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Description of the sequence
        /// </summary>
        [XmlAttribute("Description")]
        [JsonProperty("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Name of the sequence
        /// </summary>
        [XmlAttribute("Name")]
        [JsonProperty("Name")]
        public string Name { get; set; }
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
