/*
 * Serves the WeekHistories HTTP resource on top of an ITimeProgramEngine that must be assigned
 * before any request arrives. A GET turns its path segments and the sincedate/todate query values
 * into a list of engine business objects, maps each one to a WeekHistoryHttpBO, and serializes
 * that list with the serializer for the requested mode. POST and PUT first deserialize a non-empty
 * body, then pass it, like the DELETE handler, to helpers whose every branch throws
 * FormatException. Conversion works in both directions with the same three field pairings.
 */
namespace Braroren.Open.Common.Http.Processors
{
    using System;
    using Braroren.Framework.Serialization.GenericSerialization;
    using Braroren.Open.Common.Http.BusinessObjects;
    using Braroren.Open.Common.Http.Serializers;
    using Braroren.Open.Common.Http.Tools;
    using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
    using Braroren.Open.Server.Engine.EngineInterface;
    using System.Collections.Generic;
    using ISerializer = Braroren.Open.Common.Http.Serializers.ISerializer;

    public class WeekHistoryProcessor : IProcessor
    {
        /// <summary>
        /// Every GET helper queries this engine without a null check, so a request made before it
        /// is set fails with NullReferenceException.
        /// </summary>
        private ITimeProgramEngine m_TimeProgramEngine;

        /// <summary>
        /// Gets or sets the time program engine
        /// </summary>
        public ITimeProgramEngine TimeProgramEngine
        {
            get
            {
                return m_TimeProgramEngine;
            }
            set
            {
                // This is a reference equality check, so assigning the same engine again leaves
                // the field untouched.
                if (m_TimeProgramEngine == value)
                {
                    return;
                }
                m_TimeProgramEngine = value;
            }
        }
        public HttpVerb HttpVerbs { get; set; } 
        public string ProcessorPath { get; set; }

        /// <summary>
        /// Http get implementation
        /// GET http://server:port/WeekHistories[/WeekModels/[id]]
        /// </summary>
        /// <returns>The result</returns>
        public string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;
            // parameters holds the path segments and queries holds the optional date bounds; a
            // path shape that is not supported throws FormatException before anything is
            // serialized.
            List<WeekHistoryBO> boItems = GetWeekHistories(parameters,queries);
            List<WeekHistoryHttpBO> httpItems = ConvertBOtoHttp(boItems);
            // The serializer is chosen for each request from serializationType, so the same list
            // can be written as JSON or XML.
            var serializer = SerializerAccessor.GetSerializer<WeekHistoryHttpBO>(serializationType);
            result = serializer.Serialize<WeekHistoryHttpBO>(httpItems);
            #region Free memory
            // The result string is already built, so emptying and releasing both lists here cannot
            // change the response.
            if (boItems != null)
            {
                boItems.Clear();
                boItems = null;
            }
            if (httpItems != null)
            {
                httpItems.Clear();
                httpItems = null;
            }
            #endregion
            return result;
        }

