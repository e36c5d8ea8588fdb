/*
 * Serves camera records from the device engine over HTTP. A GET picks a query by the number of URL
 * path segments, optionally pages the result with skip and take query values, maps each engine
 * camera to a CameraHttpBO and serializes the list in the requested format. The engine is injected
 * through DeviceEngine and must be set before any GET, since every read calls it. POST and PUT
 * deserialize the request body with the same serializer lookup and pass the items to private
 * routers keyed by segment count. Working lists are cleared and released once the response string
 * exists.
 */
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Http.BusinessObjects;
using Braroren.Open.Common.Http.Serializers;
using Braroren.Open.Common.Http.Tools;
using Braroren.Open.Server.Engine.EngineInterface;
using System;
using System.Collections.Generic; 
using System.Linq;


namespace Braroren.Open.Common.Http.Processors
{
    public class CameraProcessor : IProcessor
    {
        /// <summary>
        /// Backing field for DeviceEngine; every read path dereferences it, so a null engine
        /// surfaces as a NullReferenceException on the first GET.
        /// </summary>
        private IDeviceEngine m_DeviceEngine;
        public IDeviceEngine DeviceEngine
        {
            get { return m_DeviceEngine; }
            set
            {
                // The comparison is by reference, because interfaces cannot overload ==, so
                // assigning the same engine again changes nothing.
                if (m_DeviceEngine == value)
                    return;

                m_DeviceEngine = value;
            }
        }

        /// <summary>
        /// Neither HttpVerbs nor ProcessorPath is read inside this class; both are plain stored
        /// values.
        /// </summary>
        public HttpVerb HttpVerbs { get; set; }
        public string ProcessorPath { get; set; }

        /// <summary>
        /// The body argument is not read here. The camera list comes from GetCameras, and a null
        /// list stays null through ConvertBOtoHttp and reaches the serializer as null.
        /// </summary>
        public string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;

            var cameras = GetCameras(parameters, queries);
            var cameraBO = ConvertBOtoHttp(cameras);

            var serializer = SerializerAccessor.GetSerializer<CameraHttpBO>(serializationType);
            result = serializer.Serialize<CameraHttpBO>(cameraBO);

            // Clearing happens after serialization, so the returned string is already built and is
            // not affected by emptying these lists.
            if (cameras != null)
            {
                cameras.Clear();
                cameras = null;
            }
            if (cameraBO != null)
            {
                cameraBO.Clear();
                cameraBO = null;
            }
            return result;
        }

