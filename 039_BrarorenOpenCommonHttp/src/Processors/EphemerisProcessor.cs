/*
 * Serves sun ephemeris data (each day's date, sunrise and sunset) through the IProcessor contract.
 * GetProcess reads the query, asks the time-program engine for one day or for a range of days,
 * copies each EphemerideData into an EphemerisHttpBO and serializes the list in the requested
 * SerializationMode. TimeProgramEngine must be assigned before any GET, because the lookups call
 * it without a null check. Post, put and delete deserialize the body where there is one, then pass
 * the path parameters to helpers whose switch has only a default branch, so those calls end in a
 * FormatException.
 */
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Http.BusinessObjects;
using Braroren.Open.Common.Http.Serializers;
using Braroren.Open.Common.Http.Tools;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.EngineInterface;
using System;
using System.Collections.Generic;

namespace Braroren.Open.Common.Http.Processors
{
    public class EphemerisProcessor : IProcessor
    {
        /// <summary>
        /// Engine behind every GET lookup; the setter only stores a different reference and does no
        /// other work.
        /// </summary>
        private ITimeProgramEngine m_TimeProgramEngine;
        public ITimeProgramEngine TimeProgramEngine
        {
            set
            {
                if (m_TimeProgramEngine == value) return;
                m_TimeProgramEngine = value;
            }
            get { return m_TimeProgramEngine; }
        }

        public HttpVerb HttpVerbs { get; set; }

        public string ProcessorPath { get; set; }

        /// <summary>
        /// The path parameters choose the lookup (see GetEphemeris) and the query values choose the
        /// dates; the body is not read on this verb.
        /// </summary>
        public string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            var serializedBO = string.Empty;

            // Throws FormatException as soon as any path segment follows the processor path,
            // before anything is serialized.
            var businessObject = GetEphemeris(parameters, queries);
            var HTTPBO = ConvertBOtoHttp(businessObject);

            var serializer = SerializerAccessor.GetSerializer<EphemerisHttpBO>(serializationType);
            serializedBO = serializer.Serialize(HTTPBO);

            // The lists are cleared only after the serializer has produced the string, so clearing
            // them cannot change the returned text.
            if (businessObject != null) { businessObject.Clear(); businessObject = null; }
            if (HTTPBO != null) { HTTPBO.Clear(); HTTPBO = null; }

            return serializedBO;
        }
        /// <summary>
        /// Only an empty parameter list is accepted; for example parameters.Count == 1 falls to the
        /// default branch and throws.
        /// </summary>
        private List<EphemerideData> GetEphemeris(List<string> parameters, Dictionary<string, string> queries)
        {
            var businessObjects = new List<EphemerideData>();
            var countParameters = parameters.Count;
            switch (countParameters)
            {
                case 0:
                    businessObjects = GetEphemerisItems(queries);
                    break;
                default:
                    throw new FormatException("HTTP not valid url");
            }

            return businessObjects;
        }
        /// <summary>
        /// A currentDate query value wins over start and end and yields a one-item list. Otherwise
        /// each missing bound falls back to the current year's limits, and the window goes to the
        /// engine.
        /// </summary>
        private List<EphemerideData> GetEphemerisItems(Dictionary<string, string> queries)
        {
            DateTime? currentDate, start, end;
            HttpQuery.GetQueryParameters(queries, out currentDate, out start, out end);

            // Defaults come from the local clock (DateTime.Today): for current year Y, from is
            // Y-01-01 00:00:00 and until is Y-12-31 23:59:59.
            DateTime from = new DateTime(DateTime.Today.Year, 1, 1);
            DateTime until = new DateTime(DateTime.Today.Year, 12, 31, 23, 59, 59);

            if (currentDate.HasValue)
            {
                // The engine returns a single EphemerideData for that day, wrapped here so the
                // response is always a list.
                return new List<EphemerideData> { m_TimeProgramEngine.GetEphemeris(currentDate.Value) };
            }
            else if (start.HasValue && end.HasValue)
            {
                from = start.Value;
                until = end.Value;
                return GetEphemerisItems(from, until);
            }
            else if (end.HasValue)
            {
                // With only end given, from stays January 1 of the current year. An end in an
                // earlier year therefore produces a start later than the end, and nothing here
                // reorders or rejects it.
                until = end.Value;
                return GetEphemerisItems(from, until);
            }
            else if (start.HasValue)
            {
                // With only start given, until stays the last second of the current year.
                from = start.Value;
                return GetEphemerisItems(from, until);
            }
            else
            {
                return GetEphemerisItems(from, until);
            }
        }
        /// <summary>
        /// Passes the window to the engine unchanged; nothing here checks that start precedes end.
        /// </summary>
        private List<EphemerideData> GetEphemerisItems(DateTime start, DateTime end)
        {
            return m_TimeProgramEngine.GetAllEphemeris(start, end);
        }

