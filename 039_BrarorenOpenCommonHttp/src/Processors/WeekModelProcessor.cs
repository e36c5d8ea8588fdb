/*
 * Serves week models over HTTP by converting between the wire objects WeekModelHttpBO and the
 * engine's WeekModelWithDataBO. Each public verb method chooses a branch from the number of path
 * parameters. GET reads models from the TimeProgramEngine, POST and PUT deserialize the body and
 * add or update models, and DELETE removes them. A parameter count that fits no branch throws
 * FormatException with the invalid URL message. The engine must be set through TimeProgramEngine
 * before any call, and SerializerAccessor must already hold a serializer for the requested mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Http.BusinessObjects;
using Braroren.Open.Common.Http.Serializers;
using Braroren.Open.Common.Http.Tools;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using log4net;
using ISerializer = Braroren.Open.Common.Http.Serializers.ISerializer;

namespace Braroren.Open.Common.Http.Processors
{
    public class WeekModelProcessor : IProcessor
    {
        /// <summary>
        /// Every branch below calls this engine without a null check, so any process call made
        /// before TimeProgramEngine is set fails with NullReferenceException.
        /// </summary>
        private ITimeProgramEngine m_TimeProgramEngine = null;

        public ITimeProgramEngine TimeProgramEngine
        {
            set
            {
                if (m_TimeProgramEngine != value)
                {
                    m_TimeProgramEngine = value;
                }
            }

            get
            {
                return m_TimeProgramEngine;
            }
        }

        /// <summary>
        /// Allowed verbs as combined flags, for example Get | Put is 5; nothing in this class reads
        /// the value, so each process method runs whatever it holds.
        /// </summary>
        public HttpVerb HttpVerbs { get; set; }

        /// <summary>
        /// Set from outside; nothing in this class reads it.
        /// </summary>
        public string ProcessorPath { get; set; }


        /// <summary>
        /// Ignores the body. It reads the models selected by the path and query, converts each one
        /// to its HTTP form and serializes the list in the requested mode.
        /// </summary>
        public string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;

            List<WeekModelWithDataBO> weekModelItems = GetWeekModels(parameters, queries);
            List<WeekModelHttpBO> weekModels = ConvertBOtoHttp(weekModelItems);

            // First throws InvalidOperationException when no serializer is registered for the
            // mode, for example before InitializeSerializers has run.
            ISerializer serializer = SerializerAccessor.GetSerializer<WeekModelHttpBO>(serializationType);
            result = serializer.Serialize<WeekModelHttpBO>(weekModels);

            // The response string is already built, so emptying the lists here does not change the
            // output.
            if (weekModelItems != null)
            {
                weekModelItems.Clear();
                weekModelItems = null;
            }

            if (weekModels != null)
            {
                weekModels.Clear();
                weekModels = null;
            }

            return result;
        }

        private List<WeekModelWithDataBO> GetWeekModels(List<string> parameters, Dictionary<string, string> queries)
        {
            // With no path parameter, all week models are returned, narrowed by the index and
            // count queries; one parameter selects the ids it names; two or more throw
            // FormatException.
            switch (parameters.Count)
            {
                case 0:
                    return GetWeekModelItems(queries);
                case 1:
                    return GetWeekModelItems(parameters[0]);
                default:
                    throw new FormatException(HttpStringException.HTTP_ERROR_NOT_VALID_URL);
            }
        }

        private List<WeekModelWithDataBO> GetWeekModelItems(Dictionary<string, string> queries)
        {
            int? index, count;
            // Either value may come back without a value; the branches below treat a missing one
            // as no limit.
            HttpQuery.GetQueryParameters(queries, out index, out count);

            List<WeekModelWithDataBO> weekModels = m_TimeProgramEngine.GetAllWeekModels(true);

            // With 10 models: index 2 and count 3 give positions 2, 3 and 4; count 4 alone gives
            // the first four; index 8 alone gives the last two. An index past the end gives an
            // empty list, and a count larger than what remains gives only what remains.
            if (index.HasValue && count.HasValue)
            {
                return weekModels.Skip(index.Value).Take(count.Value).ToList();
            }
            else if (count.HasValue)
            {
                return weekModels.Take(count.Value).ToList();
            }
            else if (index.HasValue)
            {
                return weekModels.Skip(index.Value).ToList();
            }

            // With neither index nor count, the engine's list is returned unchanged.
            return weekModels;
        }

        private List<WeekModelWithDataBO> GetWeekModelItems(string id)
        {
            // The single parameter may name several ids; they are turned into a list of integers
            // with duplicates removed before the engine lookup.
            List<int> ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);

            return m_TimeProgramEngine.GetWeekModelsByIds(ids, true);
        }

        /// <summary>
        /// A null or empty body returns an empty string without calling the engine. Otherwise the
        /// response serializes the models that AddWeekModels returned, not the items that were
        /// submitted.
        /// </summary>
        public string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;

            if (!String.IsNullOrEmpty(body))
            {
                ISerializer serializer = SerializerAccessor.GetSerializer<WeekModelHttpBO>(serializationType);
                List<WeekModelHttpBO> weekModelItems = serializer.Deserialize<WeekModelHttpBO>(body);

                List<WeekModelWithDataBO> weeModels = AddWeekModels(weekModelItems, parameters);
                weekModelItems = ConvertBOtoHttp(weeModels);

                // SerializerAccessor returns the first serializer registered for this mode, so
                // this is the same instance that deserialized the body.
                serializer = SerializerAccessor.GetSerializer<WeekModelHttpBO>(serializationType);
                result = serializer.Serialize<WeekModelHttpBO>(weekModelItems);

                if (weekModelItems != null)
                {
                    weekModelItems.Clear();
                    weekModelItems = null;
                }

                if (weeModels != null)
                {
                    weeModels.Clear();
                    weeModels = null;
                }
            }
            return result;
        }

        private List<WeekModelWithDataBO> AddWeekModels(List<WeekModelHttpBO> items, List<string> parameters)
        {
            int parameterCount = parameters.Count;

            // POST takes no path parameters; an id in the URL makes it a FormatException.
            if (parameterCount == 0)
            {
                return AddWeekModelItems(items);
            }
            else
            {
                throw new FormatException(HttpStringException.HTTP_ERROR_NOT_VALID_URL);
            }
        }

        private List<WeekModelWithDataBO> AddWeekModelItems(List<WeekModelHttpBO> items)
        {
            List<WeekModelWithDataBO> weekModels = ConvertHttptoBO(items);

            return m_TimeProgramEngine.AddWeekModels(weekModels);
        }

        /// <summary>
        /// Always returns an empty string. A null or empty body skips all the work, including the
        /// parameter check, so no error is raised for that call.
        /// </summary>
        public string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;

            if (!String.IsNullOrEmpty(body))
            {
                ISerializer serializer = SerializerAccessor.GetSerializer<WeekModelHttpBO>(serializationType);
                List<WeekModelHttpBO> weekModelItems = serializer.Deserialize<WeekModelHttpBO>(body);

                PutWeekModels(parameters, weekModelItems);

                if (weekModelItems != null)
                {
                    weekModelItems.Clear();
                    weekModelItems = null;
                }
            }
            return result;
        }

        private void PutWeekModels(List<string> parameters, List<WeekModelHttpBO> items)
        {
            int parameterCount = parameters.Count;

            // PUT needs exactly one path parameter, which names the ids to update.
            if (parameterCount == 1)
            {
                PutWeekModelItems(parameters[0], items);
            }
            else
            {
                throw new FormatException(HttpStringException.HTTP_ERROR_NOT_VALID_URL);
            }
        }

        private void PutWeekModelItems(string id, List<WeekModelHttpBO> items)
        {
            List<int> ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);

            // Keeps only the body items whose Id is in the URL. For URL ids 1 and 3 and body items
            // with Id 1, 2 and 3, item 2 is dropped and items 1 and 3 go to the engine. A URL id
            // with no matching item is not updated. The deserialized list is changed in place.
            items.RemoveAll(t => !ids.Contains(t.Id));

            List<WeekModelWithDataBO> weekModels = ConvertHttptoBO(items);

            m_TimeProgramEngine.UpdateWeekModels(weekModels);
        }

        /// <summary>
        /// Ignores the queries and the body and always returns an empty string; a failure shows
        /// only as an exception.
        /// </summary>
        public string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;

            DeleteWeekModels(parameters);

            return result;
        }

        private void DeleteWeekModels(List<string> parameters)
        {
            // No path parameter removes every week model, one parameter removes the ids it lists,
            // and more than one throws FormatException.
            switch (parameters.Count)
            {
                case 0:
                    DeleteWeekModelItems();
                    break;
                case 1:
                    DeleteWeekModelItems(parameters[0]);
                    break;
                default:
                    throw new FormatException(HttpStringException.HTTP_ERROR_NOT_VALID_URL);
            }
        }

        private void DeleteWeekModelItems()
        {
            m_TimeProgramEngine.RemoveAllWeekModels();
        }

        private void DeleteWeekModelItems(string id)
        {
            List<int> ids = IntegerStringSplitter.ConvertIdsWithoutDuplicates(id);

            m_TimeProgramEngine.RemoveWeekModelsByIds(ids);
        }

        /// <summary>
        /// Convert a list of WeekModelBO into a list of WeekModelHttpBO
        /// Can return null if the list of WeekModelBO passed is null
        /// </summary>
        /// <param name="items">the list of WeekModelBO to convert</param>
        /// <returns>a list of WeekModelHttpBO</returns>
        private List<WeekModelHttpBO> ConvertBOtoHttp(List<WeekModelWithDataBO> items)
        {
            // A null list gives null rather than an empty list. The Converter delegate binds to
            // the single-item overload below, which is chosen by its parameter type.
            return items == null ? null : items.ConvertAll(new Converter<WeekModelWithDataBO, WeekModelHttpBO>(ConvertBOtoHttp));
        }

        /// <summary>
        /// Convert a WeekModelBO into a WeekModelHttpBO
        /// </summary>
        /// <param name="item">the WeekModelBO to convert</param>
        /// <returns>a WeekModelHttpBO</returns>
        private WeekModelHttpBO ConvertBOtoHttp(WeekModelWithDataBO item)
        {
            // The per-day dictionary is flattened into a list of day entries, and the color
            // becomes a string through Color.ToString, which is the form that Color.Parse reads
            // back in ConvertHttptoBO.
            WeekModelHttpBO result = new WeekModelHttpBO
            {
                Id = item.Id,
                Name = item.Name,
                Description = item.Description,
                ProgramIdsByDays = ConvertTimeProgramBOtoHttp(item.ProgramsByDays),
                WeekColor = Color.ToString(item.WeekColor)
            };
            return result;
        }

        /// <summary>
        /// Convert a list of WeekModelHttpBO into a list of WeekModelBO
        /// Can return null if the list of WeekModelHttpBO passed is null
        /// </summary>
        /// <param name="items">the list of WeekModelHttpBO to convert</param>
        /// <returns>a list of WeekModelBO</returns>
        private List<WeekModelWithDataBO> ConvertHttptoBO(List<WeekModelHttpBO> items)
        {
            return items == null ? null : items.ConvertAll(new Converter<WeekModelHttpBO, WeekModelWithDataBO>(ConvertHttptoBO));
        }

        /// <summary>
        /// Convert a WeekModelHttpBO into a WeekModelBO
        /// </summary>
        /// <param name="item">the WeekModelHttpBO to convert</param>
        /// <returns>a WeekModelBO</returns>
        private WeekModelWithDataBO ConvertHttptoBO(WeekModelHttpBO item)
        {
            WeekModelWithDataBO weekModel = new WeekModelWithDataBO
            {
                Id = item.Id,
                Name = item.Name,
                Description = item.Description,
                ProgramsByDays = ConvertTimeProgramHttptoBO(item.ProgramIdsByDays),
                WeekColor = Color.Parse(item.WeekColor)
            };

            return weekModel;
        }

        /// <summary>
        /// Convert a list of DayTimeProgramsHttpBO into a dictionary containing days as a key and
        /// a list of TimeProgramBO as values
        /// </summary>
        /// <param name="items">the list of DayTimeProgramsHttpBO to convert</param>
        /// <returns>a dictionary containing days as a key and a list of TimeProgramBO as values</returns>
        private Dictionary<int, List<TimeProgramBO>> ConvertTimeProgramHttptoBO(List<DayTimeProgramsHttpBO> items)
        {
            Dictionary<int, List<TimeProgramBO>> dictionaryResult = new Dictionary<int, List<TimeProgramBO>>();

            if (items == null)
            {
                return dictionaryResult;
            }

            // Dictionary.Add throws ArgumentException when two entries share a Day, so a body that
            // lists day 1 twice fails the whole conversion. A null list gives an empty dictionary.
            items.ToList().ForEach(v =>
            {
                dictionaryResult.Add(v.Day, TimeProgramProcessor.ConvertHttptoBO(v.TimePrograms));
            });

            return dictionaryResult;
        }

        /// <summary>
        /// Convert a dictionary containing days as a key and a list of TimeProgramBO as values
        /// into a list of DayTimeProgramsHttpBO
        /// </summary>
        /// <param name="items">the dictionary containing days as a key and a list of TimeProgramBO as values to convert</param>
        /// <returns>a list of DayTimeProgramsHttpBO</returns>
        private List<DayTimeProgramsHttpBO> ConvertTimeProgramBOtoHttp(Dictionary<int, List<TimeProgramBO>> items)
        {
            // A null dictionary gives an empty list, whereas the list converters above return
            // null. Entries come out in the order the dictionary enumerates them.
            List<DayTimeProgramsHttpBO> listResult = new List<DayTimeProgramsHttpBO>();

            if (items == null)
            {
                return listResult;
            }

            items.ToList().ForEach(v =>
            {
                listResult.Add(new DayTimeProgramsHttpBO
                {
                    Day = v.Key,
                    TimePrograms = TimeProgramProcessor.ConvertBOtoHttp(v.Value)
                });
            });

            return listResult;
        }
    }
}
