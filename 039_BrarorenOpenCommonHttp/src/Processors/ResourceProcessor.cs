/*
 * Serves resource requests over HTTP. Each verb method gets the path segments left after the
 * processor path, the query dictionary, the body and a serialization mode, and it returns a
 * string. A GET picks an engine query from the optional type and kind query values and may drop
 * entries that share a Path. It then copies each ResourceBO into a ResourceHttpBO and serializes
 * the list. A DELETE routes on the segment count to remove every resource or a list of ids. All
 * engine calls go through the ResourceTransferEngine property, so it must be set before any
 * request is handled.
 */
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.Http.BusinessObjects;
using Braroren.Open.Common.Http.Serializers;
using Braroren.Open.Common.Http.Tools;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Open.Common.Http.Processors
{
    public class ResourceProcessor : IProcessor
    {
        private IResourceTransferEngine m_ResourceTransferEngine;
        public IResourceTransferEngine ResourceTransferEngine
        {
            get { return m_ResourceTransferEngine; }
            // Assigning the engine that is already held returns early, so setting it again changes
            // nothing.
            set
            {
                if (m_ResourceTransferEngine == value)
                    return;

                m_ResourceTransferEngine = value;
            }
        }

        public HttpVerb HttpVerbs { get; set; }
        public string ProcessorPath { get; set; }

        /// <summary>
        /// The body is ignored. The query result is copied to HTTP objects and serialized, and a
        /// FormatException from an unsupported path reaches the caller before any serializer is
        /// fetched.
        /// </summary>
        public string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, Framework.Serialization.GenericSerialization.SerializationMode serializationType)
        {
            string retVal = string.Empty;

            var items = GetResources(parameters, queries);
            var outputItems = ConvertBOtoHttp(items);

            ISerializer serializer = SerializerAccessor.GetSerializer<ResourceHttpBO>(serializationType);
            retVal = serializer.Serialize<ResourceHttpBO>(outputItems);

            // Both lists are cleared only after Serialize has built the string; clearing them
            // earlier would serialize an empty list.
            if (items != null) { items.Clear(); items = null; }
            if (outputItems != null) { outputItems.Clear(); outputItems = null; }

            return retVal;
        }

        private List<ResourceBO> GetResources(List<string> parameters, Dictionary<string, string> queries)
        {
            int pathParameterSize = parameters.Count;

            // Only the segment count equal to UriSize.Zero is accepted here, so a request that
            // carries any extra segment throws FormatException.
            switch (pathParameterSize)
            {
                case (int)UriSize.Zero:
                    return GetResourcesItems(queries);
                default:
                    throw new System.FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// The engine overload depends on which of the two nullable query values were filled, and
        /// the Path de-duplication applies only to some type and kind combinations checked below.
        /// </summary>
        private List<ResourceBO> GetResourcesItems(Dictionary<string, string> queries)
        {
            ResourceType? resourceType;
            ResourceKind? resourceKind;
            HttpQuery.GetQueryParameters(queries, out resourceType, out resourceKind);

            List<ResourceBO> items;

            if (resourceType.HasValue && resourceKind.HasValue)
            {
                // Both values are given: the engine filters by both.
                items = m_ResourceTransferEngine.GetAllResources(resourceType.Value, resourceKind.Value);

                // De-duplication by Path happens only when the type is not None and the kind is
                // UnKnown or None. For example, a type other than None with kind UnKnown and
                // engine paths a, b, a gives a, b, while kind None combined with type None keeps
                // all three.
                if (resourceType != ResourceType.None &&
                    (resourceKind == ResourceKind.UnKnown || resourceKind == ResourceKind.None))
                {
                    items = DistinctBy(items, bo => bo.Path).ToList();
                }

                return items;
            }

            if (resourceType.HasValue)
            {
                // Only the type is given: results are de-duplicated unless the type is None.
                items = m_ResourceTransferEngine.GetAllResources(resourceType.Value);
                if (resourceType != ResourceType.None)
                {
                    items = DistinctBy(items, bo => bo.Path).ToList();
                }
                return items;
            }

            if (resourceKind.HasValue)
            {
                // Only the kind is given: de-duplication happens just for UnKnown or None,
                // whatever the type would have been.
                items = m_ResourceTransferEngine.GetAllResources(resourceKind.Value);
                if (resourceKind == ResourceKind.UnKnown || resourceKind == ResourceKind.None)
                {
                    items = DistinctBy(items, bo => bo.Path).ToList();
                }
                return items;
            }

            // Neither value is given: every resource is fetched and reduced to one entry per Path.
            items = m_ResourceTransferEngine.GetAllResources();
            items = DistinctBy(items, bo => bo.Path).ToList();
            return items;
        }

        /// <summary>
        /// A null or empty body returns an empty string without reading the query or calling the
        /// engine. Otherwise the body is deserialized, passed to AddResources, and the returned BOs
        /// are copied and serialized as the response.
        /// </summary>
        public string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, Framework.Serialization.GenericSerialization.SerializationMode serializationType)
        {
            string retVal = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                ISerializer serializer = SerializerAccessor.GetSerializer<ResourceHttpBO>(serializationType);
                var inputItems = serializer.Deserialize<ResourceHttpBO>(body);

                var items = AddResources(inputItems, parameters);
                var outputItems = ConvertBOtoHttp(items);

                serializer = SerializerAccessor.GetSerializer<ResourceHttpBO>(serializationType);
                retVal = serializer.Serialize<ResourceHttpBO>(outputItems);

                if (outputItems != null) { outputItems.Clear(); outputItems = null; }
                if (items != null) { items.Clear(); items = null; }
            }
            return retVal;
        }

        private List<ResourceBO> AddResources(List<ResourceHttpBO> items, List<string> parameters)
        {
            int pathParameterSize = parameters.Count;
            throw new System.FormatException("HTTP not valid url");
        }

        /// <summary>
        /// The returned string is empty in every case, since nothing from PutResources is
        /// serialized back. A null or empty body skips deserialization altogether.
        /// </summary>
        public string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, Framework.Serialization.GenericSerialization.SerializationMode serializationType)
        {
            string retVal = string.Empty;

            if (!string.IsNullOrEmpty(body))
            {
                ISerializer serializer = SerializerAccessor.GetSerializer<ResourceHttpBO>(serializationType);
                var items = serializer.Deserialize<ResourceHttpBO>(body);

                PutResources(parameters, items);

                if (items != null) { items.Clear(); items = null; }
            }
            return retVal;
        }

        private void PutResources(List<string> parameters, List<ResourceHttpBO> items)
        {
            int pathParameterSize = parameters.Count;
            throw new System.FormatException("HTTP not valid url");
        }

        /// <summary>
        /// Queries and body are ignored; only the segment count and the first segment decide what
        /// is removed, and the result is an empty string.
        /// </summary>
        public string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, Framework.Serialization.GenericSerialization.SerializationMode serializationType)
        {
            string retVal = string.Empty;

            DeleteResources(parameters);

            return retVal;
        }

        private void DeleteResources(List<string> parameters)
        {
            int pathParameterSize = parameters.Count;

            // The count equal to UriSize.Zero removes every resource, and UriSize.One removes the
            // ids in the first segment. Any other count throws FormatException before the engine
            // is touched.
            switch (pathParameterSize)
            {
                case (int)UriSize.Zero:
                    DeleteResourceItems();
                    break;
                case (int)UriSize.One:
                    DeleteResourceItems(parameters[0]);
                    break;
                default:
                    throw new System.FormatException("HTTP not valid url");
            }
        }

        private void DeleteResourceItems()
        {
            m_ResourceTransferEngine.RemoveAllResources();
        }

        private void DeleteResourceItems(string id)
        {
            // IntegerStringSplitter turns the single segment into the integer id list that the
            // engine removes.
            List<int> resources = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);
            m_ResourceTransferEngine.RemoveResourcesByIds(resources);
        }

        /// <summary>
        /// Null passes through as null; otherwise ConvertAll builds a new list in the same order.
        /// </summary>
        private List<ResourceHttpBO> ConvertBOtoHttp(List<ResourceBO> items)
        {
            if (items == null)
                return null;
            return items.ConvertAll(item => ConvertBOtoHttp(item));
        }

        /// <summary>
        /// Copies Id, Name, Kind, Type and Path one to one onto the HTTP object.
        /// </summary>
        private ResourceHttpBO ConvertBOtoHttp(ResourceBO item)
        {
            return new ResourceHttpBO
            {
                Id = item.Id,
                Name = item.Name,
                Kind = item.Kind,
                Type = item.Type,
                Path = item.Path
            };
        }

        /// <summary>
        /// GroupBy emits groups in the order their keys first appear, and First takes the earliest
        /// element of each group. So sources with paths a, b, a, c yield the first a, then b, then
        /// c, and later duplicates are dropped.
        /// </summary>
        private static IEnumerable<TSource> DistinctBy<TSource, TKey>(IEnumerable<TSource> source, System.Func<TSource, TKey> keySelector)
        {
            return source.GroupBy(keySelector).Select(x => x.First());
        }

    }
}
