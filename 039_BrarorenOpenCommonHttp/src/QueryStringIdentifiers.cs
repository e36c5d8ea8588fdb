/*
 * Constant names of query-string parameters: index and count for paging, since and to dates, a
 * single date, and filter, action, type, kind and metadata. All of the values are lowercase.
 */
namespace Braroren.Open.Common.Http
{
    /// <summary>
    /// Def all strings identifiers of query parameters
    /// </summary>
    internal static class QueryStringIdentifiers
    {
        public const string HTTP_QUERY_INDEX = "index";
        public const string HTTP_QUERY_COUNT = "count";
        public const string HTTP_QUERY_SINCE_DATE = "sincedate";
        public const string HTTP_QUERY_TO_DATE = "todate";
        public const string HTTP_QUERY_FILTER = "filter";
        public const string HTTP_QUERY_DATE = "date";
        public const string HTTP_QUERY_ACTION = "action";
        public const string HTTP_QUERY_TYPE = "type";
        public const string HTTP_QUERY_KIND = "kind";
        public const string HTTP_QUERY_METADATA = "metadata";
    }
}