        /// <summary>
        /// Routes on segment count. An empty list returns all cameras with paging, and ["5"] asks
        /// for the ids in that segment. ["Groups","3"] is lower-cased to "groups" and returns group
        /// 3 with paging. Any other first word, or three or more segments, throws FormatException.
        /// </summary>
        private List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Camera> GetCameras(List<string> parameters, Dictionary<string, string> queries)
        {
            int nbParameters = parameters.Count;
            switch (nbParameters)
            {
                case 0: return GetCameraItems(queries);
                case 1: return GetCameraItems(parameters[0]);
                case 2:
                    string firstParameter = parameters[0].ToLower();
                    string secondParameter = parameters[1];
                    switch (firstParameter)
                    {
                        case "groups": return GetCameraItemsByGroup(secondParameter, queries);
                        default: throw new FormatException("HTTP not valid url");
                    }
                default: throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// Paging is applied in memory after the engine returns the full list. For example, with 10
        /// cameras, skip=2 and take=3 give the items at indexes 2, 3 and 4. A skip past the end
        /// yields an empty list, and LINQ treats a negative skip as 0 and a negative take as empty.
        /// </summary>
        private List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Camera> GetCameraItems(Dictionary<string, string> queries)
        {
            System.Nullable<int> skip = null;
            System.Nullable<int> take = null;

            // A null skip or take means that bound is not applied in the branches below.
            HttpQuery.GetQueryParameters(queries, out skip, out take);

            List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Camera> cameras = m_DeviceEngine.GetCameras();
            if (skip.HasValue && take.HasValue)
                return cameras.Skip(skip.Value).Take(take.Value).ToList();
            if (take.HasValue)
                return cameras.Take(take.Value).ToList();
            if (skip.HasValue)
                return cameras.Skip(skip.Value).ToList();

            // With neither bound set, the engine's list object is returned as it came, not a new
            // list.
            return cameras;
        }

        /// <summary>
        /// The single path segment is turned into an id list by IntegerStringSplitter and sent to
        /// the engine in one call. No paging is applied on this path.
        /// </summary>
        private List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Camera> GetCameraItems(string id)
        {
            List<int> ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);
            return m_DeviceEngine.GetCameras(ids);
        }

        private List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Camera> GetCameraItemsByGroup(string id, Dictionary<string, string> queries)
        {
            System.Nullable<int> skip = null;
            System.Nullable<int> take = null;

            HttpQuery.GetQueryParameters(queries, out skip, out take);

            // int.Parse throws FormatException for a non-numeric segment such as "groups/abc", and
            // OverflowException for a number outside the int range.
            List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Camera> cameras = m_DeviceEngine.GetCamerasByGroup(int.Parse(id));
            if (skip.HasValue && take.HasValue)
                return cameras.Skip(skip.Value).Take(take.Value).ToList();
            if (take.HasValue)
                return cameras.Take(take.Value).ToList();
            if (skip.HasValue)
                return cameras.Skip(skip.Value).ToList();

            return cameras;
        }

        /// <summary>
        /// A null or empty body returns an empty string without touching the serializer or the
        /// engine. Otherwise the flow is deserialize, then AddCameras, then convert the engine
        /// objects back, then serialize the result.
        /// </summary>
        public string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                var serializer = SerializerAccessor.GetSerializer<CameraHttpBO>(serializationType);
                List<CameraHttpBO> cameraHttps = serializer.Deserialize<CameraHttpBO>(body);
                List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Camera> cameraBOs = AddCameras(cameraHttps, parameters);
                cameraHttps = ConvertBOtoHttp(cameraBOs);

                serializer = SerializerAccessor.GetSerializer<CameraHttpBO>(serializationType);
                result = serializer.Serialize<CameraHttpBO>(cameraHttps);

                cameraHttps.Clear();
                cameraBOs.Clear();

                cameraHttps = null;
                cameraBOs = null;
            }
            return result;
        }

        private List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Camera> AddCameras(List<CameraHttpBO> items, List<string> parameters)
        {
            int nbParameters = parameters.Count;
            switch (nbParameters)
            {
                default: throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// The returned string is always empty. Any problem surfaces only as an exception from
        /// deserialization or from PutCameras.
        /// </summary>
        public string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                var serializer = SerializerAccessor.GetSerializer<CameraHttpBO>(serializationType);
                List<CameraHttpBO> cameraHttps = serializer.Deserialize<CameraHttpBO>(body);
                PutCameras(parameters, cameraHttps);
                if (cameraHttps != null)
                {
                    cameraHttps.Clear();
                    cameraHttps = null;
                }
            }
            return result;
        }

        private void PutCameras(List<string> parameters, List<CameraHttpBO> items)
        {
            int nbParameters = parameters.Count;
            switch (nbParameters)
            {
                default: throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// Queries and body are ignored, and the path segments alone go to DeleteCameras. The
        /// return value is always an empty string.
        /// </summary>
        public string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;
            DeleteCameras(parameters);
            return result;
        }

        private void DeleteCameras(List<string> parameters)
        {
            int nbParameters = parameters.Count;
            switch (nbParameters)
            {
                default: throw new FormatException("HTTP not valid url");
            }
        }


        /// <summary>
        /// A null input returns null. ConvertAll builds a new list of the same length and order.
        /// </summary>
        private List<CameraHttpBO> ConvertBOtoHttp(List<Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Camera> items)
        {
            if (items == null)
                return null;

            return items.ConvertAll<CameraHttpBO>(ConvertBOtoHttp);
        }

        /// <summary>
        /// Copies the five listed fields one to one; nothing else on the engine camera reaches the
        /// HTTP object.
        /// </summary>
        private CameraHttpBO ConvertBOtoHttp(Server.Engine.BusinessObjects.DeviceEngineBusinessObjects.Camera item)
        {
            return new CameraHttpBO()
            {
                Id = item.Id,
                Name = item.Name,
                Description = item.Description,
                Urn = item.Urn,
                GroupIds = item.GroupIds,
            };
        }
    }
}
