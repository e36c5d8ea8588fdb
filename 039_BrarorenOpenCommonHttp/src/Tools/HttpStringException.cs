/*
 * Fixed English messages for HTTP request errors: bad format, a verb that is not authorized (one
 * message each for GET, POST, PUT and DELETE), a missing body, no processor, an invalid content
 * type and an invalid URL. WeekModelProcessor throws FormatException with the invalid URL message
 * when the number of path parameters does not fit the verb.
 */
namespace Braroren.Open.Common.Http.Tools
{
    /// <summary>
    /// Def all http exception messages
    /// </summary>
    internal class HttpStringException
    {
        public const string HTTP_ERROR_REQUEST_BAD_FORMAT = "HTTP Request bad format";
        public const string HTTP_ERROR_PUT_NOT_AUTHORIZED = "HTTP PUT not authorized";
        public const string HTTP_ERROR_POST_NOT_AUTHORIZED = "HTTP POST not authorized";
        public const string HTTP_ERROR_DELETE_NOT_AUTHORIZED = "HTTP DELETE not authorized";
        public const string HTTP_ERROR_GET_NOT_AUTHORIZED = "HTTP GET not authorized";
        public const string HTTP_ERROR_REQUEST_WITHOUT_BODY = "HTTP Request without body";
        public const string HTTP_ERROR_PROCESSOR_NOT_FOUND = "HTTP Processor not found";
        public const string HTTP_ERROR_NOT_VALID_CONTENTTYPE = "HTTP not valid content-type";
        public const string HTTP_ERROR_NOT_VALID_URL = "HTTP not valid url";
    }
}