        private List<WeekHistoryBO> GetWeekHistories(List<string> parameters, Dictionary<string, string> queries)
        {
            // Zero segments selects all histories. Exactly two segments, with the first equal to
            // weekmodels in any letter case, selects one week model's histories by the second.
            // Every other count or first segment throws FormatException.
            switch (parameters.Count)
            {
                case 0:
                    return GetWeekHistoryItems(queries);                    
                case 2:
                    // Lower-casing makes WeekModels, weekmodels and WEEKMODELS all match the case
                    // label.
                    string mode = parameters[0].ToLower();
                    string criteria = parameters[1];
                    switch (mode)
                    {
                        case "weekmodels":
                            return GetWeekHistoryItemsByWeekModel(criteria, queries);
                        default:
                            throw new FormatException("HTTP not valid url");
                    }
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }       

        private List<WeekHistoryBO> GetWeekHistoryItems(Dictionary<string, string> queries)
        {
            DateTime? sinceDate, toDate;
            // Both bounds are optional and inclusive; a value that DateTime.Parse rejects throws
            // here, before the engine is queried.
            HttpQuery.GetQueryParameters(queries, out sinceDate, out toDate);
            // All histories are fetched and then filtered in memory; FindAll returns a new list.
            List<WeekHistoryBO> result = m_TimeProgramEngine.GetAllWeekHistories();
            if (sinceDate.HasValue && toDate.HasValue )
            {
                // With sincedate A and todate B, entries where A <= HistoryDate <= B are kept,
                // including an entry dated exactly B.
                return result.FindAll(t => (sinceDate <= t.HistoryDate) && (t.HistoryDate <= toDate));
            }
            else if (toDate.HasValue)
            {
                return result.FindAll(t => t.HistoryDate <= toDate);
            }
            else if (sinceDate.HasValue)
            {
                // When only sincedate is given, this path sets no upper bound, unlike the
                // week-model path, which stops at DateTime.Now.
                return result.FindAll(t => sinceDate <= t.HistoryDate);
            }
            return result;
        }

        private List<WeekHistoryBO> GetWeekHistoryItemsByWeekModel(string idWeekModel, Dictionary<string, string> queries)
        {
            DateTime? sinceDate, toDate;
            // The bounds are the same optional inclusive ones as in the unfiltered path, but here
            // the engine does the date filtering whenever both ends are known.
            HttpQuery.GetQueryParameters(queries, out sinceDate, out toDate);
            if (sinceDate.HasValue && toDate.HasValue)
            {
                // int.Parse throws FormatException for a non-numeric id segment such as abc, so
                // the request fails instead of returning an empty list.
                return m_TimeProgramEngine.GetWeekHistoriesByWeekModelIdAndDates(int.Parse(idWeekModel), sinceDate.Value, toDate.Value);
            }
            else if (toDate.HasValue)
            {
                // With only todate given, the range has no start, so every entry up to and
                // including todate is returned.
                return m_TimeProgramEngine.GetWeekHistoriesByWeekModelId(int.Parse(idWeekModel)).FindAll(t => t.HistoryDate <= toDate);
            }
            else if (sinceDate.HasValue)
            {
                // When only sincedate is given, the range ends at the current local time, so
                // entries dated later than now are left out.
                return m_TimeProgramEngine.GetWeekHistoriesByWeekModelIdAndDates(int.Parse(idWeekModel), sinceDate.Value, DateTime.Now);
            }
            // With no dates, every history of the given week model is returned.
            return m_TimeProgramEngine.GetWeekHistoriesByWeekModelId(int.Parse(idWeekModel));
        }

        /// <summary>
        /// Http post implementation
        /// POST http://server:port/WeekHistories
        /// </summary>
        /// <returns>The result</returns>
        public string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;
            // A null or empty body skips all work and returns an empty string.
            if (!string.IsNullOrEmpty(body))
            {
                ISerializer deserializer = SerializerAccessor.GetSerializer<WeekHistoryHttpBO>(serializationType);
                List<WeekHistoryHttpBO> httpItems = deserializer.Deserialize<WeekHistoryHttpBO>(body);
                // The deserialized items are passed on unconverted, together with the path
                // segments that decide what the helper does.
                List<WeekHistoryBO> boItems = AddWeekHistories(httpItems, parameters);
                httpItems = ConvertBOtoHttp(boItems);
                ISerializer serializer = SerializerAccessor.GetSerializer<WeekHistoryHttpBO>(serializationType);
                result = serializer.Serialize<WeekHistoryHttpBO>(httpItems);
                #region Free memory
                if (httpItems != null)
                {
                    httpItems.Clear();
                    httpItems = null;
                }
                if (boItems != null)
                {
                    boItems.Clear();
                    boItems = null;
                }
                #endregion
            }
            return result;
        }

