/*
 * Handles HTTP PUT in the same sequence as POST. It parses the request, requires a registered
 * processor that allows Put, requires a non-empty body, and passes parameters, queries, body and
 * serialization mode to PutProcess. The processor's result, or "OK" for null, is written with
 * status 200 and the request's content type. Exceptions raised at any step go to ProcessException.
 */
using System;
using System.Data;
using System.Diagnostics;
using Braroren.Open.Common.Http.Processors;
using log4net;
using OpenNETCF.Web;

namespace Braroren.Open.Common.Http.Handlers
{
    internal class TimeProgramItemPutHandler : AHttpHandler
    {
        #region Fields (2)

        private static readonly log4net.ILog logger =
            log4net.LogManager.GetLogger("Common.Http");

        private Stopwatch m_Watch;
        #endregion Fields

        #region Methods (1)

        // Public Methods (1) 

        public override void ProcessRequest(HttpContext context)
        {
            try
            {
                var informations = GetContextInformations(context);

                if (string.IsNullOrEmpty(informations.ProcessorPath))
                {
                    // Thrown when nothing follows the handler prefix in the URL.
                    // ArgumentNullException is reported with status 400.
                    throw new ArgumentNullException("HTTP Request bad format");
                }

                var processor = GetProcessorFor(informations.ProcessorPath);

                if (processor != null)
                {
                    if (logger.IsInfoEnabled)
                    {
                        logger.InfoFormat("Request {0} : {1}", HttpVerb.Put, context.Request.Url);
                    }

                    // The processor's HttpVerbs flags must include Put. Otherwise
                    // UnauthorizedAccessException is thrown, which also results in status 400.
                    if ((processor.HttpVerbs & HttpVerb.Put) == 0)
                    {
                        throw new UnauthorizedAccessException("HTTP PUT not authorized");
                    }

                    // The body was read during GetContextInformations. An empty one raises
                    // DataException, which yields status 400.
                    if (string.IsNullOrEmpty(informations.Body))
                    {
                        throw new DataException("HTTP Request without body");
                    }

                    if (logger.IsDebugEnabled)
                    {
                        // The stopwatch exists only while debug logging is enabled.
                        m_Watch = new Stopwatch();
                        m_Watch.Start();
                    }

                    var value = processor.PutProcess(informations.Parameters, informations.Queries, informations.Body, informations.SerializationType);

                    if (logger.IsDebugEnabled)
                    {
                        m_Watch.Stop();
                        logger.DebugFormat("{0} process in {1:## ##0} ms", HttpVerb.Put, m_Watch.ElapsedMilliseconds);
                    }

                    // "OK" is sent when the processor returns null.
                    SendHttpResponse(context, value ?? HTTP_OK, informations.ContentType, HTTP_STATUS_OK);
                }
                else
                {
                    throw new ArgumentNullException("HTTP Processor not found");
                }
            }
            catch (Exception exception)
            {
                ProcessException(context, exception);
            }
        }
        #endregion Methods
    }
}
