/*
 * Presents holiday dates through the IProcessor contract, using the nested HolidayBO as the
 * internal item. GetProcess accepts only an empty path, reads a current date or start/end from the
 * query, and defaults the window to the home server's current year; the lookups shown build new
 * empty lists, which are then converted and serialized. Post, put and delete deserialize the body
 * where present, then hand off to helpers whose switch has only a default branch, so they throw
 * FormatException.
 */
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Http.BusinessObjects;
using Braroren.Open.Common.Http.Serializers;
using Braroren.Open.Common.Http.Tools;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using System;
using System.Collections.Generic;

namespace Braroren.Open.Common.Http.Processors
{
    public class HolidayProcessor : IProcessor
    {
        /// <summary>
        /// Internal holiday item holding one public Date field; the parameterless constructor
        /// leaves it at DateTime.MinValue.
        /// </summary>
        public class HolidayBO
        {
            public HolidayBO() { }

            public DateTime Date;
        }
        /// <summary>
        /// Home-server device used only for its system clock. It must be set, and must implement
        /// ISystemConfigurationService, before a GET.
        /// </summary>
        private IHomeServerDevice m_HomeServer;
        public IHomeServerDevice HomeServer
        {
            set
            {
                if (m_HomeServer == value) return;
                m_HomeServer = value;
            }
            get { return m_HomeServer; }
        }

        public HttpVerb HttpVerbs { get; set; }

        public string ProcessorPath { get; set; }

        /// <summary>
        /// Same shape as the other processors: look up, convert, serialize in the requested mode,
        /// then clear the intermediate lists.
        /// </summary>
        public string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            var serializedBO = string.Empty;

            var businessObject = GetHolidays(parameters, queries);
            var HTTPBO = ConvertBOtoHttp(businessObject);

            var serializer = SerializerAccessor.GetSerializer<HolidayHttpBO>(serializationType);
            serializedBO = serializer.Serialize(HTTPBO);

            if (businessObject != null) { businessObject.Clear(); businessObject = null; }
            if (HTTPBO != null) { HTTPBO.Clear(); HTTPBO = null; }

            return serializedBO;
        }
        /// <summary>
        /// Only an empty path is accepted; any path segment makes parameters.Count nonzero and
        /// raises FormatException.
        /// </summary>
        private List<HolidayBO> GetHolidays(List<string> parameters, Dictionary<string, string> queries)
        {
            var businessObjects = new List<HolidayBO>();
            var countParameters = parameters.Count;
            switch (countParameters)
            {
                case 0:
                    businessObjects = GetHolidayItems(queries);
                    break;
                default:
                    throw new FormatException("HTTP not valid url");
            }

            return businessObjects;
        }
        private List<HolidayBO> GetHolidayItems(Dictionary<string, string> queries)
        {
            DateTime? currentDate, start, end;
            HttpQuery.GetQueryParameters(queries, out currentDate, out start, out end);

            // The default year comes from the home server's system time rather than the local
            // machine clock. The cast throws InvalidCastException if the device lacks that
            // interface, and a null HomeServer throws NullReferenceException on the next call.
            var baseHomeServer = (ISystemConfigurationService)m_HomeServer;
            var now = baseHomeServer.GetCurrentSystemDateTime();
            // For server year Y, the window runs from Y-01-01 00:00:00 to Y-12-31 23:59:59.
            DateTime from = new DateTime(now.Year, 1, 1);
            DateTime until = new DateTime(now.Year, 12, 31, 23, 59, 59);
            var businessBO = new List<HolidayBO>();

            if (currentDate.HasValue)
            {
                // A currentDate query value returns the empty businessBO at once, skipping the
                // range path and the start/end values.
                return businessBO;
            }
            else if (start.HasValue && end.HasValue)
            {
                from = start.Value;
                until = end.Value;
                return GetHolidayItems(from, until);
            }
            else if (end.HasValue)
            {
                // With only end given, the start stays January 1 of the server's current year.
                until = end.Value;
                return GetHolidayItems(from, until);
            }
            else if (start.HasValue)
            {
                // With only start given, the end stays the last second of the server's current
                // year.
                from = start.Value;
                return GetHolidayItems(from, until);
            }
            else
            {
                return GetHolidayItems(from, until);
            }
        }
        /// <summary>
        /// Returns a new, empty list whatever start and end are.
        /// </summary>
        private List<HolidayBO> GetHolidayItems(DateTime start, DateTime end)
        {
            return new List<HolidayBO>();
        }

        /// <summary>
        /// A null or empty body returns an empty string at once, without checking the path.
        /// </summary>
        public string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            var serializedBO = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                var serializer = SerializerAccessor.GetSerializer<HolidayHttpBO>(serializationType);
                // The body is read as a list of HolidayHttpBO, the shape AddHoliday takes.
                var items = serializer.Deserialize<HolidayHttpBO>(body);

                var businessObjects = AddHoliday(items, parameters);
                items = ConvertBOtoHttp(businessObjects);

                serializer = SerializerAccessor.GetSerializer<HolidayHttpBO>(serializationType);
                serializedBO = serializer.Serialize(items);

                if (items != null) { items.Clear(); items = null; }
                if (businessObjects != null) { businessObjects.Clear(); businessObjects = null; }
            }

            return serializedBO;
        }
        private List<HolidayBO> AddHoliday(List<HolidayHttpBO> items, List<string> parameters)
        {
            var countParameters = parameters.Count;
            switch (countParameters)
            {
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// The result string is never reassigned, so every PUT that completes returns an empty
        /// string.
        /// </summary>
        public string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            var serializedBO = string.Empty;
            if (!string.IsNullOrEmpty(body))
            {
                var serializer = SerializerAccessor.GetSerializer<HolidayHttpBO>(serializationType);
                var items = serializer.Deserialize<HolidayHttpBO>(body);

                PutHoliday(parameters, items);

                if (items != null) { items.Clear(); items = null; }
            }

            return serializedBO;
        }
        private void PutHoliday(List<string> parameters, List<HolidayHttpBO> items)
        {
            var countParameters = parameters.Count;
            switch (countParameters)
            {
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// Neither body nor queries are read; only the path parameters reach DeleteHoliday.
        /// </summary>
        public string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            var serializedBO = string.Empty;

            DeleteHoliday(parameters);

            return serializedBO;
        }
        private void DeleteHoliday(List<string> parameters)
        {
            var countParameters = parameters.Count;
            switch (countParameters)
            {
                default:
                    throw new FormatException("HTTP not valid url");
            }
        }

        /// <summary>
        /// Null stays null; otherwise there is one output item per input item, in the same order.
        /// </summary>
        private List<HolidayHttpBO> ConvertBOtoHttp(List<HolidayBO> items)
        {
            if (items == null) return null;

            return items.ConvertAll<HolidayHttpBO>(new Converter<HolidayBO, HolidayHttpBO>(ConvertBOtoHttp));
        }
        /// <summary>
        /// Creates a default HolidayHttpBO; the item's Date is not read.
        /// </summary>
        private HolidayHttpBO ConvertBOtoHttp(HolidayBO item)
        {
            return new HolidayHttpBO();
        }
    }
}
