/*
 * Answers HTTP requests for sequences by turning path segments and query values into calls on
 * ISequenceEngine. It copies the returned Sequence objects into SequenceHttpBO and serializes them
 * in the requested mode. A GET can list all sequences with optional skip and take paging, fetch a
 * set of ids, or list the sequences of one group with the same paging. The engine comes from the
 * SequenceEngine property, which must be assigned before a GET is processed.
 */
using Braroren.Open.Common.Http.BusinessObjects;
using Braroren.Open.Common.Http.Serializers;
using Braroren.Open.Common.Http.Tools;
using Braroren.Open.Server.Engine.BusinessObjects.SequenceEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Open.Common.Http.Processors
{
    public class SequenceProcessor : IProcessor
    {
        private ISequenceEngine m_SequenceEngine;
        public ISequenceEngine SequenceEngine
        {
            get { return m_SequenceEngine; }
            set
            {
                if (m_SequenceEngine == value)
                    return;

                m_SequenceEngine = value;
            }
        }

        public HttpVerb HttpVerbs { get; set; }
        public string ProcessorPath { get; set; }

        /// <summary>
        /// The body is ignored. The routed query result is copied to HTTP objects and serialized,
        /// and both lists are cleared only after the string has been built.
        /// </summary>
        public string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, Framework.Serialization.GenericSerialization.SerializationMode serializationType)
        {
            string retVal = string.Empty;

            var items = GetSequences(parameters, queries);
            var outputItems = ConvertBOtoHttp(items);

            ISerializer serializer = SerializerAccessor.GetSerializer<SequenceHttpBO>(serializationType);
            retVal = serializer.Serialize<SequenceHttpBO>(outputItems);

            if (items != null) { items.Clear(); items = null; }
            if (outputItems != null) { outputItems.Clear(); outputItems = null; }

            return retVal;
        }

        /// <summary>
        /// Routing is by segment count: UriSize.Zero gives the paged full list, UriSize.One gives
        /// an id lookup, and UriSize.Two needs a first segment of groups. That check ignores case,
        /// so Groups/7 and groups/7 both reach group 7. Any other shape throws FormatException.
        /// </summary>
        private List<Sequence> GetSequences(List<string> parameters, Dictionary<string, string> queries)
        {
            int pathParameterSize = parameters.Count;

            switch (pathParameterSize)
            {
                case (int)UriSize.Zero:
                    return GetSequenceItems(queries);
                case (int)UriSize.One:
                    return GetSequenceItems(parameters[0]);
                case (int)UriSize.Two:
                    var command = parameters[0].ToLower();
                    var groupId = parameters[1];
                    switch (command)
                    {
                        case (@"groups"):
                            return GetSequenceItemsByGroup(groupId, queries);
                        default:
                            throw new System.FormatException("HTTP not valid url");
                    }
                default:
                    throw new System.FormatException("HTTP not valid url");
            }
        }


        /// <summary>
        /// Paging comes from the optional skip and take query values, applied to the engine's full
        /// list.
        /// </summary>
        private List<Sequence> GetSequenceItems(Dictionary<string, string> queries)
        {
            int? skip;
            int? take;
            HttpQuery.GetQueryParameters(queries, out skip, out take);

            var items = m_SequenceEngine.GetSequences();

            // With both values, skip runs before take: ten items with skip 2 and take 3 return the
            // third through fifth. LINQ treats a negative skip as zero, and a negative take yields
            // an empty list.
            if (skip.HasValue && take.HasValue)
            {
                var skippedItems = items.Skip(skip.Value).ToList();
                return skippedItems.Take(take.Value).ToList();
            }

            if (take.HasValue)
                return items.Take(take.Value).ToList();

            if (skip.HasValue)
                return items.Skip(skip.Value).ToList();

            // When neither value is present, the engine's list is returned as it came, without a
            // ToList.
            return items;
        }

        /// <summary>
        /// IntegerStringSplitter turns the single segment into a list of integer ids, which the
        /// engine resolves in one call.
        /// </summary>
        private List<Sequence> GetSequenceItems(string id)
        {
            List<int> sequences = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);
            return m_SequenceEngine.GetSequences(sequences);
        }

        /// <summary>
        /// The group segment is read with int.Parse, so a non-numeric value throws FormatException
        /// and an out-of-range one throws OverflowException. Paging then follows the same rules as
        /// the unfiltered list.
        /// </summary>
        private List<Sequence> GetSequenceItemsByGroup(string id, Dictionary<string, string> queries)
        {
            int? skip;
            int? take;
            HttpQuery.GetQueryParameters(queries, out skip, out take);

            var items = m_SequenceEngine.GetSequencesByGroup(int.Parse(id));

            if (skip.HasValue && take.HasValue)
            {
                var skippedItems = items.Skip(skip.Value).ToList();
                return skippedItems.Take(take.Value).ToList();
            }

            if (take.HasValue)
                return items.Take(take.Value).ToList();

            if (skip.HasValue)
                return items.Skip(skip.Value).ToList();

            return items;
        }

        /// <summary>
        /// A null or empty body returns an empty string without calling AddSequences. Otherwise the
        /// deserialized items go to AddSequences, and whatever it returns is copied and serialized.
        /// </summary>
        public string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, Framework.Serialization.GenericSerialization.SerializationMode serializationType)
        {
            string retVal = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                var serializer = SerializerAccessor.GetSerializer<SequenceHttpBO>(serializationType);
                var inputItems = serializer.Deserialize<SequenceHttpBO>(body);

                var items = AddSequences(inputItems, parameters);
                var outputItems = ConvertBOtoHttp(items);

                serializer = SerializerAccessor.GetSerializer<SequenceHttpBO>(serializationType);
                retVal = serializer.Serialize<SequenceHttpBO>(outputItems);

                if (outputItems != null) { outputItems.Clear(); outputItems = null; }
                if (items != null) { items.Clear(); items = null; }
            }

            return retVal;
        }

        private List<Sequence> AddSequences(List<SequenceHttpBO> items, List<string> parameters)
        {
            int pathParameterSize = parameters.Count;
            throw new System.FormatException("HTTP not valid url");
        }

        /// <summary>
        /// The response is an empty string in every case that returns; the deserialized list is
        /// cleared once PutSequences returns.
        /// </summary>
        public string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, Framework.Serialization.GenericSerialization.SerializationMode serializationType)
        {
            string retVal = string.Empty;

            if (!string.IsNullOrEmpty(body))
            {
                var serializer = SerializerAccessor.GetSerializer<SequenceHttpBO>(serializationType);
                var items = serializer.Deserialize<SequenceHttpBO>(body);

                PutSequences(parameters, items);

                if (items != null) { items.Clear(); items = null; }
            }

            return retVal;
        }

        private void PutSequences(List<string> parameters, List<SequenceHttpBO> items)
        {
            int pathParameterSize = parameters.Count;
            throw new System.FormatException("HTTP not valid url");
        }


        /// <summary>
        /// Queries and body are ignored, and the empty string is returned only after
        /// DeleteSequences returns.
        /// </summary>
        public string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, Framework.Serialization.GenericSerialization.SerializationMode serializationType)
        {
            string retVal = string.Empty;

            DeleteSequences(parameters);

            return retVal;
        }

        private void DeleteSequences(List<string> parameters)
        {
            int pathParameterSize = parameters.Count;
            throw new System.FormatException("HTTP not valid url");
        }

        /// <summary>
        /// Null input gives null, and otherwise a new list in the same order.
        /// </summary>
        private List<SequenceHttpBO> ConvertBOtoHttp(List<Sequence> items)
        {
            if (items == null)
                return null;

            return items.ConvertAll(item => ConvertBOtoHttp(item));
        }

        /// <summary>
        /// Copies Id, Name, Description and GroupIds onto the HTTP object.
        /// </summary>
        private SequenceHttpBO ConvertBOtoHttp(Sequence item)
        {
            return new SequenceHttpBO
            {
                Id = item.Id,
                Name = item.Name,
                Description = item.Description,
                GroupIds = item.GroupIds
            };
        }

    }
}