        private List<WeekHistoryBO> AddWeekHistories(List<WeekHistoryHttpBO> items, List<string> parameters)
        {
            // Zero segments and every other count share the same FormatException branch.
            switch (parameters.Count)
            {
                case 0:
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// Http put implementation
        /// PUT http://server:port/WeekHistories
        /// </summary>
        /// <returns>The result</returns>
        public string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                ISerializer deserializer = SerializerAccessor.GetSerializer<WeekHistoryHttpBO>(serializationType);
                List<WeekHistoryHttpBO> httpItems = deserializer.Deserialize<WeekHistoryHttpBO>(body);
                this.PutWeekHistories(parameters, httpItems);
                #region Free memory
                if (httpItems != null)
                {
                    httpItems.Clear();
                    httpItems = null;
                }
                #endregion
            }
            // PUT always answers with an empty string, so only an exception signals a failure.
            return result;
        }

        private void PutWeekHistories(List<string> parameters, List<WeekHistoryHttpBO> items)
        {
            switch (parameters.Count)
            {
                case 0:
                default:
                    throw new FormatException("HTTP not valid url");
            }

        }

        /// <summary>
        /// Http delete implementation
        /// DELETE http://server:port/WeekHistories
        /// </summary>
        /// <returns>The result</returns>
        public string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;
            // Any failure comes out as an exception from the helper, and the response body stays
            // empty.
            DeleteWeekHistories(parameters);
            return result;
        }

        private void DeleteWeekHistories(List<string> parameters)
        {
            switch (parameters.Count)
            {
                case 0:
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// Converts a list of BOs to their Http equivalent objects
        /// </summary>
        /// <param name="items">The list of BOs</param>
        /// <returns>A List of Http objects</returns>
        private List<WeekHistoryHttpBO> ConvertBOtoHttp(List<WeekHistoryBO> items)
        {
            // A null list maps to null rather than to an empty list, and the caller passes that
            // null on to the serializer unchanged.
            if (items == null)
            {
                return null;
            }
            // ConvertAll builds a new list of the same length and order, with one
            // WeekHistoryHttpBO for each element.
            return items.ConvertAll( new Converter<WeekHistoryBO,WeekHistoryHttpBO>( ConvertBOtoHttp));
        }

        /// <summary>
        /// Converts a Week History BO to Week History http object
        /// </summary>
        /// <param name="item">The BO to convert</param>
        /// <returns>A Week History Http object</returns>
        private WeekHistoryHttpBO ConvertBOtoHttp(WeekHistoryBO item)
        {
            // HistoryDate is exposed as Start and WeekId as WeekModelId; ConvertHttptoBO applies
            // the reverse pairing, so a round trip keeps all three values.
            WeekHistoryHttpBO converted = new WeekHistoryHttpBO
            {
                Id = item.Id,
                Start = item.HistoryDate,
                WeekModelId = item.WeekId,
            };
            return converted;
        }

        /// <summary>
        /// Converts a list of Http objects to their BO equivalent
        /// </summary>
        /// <param name="items">The list of Http objects</param>
        /// <returns>A List of BOs</returns>
        private List<WeekHistoryBO> ConvertHttptoBO(List<WeekHistoryHttpBO> items)
        {
            if (items == null)
            {
                return null;
            }
            return items.ConvertAll(new Converter<WeekHistoryHttpBO, WeekHistoryBO>(ConvertHttptoBO));
        }

        /// <summary>
        /// Converts a Week History HTTP object to Week History BO object
        /// </summary>
        /// <param name="item">The http object</param>
        /// <returns>A WeekHistory BO object</returns>
        private WeekHistoryBO ConvertHttptoBO(WeekHistoryHttpBO item)
        {
            WeekHistoryBO converted = new WeekHistoryBO
            {
                Id = item.Id,
                HistoryDate = item.Start,
                WeekId = item.WeekModelId,
            };
            return converted;
        }
    }
}