        /// <summary>
        /// A null or empty body returns an empty string at once, without looking at the path
        /// parameters.
        /// </summary>
        public string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            var serializedBO = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                var serializer = SerializerAccessor.GetSerializer<EphemerisHttpBO>(serializationType);
                // The body is read as a list of EphemerisHttpBO, which is the shape AddEphemeris
                // takes.
                var items = serializer.Deserialize<EphemerisHttpBO>(body);

                var businessObjects = AddEphemeris(items, parameters);
                items = ConvertBOtoHttp(businessObjects);

                serializer = SerializerAccessor.GetSerializer<EphemerisHttpBO>(serializationType);
                serializedBO = serializer.Serialize(items);

                if (items != null) { items.Clear(); items = null; }
                if (businessObjects != null) { businessObjects.Clear(); businessObjects = null; }
            }

            return serializedBO;
        }
        private List<EphemerideData> AddEphemeris(List<EphemerisHttpBO> items, List<string> parameters)
        {
            var countParameters = parameters.Count;
            switch (countParameters)
            {
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// The returned string is never assigned after initialisation, so callers always get an
        /// empty string and only an exception reports failure.
        /// </summary>
        public string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            var serializedBO = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                var serializer = SerializerAccessor.GetSerializer<EphemerisHttpBO>(serializationType);
                var items = serializer.Deserialize<EphemerisHttpBO>(body);

                PutEphemeris(parameters, items);

                if (items != null) { items.Clear(); items = null; }
            }

            return serializedBO;
        }
        private void PutEphemeris(List<string> parameters, List<EphemerisHttpBO> items)
        {
            var countParameters = parameters.Count;
            switch (countParameters)
            {
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// No body check here: the path parameters go straight to DeleteEphemeris, which decides
        /// whether the call throws.
        /// </summary>
        public string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            var serializedBO = string.Empty;

            DeleteEphemeris(parameters);

            return serializedBO;
        }
        private void DeleteEphemeris(List<string> parameters)
        {
            var countParameters = parameters.Count;
            switch (countParameters)
            {
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// Null in gives null out, and the serializer then receives null. Otherwise ConvertAll
        /// builds a new list of the same length and order.
        /// </summary>
        private List<EphemerisHttpBO> ConvertBOtoHttp(List<EphemerideData> items)
        {
            if (items == null) return null;

            return items.ConvertAll<EphemerisHttpBO>(new Converter<EphemerideData, EphemerisHttpBO>(ConvertBOtoHttp));
        }
        /// <summary>
        /// Copies Date to CurrentDate, SunriseTime to SunriseDate and SunsetTime to SunsetDate; a
        /// null item throws NullReferenceException.
        /// </summary>
        private EphemerisHttpBO ConvertBOtoHttp(EphemerideData item)
        {
            return new EphemerisHttpBO()
            {
                CurrentDate = item.Date,
                SunriseDate = item.SunriseTime,
                SunsetDate = item.SunsetTime
            };
        }
    }
}
