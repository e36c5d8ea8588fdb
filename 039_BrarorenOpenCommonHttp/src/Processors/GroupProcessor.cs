/*
 * Exposes device groups through the IProcessor contract. GetProcess either reads all groups from
 * the device engine, optionally paged by skip and take query values, or reads the groups whose ids
 * are listed in a single path segment. It then copies each Group into a GroupHttpBO and serializes
 * the list. DeviceEngine must be set before a GET. Post, put and delete deserialize the body where
 * present, then hand off to helpers whose switch has only a default branch, so they throw
 * FormatException.
 */
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Http.BusinessObjects;
using Braroren.Open.Common.Http.Serializers;
using Braroren.Open.Common.Http.Tools;
using Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Open.Common.Http.Processors
{
    public class GroupProcessor : IProcessor
    {
        /// <summary>
        /// Source of all group data; the setter only stores a different reference and does no other
        /// work.
        /// </summary>
        private IDeviceEngine m_DeviceEngine;
        public IDeviceEngine DeviceEngine
        {
            set
            {
                if (m_DeviceEngine == value) return;
                m_DeviceEngine = value;
            }
            get { return m_DeviceEngine; }
        }

        public HttpVerb HttpVerbs { get; set; }

        public string ProcessorPath { get; set; }

        /// <summary>
        /// Builds the group list, converts it, and serializes it with the serializer for the
        /// requested mode. The body argument is ignored on this verb.
        /// </summary>
        public string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            var serializedBO = string.Empty;

            var businessObject = GetGroups(parameters, queries);
            var HTTPBO = ConvertBOtoHttp(businessObject);

            var serializer = SerializerAccessor.GetSerializer<GroupHttpBO>(serializationType);
            serializedBO = serializer.Serialize(HTTPBO);

            // Both lists are emptied only once the serialized string exists, so the response is
            // not affected.
            if (businessObject != null) { businessObject.Clear(); businessObject = null; }
            if (HTTPBO != null) { HTTPBO.Clear(); HTTPBO = null; }

            return serializedBO;
        }
        /// <summary>
        /// Parameter count picks the lookup: 0 gives the full list with optional paging, 1 treats
        /// the segment as ids, and 2 or more throws FormatException. For example, a path with two
        /// segments after the processor path fails here.
        /// </summary>
        private List<Group> GetGroups(List<string> parameters, Dictionary<string, string> queries)
        {
            var businessObjects = new List<Group>();
            var countParameters = parameters.Count;
            switch (countParameters)
            {
                case 0:
                    businessObjects = GetGroupItems(queries);
                    break;
                case 1:
                    businessObjects = GetGroupItems(parameters[0]);
                    break;
                default:
                    throw new FormatException("HTTP not valid url");
            }

            return businessObjects;
        }
        /// <summary>
        /// Paging uses LINQ on the engine's list. With 10 groups, skip=2 and take=3 return the
        /// items at indexes 2, 3 and 4. Skip alone with 8 returns the last 2. Per LINQ, a negative
        /// skip acts as 0 and a negative take yields an empty list.
        /// </summary>
        private List<Group> GetGroupItems(Dictionary<string, string> queries)
        {
            int? skip, take;
            HttpQuery.GetQueryParameters(queries, out skip, out take);

            var result = m_DeviceEngine.GetGroups();

            if (skip.HasValue && take.HasValue)
                return result.Skip(skip.Value).Take(take.Value).ToList();
            else if (take.HasValue)
                return result.Take(take.Value).ToList();
            else if (skip.HasValue)
                return result.Skip(skip.Value).ToList();
            else
                return result;
        }
        /// <summary>
        /// The segment is parsed into distinct integer ids by IntegerStringSplitter and the engine
        /// resolves them. Both the separator and the handling of unknown ids are decided by those
        /// calls.
        /// </summary>
        private List<Group> GetGroupItems(string id)
        {
            var ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);
            var devices = m_DeviceEngine.GetGroups(ids);

            return devices;
        }

        /// <summary>
        /// A null or empty body skips everything and returns an empty string, whatever the path.
        /// </summary>
        public string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            var serializedBO = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                var serializer = SerializerAccessor.GetSerializer<GroupHttpBO>(serializationType);
                // The body is read as a list of GroupHttpBO, which is the shape AddGroups takes.
                var items = serializer.Deserialize<GroupHttpBO>(body);

                var businessObjects = AddGroups(items, parameters);
                items = ConvertBOtoHttp(businessObjects);

                serializer = SerializerAccessor.GetSerializer<GroupHttpBO>(serializationType);
                serializedBO = serializer.Serialize(items);

                if (items != null) { items.Clear(); items = null; }
                if (businessObjects != null) { businessObjects.Clear(); businessObjects = null; }
            }

            return serializedBO;
        }
        private List<Group> AddGroups(List<GroupHttpBO> items, List<string> parameters)
        {
            var countParameters = parameters.Count;
            switch (countParameters)
            {
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// Always returns an empty string; success is signalled only by the absence of an
        /// exception.
        /// </summary>
        public string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            var serializedBO = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                var serializer = SerializerAccessor.GetSerializer<GroupHttpBO>(serializationType);
                var items = serializer.Deserialize<GroupHttpBO>(body);

                PutGroups(parameters, items);

                if (items != null) { items.Clear(); items = null; }
            }

            return serializedBO;
        }
        private void PutGroups(List<string> parameters, List<GroupHttpBO> items)
        {
            var countParameters = parameters.Count;
            switch (countParameters)
            {
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// Ignores body and queries; only the path parameter count reaches DeleteGroups.
        /// </summary>
        public string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            var serializedBO = string.Empty;

            DeleteGroups(parameters);

            return serializedBO;
        }
        private void DeleteGroups(List<string> parameters)
        {
            var countParameters = parameters.Count;
            switch (countParameters)
            {
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// Null in gives null out. Otherwise there is one GroupHttpBO per Group, in the same order.
        /// </summary>
        private List<GroupHttpBO> ConvertBOtoHttp(List<Group> items)
        {
            if (items == null) return null;

            return items.ConvertAll<GroupHttpBO>(new Converter<Group, GroupHttpBO>(ConvertBOtoHttp));
        }
        /// <summary>
        /// Copies all eight fields one to one, including ParentId, so nesting survives the mapping;
        /// a null item throws NullReferenceException.
        /// </summary>
        private GroupHttpBO ConvertBOtoHttp(Group item)
        {
            return new GroupHttpBO()
            {
                Id = item.Id,
                Name = item.Name,
                Description = item.Description,
                Icon = item.Icon,
                Background = item.Background,
                ContainsLights = item.ContainsLights,
                ContainsShutters = item.ContainsShutters,
                ParentId = item.ParentId
            };
        }
        /// <summary>
        /// Inverse of ConvertBOtoHttp over the same eight fields, with null passed through as null.
        /// </summary>
        private List<Group> ConvertHttptoBO(List<GroupHttpBO> items)
        {
            if (items == null) return null;

            return items.ConvertAll<Group>(new Converter<GroupHttpBO, Group>(ConvertHttptoBO));
        }
        private Group ConvertHttptoBO(GroupHttpBO item)
        {
            return new Group()
            {
                Id = item.Id,
                Background = item.Background,
                ContainsLights = item.ContainsLights,
                ContainsShutters = item.ContainsShutters,
                Description = item.Description,
                Icon = item.Icon,
                Name = item.Name,
                ParentId = item.ParentId
            };
        }
    }
}
