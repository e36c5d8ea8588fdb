/*
 * Handles HTTP GET, POST, PUT and DELETE requests for time programs by routing on how many path
 * parameters arrived and passing the work to the ITimeProgramEngine assigned through
 * TimeProgramEngine. Request bodies are deserialized into TimeProgramHttpBO lists by a serializer
 * chosen from the serialization mode, mapped field by field to TimeProgramBO, and handed to the
 * engine. GET and POST map the engine's results back and serialize them as the response, while PUT
 * and DELETE return an empty string. The engine must be assigned before any request reaches an
 * engine call, because those calls have no null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Braroren.Open.Common.Http.BusinessObjects;
using Braroren.Open.Common.Http.Serializers;
using Braroren.Open.Common.Http.Tools;

using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;

namespace Braroren.Open.Common.Http.Processors
{
    public class TimeProgramProcessor : IProcessor
    {
        /// <summary>
        /// Shared by every request method, which calls it directly rather than through the
        /// property.
        /// </summary>
        private ITimeProgramEngine m_TimeProgramEngine;
        public ITimeProgramEngine TimeProgramEngine
        {
            set
            {
                if (m_TimeProgramEngine == value) { return; }
                m_TimeProgramEngine = value;
            }
            get
            {
                return m_TimeProgramEngine;
            }
        }

        public HttpVerb HttpVerbs { get; set; }

        public String ProcessorPath { get; set; }

        /// <summary>
        /// No path parameters returns all programs, optionally paged by skip and take queries,
        /// while one parameter is read as a list of ids.
        /// </summary>
        public string GetProcess(List<String> parameters, Dictionary<String, String> queries, String body, Framework.Serialization.GenericSerialization.SerializationMode serializationType)
        {
            string result = String.Empty;

            List<TimeProgramBO> items = GetTimePrograms(parameters, queries);
            List<TimeProgramHttpBO> itemsHTTP = ConvertBOtoHttp(items);
            ISerializer serializer = SerializerAccessor.GetSerializer<TimeProgramHttpBO>(serializationType);
            result = serializer.Serialize<TimeProgramHttpBO>(itemsHTTP);

            // The response string is already built, so clearing the lists here has no effect on
            // what is returned.
            if (items != null)
            {
                items.Clear();
                items = null;
            }
            if (itemsHTTP != null)
            {
                itemsHTTP.Clear();
                itemsHTTP = null;
            }

            return result;
        }
        /// <summary>
        /// Two or more path parameters are rejected with a FormatException.
        /// </summary>
        private List<TimeProgramBO> GetTimePrograms(List<String> parameters, Dictionary<String, String> queries)
        {
            int parametersCount = parameters.Count;
            List<TimeProgramBO> items = null;

            switch (parametersCount)
            {
                case 0: items = GetTimeProgramItems(queries); break;
                case 1: items = GetTimeProgramItems(parameters[0]); break;
                default: throw new FormatException("HTTP not valid url");
            }

            return items;
        }

        private List<TimeProgramBO> GetTimeProgramItems(Dictionary<String, String> queries)
        {
            Int32? skip;
            Int32? take;

            HttpQuery.GetQueryParameters(queries, out skip, out take);

            List<TimeProgramBO> result = m_TimeProgramEngine.GetAllTimePrograms();

            // With skip 10 and take 5 over 30 programs, the items at positions 10 to 14 are
            // returned. A skip past the end yields an empty list rather than an error.
            if (skip.HasValue && take.HasValue)
            {
                return result.Skip(skip.Value).Take(take.Value).ToList<TimeProgramBO>();
            }
            else if (take.HasValue)
            {
                return result.Take(take.Value).ToList<TimeProgramBO>();
            }
            else if (skip.HasValue)
            {
                return result.Skip(skip.Value).ToList<TimeProgramBO>();
            }

            // With neither query present, the engine's own list is returned without making a copy.
            return result;
        }

        private List<TimeProgramBO> GetTimeProgramItems(String id)
        {
            // Duplicates are removed, so the engine receives each id once.
            List<int> timeProgramIds = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);

            return m_TimeProgramEngine.GetTimeProgramsByIds(timeProgramIds);
        }

        /// <summary>
        /// A null or empty body returns an empty string without touching the engine or checking the
        /// path parameters.
        /// </summary>
        public string PostProcess(List<String> parameters, Dictionary<String, String> queries, String body, Framework.Serialization.GenericSerialization.SerializationMode serializationType)
        {
            string result = String.Empty;

            if (!String.IsNullOrEmpty(body))
            {
                ISerializer serializer = SerializerAccessor.GetSerializer<TimeProgramHttpBO>(serializationType);

                List<TimeProgramHttpBO> changedItems = serializer.Deserialize<TimeProgramHttpBO>(body);
                List<TimeProgramBO> items = AddTimePrograms(changedItems, parameters);

                // The response is built from the objects the engine returned, not from the request
                // body, so items the engine did not add are missing from it.
                changedItems = ConvertBOtoHttp(items);

                serializer = SerializerAccessor.GetSerializer<TimeProgramHttpBO>(serializationType);
                result = serializer.Serialize<TimeProgramHttpBO>(changedItems);

                if (changedItems != null)
                {
                    changedItems.Clear();
                    changedItems = null;
                }
                if (items != null)
                {
                    items.Clear();
                    items = null;
                }
            }

            return result;
        }

        private List<TimeProgramBO> AddTimePrograms(List<TimeProgramHttpBO> items, List<String> parameters)
        {
            int parametersCount = parameters.Count;

            List<TimeProgramBO> result = null;

            // Creation only accepts the collection path; any path parameter throws a
            // FormatException.
            if (parametersCount == 0)
            {
                result = AddTimeProgramItems(items);
            }
            else
            {
                throw new FormatException("HTTP not valid url");
            }

            return result;
        }
        /// <summary>
        /// Items are added one at a time, so a failure partway leaves the earlier items already
        /// added.
        /// </summary>
        private List<TimeProgramBO> AddTimeProgramItems(List<TimeProgramHttpBO> items)
        {
            List<TimeProgramBO> result = new List<TimeProgramBO>();
            //use converterfunction http to BO on IList member
            foreach (TimeProgramHttpBO item in items)
            {
                // An item with a recording mode is skipped silently when the engine refuses more
                // recordings, and it does not appear in the result.
                if (item.RecordingMode == Enumerations.RecordingMode.None || m_TimeProgramEngine.CanAddTimeProgramRecording())
                {
                    // The mapping does not carry DeviceUrns, which is why they are passed to the
                    // engine separately below.
                    TimeProgramBO timeProgramBO = ConvertHttptoBO(item);
                    List<TimeProgramBO> timeProgramBOlist = m_TimeProgramEngine.AddTimePrograms(new List<TimeProgramBO>() { timeProgramBO });
                    // An item counts as added only when the engine returns exactly one program.
                    // Otherwise it is left out of the result.
                    if (timeProgramBOlist != null && timeProgramBOlist.Count == 1)
                    {
                        TimeProgramBO newTimeProgramBO = timeProgramBOlist[0];
                        result.Add(newTimeProgramBO);

                        // Devices are attached under the Id the engine returned, and the recording
                        // is sent only for recording items with at least one device URN.
                        if (item.RecordingMode != Enumerations.RecordingMode.None && item.DeviceUrns != null && item.DeviceUrns.Count > 0)
                        {
                            m_TimeProgramEngine.AddTimeProgramRDevices(newTimeProgramBO.Id, item.DeviceUrns);
                            m_TimeProgramEngine.SendTimeProgramsRecording(new List<TimeProgramBO>() { newTimeProgramBO });
                        }
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// The response is always an empty string. An empty body skips the update entirely.
        /// </summary>
        public string PutProcess(List<String> parameters, Dictionary<String, String> queries, String body, Framework.Serialization.GenericSerialization.SerializationMode serializationType)
        {
            String result = String.Empty;

            if (!String.IsNullOrEmpty(body))
            {
                ISerializer serializer = SerializerAccessor.GetSerializer<TimeProgramHttpBO>(serializationType);

                List<TimeProgramHttpBO> items = serializer.Deserialize<TimeProgramHttpBO>(body);
                PutTimePrograms(parameters, items);

                if (items != null)
                {
                    items.Clear();
                    items = null;
                }
            }

            return result;
        }

        private void PutTimePrograms(List<String> parameters, List<TimeProgramHttpBO> items)
        {
            int parametersCount = parameters.Count;
            switch (parametersCount)
            {
                // An update requires exactly one path parameter holding the target ids.
                case 1: PutTimeProgramItems(parameters[0], items); break;
                default: throw new FormatException("HTTP not valid url");
            }
        }

        private void PutTimeProgramItems(String id, List<TimeProgramHttpBO> items)
        {
            //URL: items/idx,idy,idz
            //PostDataItems: items/
            List<Int32> ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);
            // Body items whose Id is not in the path are dropped before the update. For example,
            // path ids 3 and 5 with body ids 3, 4 and 5 update only 3 and 5. Path ids with no
            // matching body item are not touched.
            items.RemoveAll(t => !ids.Contains(t.Id));

            List<TimeProgramBO> itemsBO = ConvertHttptoBO(items);
            m_TimeProgramEngine.UpdateTimePrograms(itemsBO);
        }

        /// <summary>
        /// The body and queries are ignored, and the response is always empty.
        /// </summary>
        public string DeleteProcess(List<String> parameters, Dictionary<String, String> queries, String body, Framework.Serialization.GenericSerialization.SerializationMode serializationType)
        {
            String result = String.Empty;

            DeleteTimePrograms(parameters);

            return result;
        }

        private void DeleteTimePrograms(List<String> parameters)
        {
            int parametersCount = parameters.Count;
            switch (parametersCount)
            {
                // With no path parameter, every time program is removed.
                case 0: DeleteTimeProgramItems(); break;
                case 1: DeleteTimeProgramItems(parameters[0]); break;
                default: throw new FormatException("HTTP not valid url");
            }
        }

        private void DeleteTimeProgramItems()
        {
            m_TimeProgramEngine.RemoveAllTimePrograms();
        }

        private void DeleteTimeProgramItems(String id)
        {
            List<Int32> ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);

            m_TimeProgramEngine.RemoveTimeProgramsByIds(ids);
        }

        /// <summary>
        /// Null input gives null output. Otherwise each item is mapped into a new object in a new
        /// list of the same order.
        /// </summary>
        public static List<TimeProgramHttpBO> ConvertBOtoHttp(List<TimeProgramBO> items)
        {
            if (items == null) { return null; }
            return items.ConvertAll(ConvertBOtoHttp);
        }

        /// <summary>
        /// Only the seven shared fields are copied, so DeviceUrns is left unset on the returned
        /// HTTP objects.
        /// </summary>
        private static TimeProgramHttpBO ConvertBOtoHttp(TimeProgramBO item)
        {
            return new TimeProgramHttpBO()
            {
                Id = item.Id,
                Name = item.Name,
                Description = item.Description,
                Icon = item.Icon,
                State = item.State,
                RecordingMode = item.RecordingMode,
                StepIds = item.StepIds
            };
        }


        public static List<TimeProgramBO> ConvertHttptoBO(List<TimeProgramHttpBO> items)
        {
            if (items == null) { return null; }
            return items.ConvertAll(ConvertHttptoBO);
        }

        private static TimeProgramBO ConvertHttptoBO(TimeProgramHttpBO item)
        {
            return new TimeProgramBO()
            {
                Id = item.Id,
                Name = item.Name,
                Description = item.Description,
                Icon = item.Icon,
                State = item.State,
                RecordingMode = item.RecordingMode,
                StepIds = item.StepIds
            };
        }
    }
}
