/*
 * Serves device records from the device engine over HTTP. A GET picks a query by the number of URL
 * path segments, reads optional skip, take and metadata query values, can strip each device's
 * metadata, pages the list and serializes DeviceHttpBO objects in the requested format. Conversion
 * walks three levels: a device, its Metadata list and each metadata's KeyValue list, with null
 * lists kept as null at every level. The engine is injected through DeviceEngine and must be set
 * before any GET. POST and PUT deserialize the body and hand the items to private routers keyed by
 * segment count, and temporary lists are cleared after the response string is built.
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
    public class DeviceProcessor : IProcessor
    {
        /// <summary>
        /// Backing field for DeviceEngine; every read path dereferences it.
        /// </summary>
        private IDeviceEngine m_DeviceEngine;
        public IDeviceEngine DeviceEngine
        {
            get { return m_DeviceEngine; }
            set
            {
                // This is a reference comparison, so assigning the same engine again is a no-op.
                if (m_DeviceEngine == value)
                    return;

                m_DeviceEngine = value;
            }
        }

        public HttpVerb HttpVerbs { get; set; }
        public string ProcessorPath { get; set; }

        /// <summary>
        /// The body is not read. A null device list passes through conversion as null to the
        /// serializer, and the lists are cleared only after the result string exists.
        /// </summary>
        public string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;

            var devices = GetDevices(parameters, queries);
            var deviceBO = ConvertBOtoHttp(devices);

            var serializer = SerializerAccessor.GetSerializer<DeviceHttpBO>(serializationType);
            result = serializer.Serialize<DeviceHttpBO>(deviceBO);

            if (devices != null)
            {
                devices.Clear();
                devices = null;
            }
            if (deviceBO != null)
            {
                deviceBO.Clear();
                deviceBO = null;
            }
            return result;
        }

        /// <summary>
        /// Same routing as the camera processor. No segments means all devices, one segment means
        /// an id list, and ["groups", id] means one group, with the first word matched after
        /// lower-casing. Anything else throws FormatException.
        /// </summary>
        private List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Device> GetDevices(List<string> parameters, Dictionary<string, string> queries)
        {
            int nbParameters = parameters.Count;
            switch (nbParameters)
            {
                case 0: return GetDeviceItems(queries);
                case 1: return GetDeviceItems(parameters[0]);
                case 2:
                    string firstParameter = parameters[0].ToLower();
                    string secondParameter = parameters[1];
                    switch (firstParameter)
                    {
                        case "groups": return GetDeviceItemsByGroup(secondParameter, queries);
                        default: throw new FormatException("HTTP not valid url");
                    }
                default: throw new FormatException("HTTP not valid url");
            }
        }

        private List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Device> GetDeviceItems(Dictionary<string, string> queries)
        {
            System.Nullable<int> skip = null;
            System.Nullable<int> take = null;
            System.Nullable<bool> metadata = null;

            // Unlike the camera query, this also reads the metadata flag, and a null value for any
            // of the three means that option is not applied.
            HttpQuery.GetQueryParameters(queries, out skip, out take, out metadata);

            List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Device> devices = m_DeviceEngine.GetDevices();
            // Metadata is cleared before paging, over the whole list the engine returned, so
            // devices outside the requested page are cleared too.
            ClearMetadata(metadata, devices);
            if (skip.HasValue && take.HasValue)
                return devices.Skip(skip.Value).Take(take.Value).ToList();
            if (take.HasValue)
                return devices.Take(take.Value).ToList();
            if (skip.HasValue)
                return devices.Skip(skip.Value).ToList();

            return devices;
        }

        /// <summary>
        /// Clears only when the flag is explicitly false. Null or true leaves metadata in place, so
        /// ?metadata=false is the only way to drop it. The devices are modified in place rather
        /// than copied.
        /// </summary>
        private static void ClearMetadata(System.Nullable<bool> metadata, List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Device> devices)
        {
            if (metadata.HasValue && !metadata.Value)
                devices.ForEach(device => device.Metadata.Clear());
        }

        /// <summary>
        /// The id path reads no query values, so it applies neither paging nor metadata stripping.
        /// </summary>
        private List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Device> GetDeviceItems(string id)
        {
            List<int> ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);
            return m_DeviceEngine.GetDevices(ids);
        }

        private List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Device> GetDeviceItemsByGroup(string id, Dictionary<string, string> queries)
        {
            System.Nullable<int> skip = null;
            System.Nullable<int> take = null;
            System.Nullable<bool> metadata = null;

            HttpQuery.GetQueryParameters(queries, out skip, out take, out metadata);

            // int.Parse throws FormatException for non-numeric text and OverflowException beyond
            // the int range, before the engine is called.
            List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Device> devices = m_DeviceEngine.GetDevicesByGroup(int.Parse(id));
            ClearMetadata(metadata, devices);
            if (skip.HasValue && take.HasValue)
                return devices.Skip(skip.Value).Take(take.Value).ToList();
            if (take.HasValue)
                return devices.Take(take.Value).ToList();
            if (skip.HasValue)
                return devices.Skip(skip.Value).ToList();

            return devices;
        }

        /// <summary>
        /// A null or empty body gives an empty string and no engine call. Otherwise the body is
        /// deserialized, passed to AddDevices with the segments, and the returned devices are
        /// converted and serialized as the response.
        /// </summary>
        public string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                var serializer = SerializerAccessor.GetSerializer<DeviceHttpBO>(serializationType);
                List<DeviceHttpBO> deviceHttps = serializer.Deserialize<DeviceHttpBO>(body);
                List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Device> deviceBOs = AddDevices(deviceHttps, parameters);
                deviceHttps = ConvertBOtoHttp(deviceBOs);

                serializer = SerializerAccessor.GetSerializer<DeviceHttpBO>(serializationType);
                result = serializer.Serialize<DeviceHttpBO>(deviceHttps);

                if (deviceHttps != null)
                {
                    deviceHttps.Clear();
                    deviceHttps = null;
                }
                if (deviceBOs != null)
                {
                    deviceBOs.Clear();
                    deviceBOs = null;
                }
            }
            return result;
        }

        private List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Device> AddDevices(List<DeviceHttpBO> items, List<string> parameters)
        {
            int nbParameters = parameters.Count;
            switch (nbParameters)
            {
                default: throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// The result is never assigned, so the response is always an empty string. Failures arrive
        /// only as exceptions.
        /// </summary>
        public string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                var serializer = SerializerAccessor.GetSerializer<DeviceHttpBO>(serializationType);
                List<DeviceHttpBO> deviceHttps = serializer.Deserialize<DeviceHttpBO>(body);
                PutDevices(parameters, deviceHttps);
                if (deviceHttps != null)
                {
                    deviceHttps.Clear();
                    deviceHttps = null;
                }
            }
            return result;
        }

        private void PutDevices(List<string> parameters, List<DeviceHttpBO> items)
        {
            int nbParameters = parameters.Count;
            switch (nbParameters)
            {
                default: throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// Only the path segments matter for a delete; queries and body are ignored and the return
        /// is always empty.
        /// </summary>
        public string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;
            DeleteDevices(parameters);
            return result;
        }

        private void DeleteDevices(List<string> parameters)
        {
            int nbParameters = parameters.Count;
            switch (nbParameters)
            {
                default: throw new FormatException("HTTP not valid url");
            }
        }


        /// <summary>
        /// A null list maps to null; otherwise ConvertAll keeps the count and order.
        /// </summary>
        private List<DeviceHttpBO> ConvertBOtoHttp(List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Device> items)
        {
            if (items == null)
                return null;

            return items.ConvertAll<DeviceHttpBO>(ConvertBOtoHttp);
        }

        /// <summary>
        /// BasicType is sent as the numeric value of the engine's enum rather than its name. The
        /// engine's GroupsIds property feeds the HTTP GroupIds field.
        /// </summary>
        private DeviceHttpBO ConvertBOtoHttp(Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Device item)
        {
            return new DeviceHttpBO()
            {
                Id = item.Id,
                Name = item.Name,
                Description = item.Description,
                Icon = item.Icon,
                Urn = item.Urn,
                BasicType = (int)item.BasicType,
                GroupIds = item.GroupsIds,
                Metadata = ConvertMetadataBOtoHttp(item.Metadata)
            };
        }

        /// <summary>
        /// Example: a device with one Metadata entry holding two KeyValue pairs becomes one
        /// MetadataHttpBO with two KeyValueHttpBO in the same order. A null list at this level
        /// stays null.
        /// </summary>
        private List<MetadataHttpBO> ConvertMetadataBOtoHttp(List<Metadata> items)
        {
            if (items == null)
                return null;

            return items.ConvertAll<MetadataHttpBO>(ConvertMetadataBOtoHttp);
        }

        private MetadataHttpBO ConvertMetadataBOtoHttp(Metadata item)
        {
            return new MetadataHttpBO()
            {
                Name = item.Name,
                Values = ConvertKeyValueBOtoHttp(item.Values),
            };
        }

        /// <summary>
        /// A null Values list stays null on the HTTP object rather than becoming empty.
        /// </summary>
        private List<KeyValueHttpBO> ConvertKeyValueBOtoHttp(List<KeyValue> items)
        {
            if (items == null)
                return null;

            return items.ConvertAll<KeyValueHttpBO>(ConvertKeyValueBOtoHttp);
        }

        private KeyValueHttpBO ConvertKeyValueBOtoHttp(KeyValue item)
        {
            return new KeyValueHttpBO()
            {
                Key = item.Key,
                Value = item.Value,
            };
        }
    }
}
