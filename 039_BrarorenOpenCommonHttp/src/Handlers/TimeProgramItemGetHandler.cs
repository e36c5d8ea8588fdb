/*
 * Handles HTTP GET. GetContextInformations parses the URL, queries, body and content type, and the
 * named processor is then looked up and its verb flags checked. GetProcess runs, and its text is
 * sent with status 200 and the request's content type. Any exception thrown along the way goes to
 * ProcessException, which writes a JSON error instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Braroren.Open.Common.Http.Processors;
using log4net;
using OpenNETCF.Web;

namespace Braroren.Open.Common.Http.Handlers
{
    internal class TimeProgramItemGetHandler : AHttpHandler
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
                    // FormatException, and the KeyNotFoundException thrown below for an unknown
                    // processor, are both mapped to status 400 by ProcessException.
                    throw new FormatException("HTTP Request bad format");
                }

                var processor = GetProcessorFor(informations.ProcessorPath);

                if (processor != null)
                {
                    // Logging happens only after a processor is found, so requests with a missing
                    // or unknown processor path are not logged at info level.
                    if (logger.IsInfoEnabled)
                    {
                        logger.InfoFormat("Request {0} : {1}", HttpVerb.Get, context.Request.Url);
                    }

                    // A processor whose HttpVerbs flags lack Get is refused, and
                    // UnauthorizedAccessException gives status 400.
                    if ((processor.HttpVerbs & HttpVerb.Get) == 0)
                    {
                        throw new UnauthorizedAccessException("HTTP GET not authorized");
                    }

                    // Timing is measured only while debug logging is on.
                    if (logger.IsDebugEnabled)
                    {
                        m_Watch = new Stopwatch();
                        m_Watch.Start();
                    }

                    var value = processor.GetProcess(informations.Parameters, informations.Queries, informations.Body, informations.SerializationType);

                    if (logger.IsDebugEnabled)
                    {
                        m_Watch.Stop();
                        logger.DebugFormat("{0} process in {1:## ##0} ms", HttpVerb.Get, m_Watch.ElapsedMilliseconds);
                    }

                    // No body is required for GET, and the processor's result is sent as returned,
                    // without the "OK" substitution the other verbs apply.
                    SendHttpResponse(context, value, informations.ContentType, HTTP_STATUS_OK);
                }
                else
                {
                    throw new KeyNotFoundException("HTTP Processor not found");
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
