/*
 * Supplies the shared plumbing for the verb-specific request handlers and the process-wide
 * processor registry they look up. HttpManager fills the static PROCESSORS map through
 * RegisterProcessor and UnregisterProcessor, keyed by lowercased path name and guarded by
 * m_SyncRoot. A subclass's ProcessRequest calls GetContextInformations to split the URL into a
 * processor name and parameters and to collect queries, body, content type and serialization mode.
 * It then finds the processor with GetProcessorFor. Results go out through SendHttpResponse, and
 * any exception goes to ProcessException, which writes a JSON error object with status 400 or 500.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Braroren.Open.Common.Http.Processors;
using Braroren.Open.Common.Http.Serializers;
using Braroren.Open.Common.Http.Tools;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.Exceptions;
using log4net;
using OpenNETCF.Web;

namespace Braroren.Open.Common.Http.Handlers
{
    internal abstract class AHttpHandler : IHttpHandler
    {
        #region Constants (6)
        /// <summary>
        /// Body text the subclasses send with status 200 when a processor returns null.
        /// </summary>
        protected internal const string HTTP_OK = "OK";
        protected internal const int HTTP_STATUS_OK = 200;

        protected internal const int HTTP_STATUS_APPLICATION_ERROR = 400;
        protected internal const int HTTP_STATUS_INTERNAL_ERROR = 500;

        /// <summary>
        /// These two strings are the only content types GetContextSerializationType accepts. They
        /// must stay lowercase because the request's type is lowercased before the switch compares
        /// it.
        /// </summary>
        private const string SERIALIZATION_CONTENTTYPE_JSON = "application/json";

        private const string SERIALIZATION_CONTENTTYPE_XML = "application/xml";
        #endregion Constants

        #region Fields (2)

        private static readonly log4net.ILog logger =
            log4net.LogManager.GetLogger("Common.Http");

        /// <summary>
        /// Only the number of '/'-separated pieces of this path is used: it sets how many leading
        /// URL segments GetContextProcessor skips, and their text is never compared.
        /// </summary>
        private static string HANDLER_PATH = "/API/Config/Vx";
        #endregion Fields

        #region Properties (1)

        /// <summary>
        /// Always reports false, and values assigned to it are ignored.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        #endregion Properties

        #region Methods (14)

        /// <summary>
        /// Keys are lowercased so that lookups ignore case. If the path is already present, the
        /// call does nothing and the earlier processor stays registered.
        /// </summary>
        public static void RegisterProcessor(IProcessor processor)
        {
            IProcessor t;
            lock (m_SyncRoot)
            {
                if (!PROCESSORS.TryGetValue(processor.ProcessorPath.ToLower(), out t))
                {
                    PROCESSORS.Add(processor.ProcessorPath.ToLower(), processor);
                }
            }
        }

        /// <summary>
        /// Removes by lowercased path, so whatever processor is registered under that path is
        /// removed, not necessarily this instance. A path that is not present is ignored.
        /// </summary>
        public static void UnregisterProcessor(IProcessor processor)
        {
            IProcessor t;
            lock (m_SyncRoot)
            {
                if (PROCESSORS.TryGetValue(processor.ProcessorPath.ToLower(), out t))
                {
                    PROCESSORS.Remove(processor.ProcessorPath.ToLower());
                }
            }
        }

        /// <summary>
        /// Returns null when nothing is registered under the lowercased name, and callers turn that
        /// null into an exception.
        /// </summary>
        protected internal IProcessor GetProcessorFor(string processor)
        {
            IProcessor p;

            lock (m_SyncRoot)
            {
                if (PROCESSORS.TryGetValue(processor.ToLower(), out p))
                {
                    return p;
                }
            }
            return null;
        }

        public abstract void ProcessRequest(HttpContext context);

        /// <summary>
        /// An exception matched by one of the listed cases keeps status 400 and is named after its
        /// own type. Anything that reaches Default gets status 500 and the fixed name "Internal
        /// server error". The error is always serialized as JSON with a JSON content type, whatever
        /// format the request used.
        /// </summary>
        protected internal void ProcessException(HttpContext context, Exception exception)
        {
            var statusCode = HTTP_STATUS_APPLICATION_ERROR;

            HttpException error = null;
            new SwitchObject(exception)
                .Case<TimeProgramAccessException>(() => error = CreateHttpException(exception))
                .Case<TimeProgramDuplicateValueException>(() => error = CreateHttpException(exception))
                .Case<TimeProgramException>(() => error = CreateHttpException(exception))
                .Case<TimeProgramInvalidParameterException>(() => error = CreateHttpException(exception))
                .Case<TimeProgramMaxElementReachedException>(() => error = CreateHttpException(exception))
                .Case<TimeProgramRequestFailedException>(() => error = CreateHttpException(exception))
                .Case<TimeProgramTooLongParameterException>(() => error = CreateHttpException(exception))
                .Case<ArgumentException>(() => error = CreateHttpException(exception))
                .Case<ArgumentNullException>(() => error = CreateHttpException(exception))
                .Case<KeyNotFoundException>(() => error = CreateHttpException(exception))
                .Case<System.Data.DataException>(() => error = CreateHttpException(exception))
                .Case<FormatException>(() => error = CreateHttpException(exception))
                .Case<InvalidOperationException>(() => error = CreateHttpException(exception))
                .Case<InvalidDataException>(() => error = CreateHttpException(exception))
                .Case<NullReferenceException>(() => error = CreateHttpException(exception))
                .Case<System.Xml.XmlException>(() => error = CreateHttpException(exception))
                .Case<UnauthorizedAccessException>(() => error = CreateHttpException(exception))
                .Case<NotImplementedException>(() => error = CreateHttpException(exception))
                .Default(() =>
                    {
                        statusCode = HTTP_STATUS_INTERNAL_ERROR;
                        error = CreateHttpException(exception, "Internal server error");
                    });
            
            var serializer = SerializerAccessor.GetSerializer<HttpException>(Framework.Serialization.GenericSerialization.SerializationMode.JSON);
            var response = serializer.Serialize<HttpException>(error);

            SendHttpResponse(context, response, SERIALIZATION_CONTENTTYPE_JSON, statusCode);
        }

        private HttpException CreateHttpException(Exception exception)
        {
            // The exception's short type name, for example "FormatException", becomes the Name
            // field.
            return CreateHttpException(exception, exception.GetType().Name);
        }

        private HttpException CreateHttpException(Exception exception, string name)
        {
            // The last dot-separated part of the full type name must exactly match a member of
            // HttpCodeException, because IsDefined is case-sensitive. If it matches, Code is that
            // member's integer value as a string: a System.FormatException gives "FormatException"
            // and then that member's number. Otherwise Code is the member name InternalServerError
            // as text, not a number.
            var fullName = exception.GetType().FullName;
            var lastName = fullName.Split('.').Last();

            return new HttpException
            {
                Code = (Enum.IsDefined(typeof(HttpCodeException), lastName))
                    ? ((int)Enum.Parse(typeof(HttpCodeException), lastName, true)).ToString()
                    : HttpCodeException.InternalServerError.ToString(),
                Name = name,
                Description = exception.Message
            };
        }

        /// <summary>
        /// The order matters: the body is read before the content type is checked. A request
        /// without a supported Content-Type therefore has its input stream consumed before
        /// ArgumentException is thrown. Every verb, GET and DELETE included, needs a JSON or XML
        /// Content-Type.
        /// </summary>
        protected internal HttpContextInformations GetContextInformations(HttpContext context)
        {
            var informations = new HttpContextInformations();

            string processor;
            List<string> parameters;

            GetContextProcessor(context, out processor, out parameters);
            informations.Parameters = parameters;
            informations.ProcessorPath = processor;
            informations.Queries = GetContextQueries(context);
            informations.Body = GetContextBody(context);
            informations.ContentType = GetContextContentType(context);
            informations.SerializationType = GetContextSerializationType(context, informations.ContentType);

            return informations;
        }

        private void GetContextProcessor(HttpContext context, out string contextProcessor, out List<string> contextParameters)
        {
            contextProcessor = string.Empty;
            contextParameters = new List<string>();

            // Without a URL both outputs stay empty, and the subclasses reject the empty processor
            // path.
            if (context.Request.Url != null)
            {
                var separator = (new[] { '/' });
                // "/API/Config/Vx" splits into "", "API", "Config" and "Vx". The first four pieces
                // of the request path are therefore skipped, including the empty piece before the
                // leading slash.
                var pathCount = HANDLER_PATH.Split(separator).Count();
                var paths = context.Request.Url.AbsolutePath.Split(separator);
                var absolutePath = paths.Skip(pathCount).ToArray();

                if (absolutePath != null && absolutePath.Count() > 0)
                {
                    // With an odd count, the last segment is the processor and all earlier
                    // segments are parameters: "/API/Config/Vx/a/b/items" leaves a, b, items,
                    // giving processor "items" with parameters a and b. With an even count, the
                    // second-to-last segment is the processor and only the last is a parameter:
                    // ".../items/5" gives processor "items" with parameter "5". With four
                    // segments, the first two are dropped. A trailing slash adds an empty segment,
                    // so ".../items/" yields the parameter "".
                    if (absolutePath.Count() % 2 != 0)
                    {
                        contextProcessor = absolutePath.Last();
                        // The bound is cast to byte, so it is taken modulo 256 when more than 256
                        // segments precede the processor.
                        for (byte k = 0; k < (byte)(absolutePath.Count() - 1); k++)
                        {
                            contextParameters.Add(absolutePath.ElementAt(k));
                        }
                    }
                    else
                    {
                        contextProcessor = absolutePath.ElementAt(absolutePath.Count() - 2);
                        contextParameters.Add(absolutePath.Last());
                    }
                }
            }
        }

        private Dictionary<string, string> GetContextQueries(HttpContext context)
        {
            string value;
            var commaSeparator = new char[] { ',' };
            var queries = new Dictionary<string, string>();
            // Keys are lowercased, and when two keys differ only in case the first one seen is
            // kept. Only the text before a value's first comma is kept, lowercased, so "Abc,Def"
            // becomes "abc".
            context.Request.QueryString.AllKeys.ToList().ForEach(
                key =>
                {
                    if (!queries.TryGetValue(key.ToLower(), out value))
                    {
                        value = context.Request.QueryString[key].Split(commaSeparator).FirstOrDefault().ToLower();
                        queries.Add(key.ToLower(), value);
                    }
                });
            return queries;
        }

        private string GetContextBody(HttpContext context)
        {
            var result = string.Empty;

            // Disposing the StreamReader also disposes the request input stream, so the body can
            // be read only once per request. An empty body gives an empty string.
            using (var reader = new StreamReader(context.Request.InputStream))
            {
                result = reader.ReadToEnd();
            }

            return result;
        }

        private string GetContextContentType(HttpContext context)
        {
            var result = string.Empty;

            if (context.Request.ContentType != null)
            {
                // Parameters after ';' are dropped, and the type is lowercased and trimmed:
                // "Application/JSON; charset=utf-8" becomes "application/json".
                var contextHeader = context.Request.ContentType.Split(new[] { ';' });
                result = contextHeader[0].ToLower().Trim();
            }
            else
            {
                // ArgumentException is one of the types listed in ProcessException, so a missing
                // Content-Type header yields status 400.
                throw new ArgumentException("HTTP not valid content-type");
            }

            return result;
        }

        private Framework.Serialization.GenericSerialization.SerializationMode GetContextSerializationType(HttpContext context, string contentType)
        {
            var result = Framework.Serialization.GenericSerialization.SerializationMode.JSON;

            // Any other type, such as "text/plain", is rejected with ArgumentException, which
            // gives status 400.
            switch (contentType)
            {
                case SERIALIZATION_CONTENTTYPE_JSON:
                    result = Framework.Serialization.GenericSerialization.SerializationMode.JSON;
                    break;
                case SERIALIZATION_CONTENTTYPE_XML:
                    result = Framework.Serialization.GenericSerialization.SerializationMode.XML;
                    break;
                default:
                    throw new ArgumentException("HTTP not valid content-type");
            }

            return result;
        }

        protected internal void SendHttpResponse(HttpContext context, string response, string contentType, int statusCode)
        {
            // Status and headers are set before Write so that they precede the body. The no-cache
            // setting tells caches not to reuse the response.
            context.Response.StatusCode = statusCode;
            context.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            context.Response.ContentType = contentType;

            context.Response.Write(response);
            context.Response.Flush();
        }
        #endregion Methods

        #region Fields (1)

        /// <summary>
        /// Shared by every handler instance and every HttpManager in the process, and read or
        /// written only inside lock (m_SyncRoot).
        /// </summary>
        private static Dictionary<string, IProcessor> PROCESSORS = new Dictionary<string, IProcessor>();
        #endregion Fields
        #region Fields (1)

        private static object m_SyncRoot = new object();
        #endregion Fields
    }
}
