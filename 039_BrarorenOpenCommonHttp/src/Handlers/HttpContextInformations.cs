using System.Collections.Generic;
using Braroren.Framework.Serialization.GenericSerialization;

namespace Braroren.Open.Common.Http.Handlers
{
    /// <summary>
    /// Data gathered from one request for its handler. Parameters come from the path segments and
    /// Queries from the query string.
    /// </summary>
    internal class HttpContextInformations
    {
        /// <summary>
        /// Path used to pick the processor for the request.
        /// </summary>
        internal string ProcessorPath { get; set; }
        /// <summary>
        /// List of parameters comes from path
        /// </summary>
        public List<string> Parameters { get; set; }
        /// <summary>
        /// Queries comes from the query
        /// </summary>
        public Dictionary<string, string> Queries { get; set; }
        /// <summary>
        /// Body of the request
        /// </summary>
        public string Body { get; set; }
        /// <summary>
        /// content type
        /// </summary>
        public string ContentType { get; set; }
        /// <summary>
        /// Serialization type
        /// </summary>
        public SerializationMode SerializationType { get; set; }
    }
}
