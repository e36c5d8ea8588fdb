/*
 * Contract for a handler bound to one path. It reports its allowed verbs as combined HttpVerb
 * flags and has one method per verb, each taking the path parameters, query pairs, body and
 * serialization mode and returning the response text.
 */
using System.Collections.Generic;
using Braroren.Framework.Serialization.GenericSerialization;

namespace Braroren.Open.Common.Http.Processors
{
    /// <summary>
    /// Represent all processors dedicated to each http object
    /// </summary>
    internal interface IProcessor
    {
        /// <summary>
        /// Several verbs are one value, for example Get | Post is 3.
        /// </summary>
        HttpVerb HttpVerbs { get; }

        string ProcessorPath { get; }

        string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationMode);

        string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationMode);

        string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationMode);

        string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationMode);
    }
}
