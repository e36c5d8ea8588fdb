/*
 * Reads optional named values from a request's query dictionary into typed nullable outputs. An
 * absent key gives null, or an empty string for action, while a present but malformed value throws
 * from the parse call. The narrower overloads delegate to wider ones and throw away the extra
 * outputs.
 */
namespace Braroren.Open.Common.Http.Tools
{
    using System;
    using System.Linq;
    using Braroren.Open.Common.Enumerations;
    using System.Collections.Generic;

    internal static class HttpQuery
    {
        internal static void GetQueryParameters(Dictionary<string, string> queries, out bool? metadata)
        {
            // bool.Parse accepts only true or false, in any letter case, so metadata=1 throws
            // FormatException.
            metadata = (queries.Keys.Contains("metadata")) ? bool.Parse(queries["metadata"]) : null;
        }

        internal static void GetQueryParameters(Dictionary<string, string> queries, out int? index, out int? count, out bool? metadata)
        {
            index = (queries.Keys.Contains("index")) ? int.Parse(queries["index"]) : null;
            count = (queries.Keys.Contains("count")) ? int.Parse(queries["count"]) : null;
            metadata = (queries.Keys.Contains("metadata")) ? bool.Parse(queries["metadata"]) : null;
        }

        internal static void GetQueryParameters(Dictionary<string, string> queries, out int? index, out int? count, out int? filter)
        {
            index = (queries.Keys.Contains("index")) ? int.Parse(queries["index"]) : null;
            count = (queries.Keys.Contains("count")) ? int.Parse(queries["count"]) : null;
            filter = (queries.Keys.Contains("filter")) ? int.Parse(queries["filter"]) : null;
        }

        /// <summary>
        /// filter is still parsed here, so a malformed filter value throws even though this caller
        /// ignores it.
        /// </summary>
        internal static void GetQueryParameters(Dictionary<string, string> queries, out int? index, out int? count)
        {
            int? filter;
            HttpQuery.GetQueryParameters(queries, out index, out count, out filter);
        }

        internal static void GetQueryParameters(Dictionary<string, string> queries, out DateTime? date, out DateTime? sinceDate, out DateTime? toDate)
        {
            // DateTime.Parse follows the current culture, so ambiguous forms such as day/month
            // order depend on the server's settings.
            date = (queries.Keys.Contains("date")) ? DateTime.Parse(queries["date"]) : null;
            sinceDate = (queries.Keys.Contains("sincedate")) ? DateTime.Parse(queries["sincedate"]) : null;
            toDate = (queries.Keys.Contains("todate")) ? DateTime.Parse(queries["todate"]) : null;
        }

        internal static void GetQueryParameters(Dictionary<string, string> queries, out DateTime? sinceDate, out DateTime? toDate)
        {
            // The out call overwrites this initial value; date is parsed and then thrown away, so
            // a bad date value still throws.
            DateTime? date = DateTime.MinValue;
            HttpQuery.GetQueryParameters(queries, out date, out sinceDate, out toDate);
        }

        internal static void GetQueryParameters(Dictionary<string, string> queries, out string action)
        {
            action = (queries.Keys.Contains("action")) ? queries["action"] : string.Empty;
        }

        internal static void GetQueryParameters(Dictionary<string, string> queries, out ResourceType? type, out ResourceKind? kind)
        {
            // Enum names match regardless of letter case, and an unknown name throws
            // ArgumentException.
            type = (queries.Keys.Contains("type")) ? (ResourceType)Enum.Parse(typeof(ResourceType), queries["type"], true) : null;
            kind = (queries.Keys.Contains("kind")) ? (ResourceKind)Enum.Parse(typeof(ResourceKind), queries["kind"], true) : null; 
        }
    }
}
