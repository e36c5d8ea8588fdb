/*
 * Handles HTTP DELETE. It parses the request through the base class, finds the processor named in
 * the URL and checks that the processor allows Delete. It then runs DeleteProcess and writes the
 * result with the request's own content type. Every failure, including a missing or unknown
 * processor, is passed to ProcessException.
 */
using System;
using System.Diagnostics;
using Braroren.Open.Common.Http.Processors;
using log4net;
using OpenNETCF.Web;

namespace Braroren.Open.Common.Http.Handlers
{
    internal class TimeProgramItemDeleteHandler : AHttpHandler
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
                // The request is logged before parsing, so requests that fail in
                // GetContextInformations still appear at info level.
                if (logger.IsInfoEnabled)
                {
                    logger.InfoFormat("Request {0} : {1}", HttpVerb.Delete, context.Request.Url);
                }

                var informations = GetContextInformations(context);

                if (string.IsNullOrEmpty(informations.ProcessorPath))
                {
                    // ArgumentNullException is one of the types ProcessException maps to status
                    // 400.
                    throw new ArgumentNullException("HTTP Request bad format");
                }

                var processor = GetProcessorFor(informations.ProcessorPath);

                if (processor != null)
                {
                    // HttpVerbs is a flag set. A processor whose set lacks Delete is refused, and
                    // UnauthorizedAccessException gives status 400.
                    if ((processor.HttpVerbs & HttpVerb.Delete) == 0)
                    {
                        throw new UnauthorizedAccessException("HTTP DELETE not authorized");
                    }

                    if (logger.IsDebugEnabled)
                    {
                        // A new stopwatch is created per request, and only while debug logging is
                        // on.
                        m_Watch = new Stopwatch();
                        m_Watch.Start();
                    }

                    var value = processor.DeleteProcess(informations.Parameters, informations.Queries, informations.Body, informations.SerializationType);

                    if (logger.IsDebugEnabled)
                    {
                        m_Watch.Stop();
                        logger.DebugFormat("{0} process in {1:## ##0} ms", HttpVerb.Delete, m_Watch.ElapsedMilliseconds);
                    }

                    // A null result from the processor is replaced by the text "OK" so that the
                    // response always has a body.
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
