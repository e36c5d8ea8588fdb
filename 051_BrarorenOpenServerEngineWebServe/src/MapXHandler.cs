/*
 * Handles HTTP requests under /API/MAPX/. ProcessRequest takes the operation name from the URL
 * through GetEntityName and sends it to one of five operation methods, each of which calls the
 * MapXManager singleton. A success writes plain text: OK, or the mapping file's content. A failure
 * writes an XML Error document holding a numeric code and a message. A MapXException from the
 * manager is answered with its own code, and any other exception reaching ProcessRequest is
 * answered with code -1.
 */
using log4net;
using OpenNETCF.Web;
using System;
using System.Text;
using System.Xml.Linq;
using Braroren.Open.Server.Engine.WebServerEngine.Handlers;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.Enumerations;
using System.IO;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX
{
    internal class MapXHandler : BaseHandler
    {
        #region Fields

        /// <summary>
        /// The default logger.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");

        /// <summary>
        /// Operation names are matched by a C# string switch, which is case-sensitive, so
        /// "sendconfiguration" falls through to the not-supported branch.
        /// </summary>
        protected const string MAPX_PATH = "/API/MAPX/";
        protected const string SENDCONFIGURATION_OPERATION = "SendConfiguration";
        protected const string GETMAPPINGFILE_OPERATION = "GetMappingFile";
        protected const string RESETCONFIGURATION_OPERATION = "ResetConfiguration";
        protected const string CHECKREADY_OPERATION = "CheckReady";
        protected const string RESTART_OPERATION = "Restart";

        /// <summary>
        /// Response body for successful operations that return no content.
        /// </summary>
        protected const string OPERATION_SUCCESS = "OK";
        #endregion

        public override void ProcessRequest(HttpContext context)
        {
            try
            {
                if (logger.IsDebugEnabled) logger.Debug("Receiving a MapX HTTP Request on " + context.Request.Path + " Verb:" + context.Request.HttpMethod);

                // Get entity name (ex: "/API/MAPX/" -> "" - "/API/MAPX/SendConfiguration" -> SendConfiguration)
                string entityName = GetEntityName(context.Request.Url);

                // An empty operation name, for example a path of exactly /API/MAPX/, is answered
                // with code -1 and the request path.
                if (!string.IsNullOrEmpty(entityName))
                {
                    switch (entityName)
                    {
                        case SENDCONFIGURATION_OPERATION:
                            ProcessSendConfiguration(context);
                            break;
                        case GETMAPPINGFILE_OPERATION:
                            ProcessGetMappingFile(context);
                            break;
                        case RESETCONFIGURATION_OPERATION:
                            ProcessResetConfiguration(context);
                            break;
                        case RESTART_OPERATION:
                            ProcessRestartConfiguration(context);
                            break;
                        case CHECKREADY_OPERATION:
                            ProcessCheckReady(context);
                            break;
                        default:
                            ProcessMapXError(context, HttpErrorCode.NotFound, -1, string.Format("Entity '{0}' not supported", entityName));
                            break;
                    }
                }
                else
                {
                    ProcessMapXError(context, HttpErrorCode.NotFound, -1, string.Format("Request '{0}' not supported", context.Request.Path));
                }
            }
            catch (Exception ex)
            {
                // Exceptions other than MapXException, or any exception thrown while an error
                // response is written, end up here with code -1 and the exception's message.
                ProcessMapXError(context, -1, ex.Message);
            }
        }

        #region MapX Request

        /// <summary>
        /// Reads the whole body as text and passes it to ProcessConfiguration; OK is written only
        /// after that call returns. The -101 error is sent only when the context, request or input
        /// stream is null.
        /// </summary>
        private void ProcessSendConfiguration(HttpContext context)
        {
            if (logger.IsDebugEnabled) logger.Debug("Process SendConfiguration Request");

            if (context != null && context.Request != null && context.Request.InputStream != null)
            {
                string body;
                // Disposing the reader also disposes the input stream, so the body can be read
                // only once, here.
                using (StreamReader reader = new StreamReader(context.Request.InputStream))
                {
                    body = reader.ReadToEnd();
                }
                if (logger.IsDebugEnabled) logger.Debug("SendConfiguration Body: " + body);

                if (!string.IsNullOrEmpty(body.Trim()))
                {
                    try
                    {
                        MapXManager.Instance.ProcessConfiguration(body);
                        ProcessOKResponse(context);
                    }
                    catch (MapXException ex)
                    {
                        ProcessMapXException(context, ex);
                    }
                }
            }
            else
            {
                // No XML File
                ProcessMapXError(context, -101, "No XML File in request");
            }
        }

        private void ProcessGetMappingFile(HttpContext context)
        {
            if (logger.IsDebugEnabled) logger.Debug("Process GetMappingFile Request");

            try
            {
                // The mapping file bytes are decoded as UTF-8 and sent as the response text; a
                // null result is reported with code -202.
                byte[] content = MapXManager.Instance.GetMappingFile();

                if (content != null)
                {
                    ProcessOKResponse(context, Encoding.UTF8.GetString(content, 0, content.Length));
                }
                else
                {
                    ProcessMapXError(context, -202, "Cannot retrieve Mapping file");
                }
            }
            catch (MapXException ex)
            {
                ProcessMapXException(context, ex);
            }
        }

        private void ProcessResetConfiguration(HttpContext context)
        {
            if (logger.IsDebugEnabled) logger.Debug("Process ResetConfiguration Request");

            try
            {
                MapXManager.Instance.Reset();
                ProcessOKResponse(context);
            }
            catch (MapXException ex)
            {
                ProcessMapXException(context, ex);
            }
        }

        private void ProcessRestartConfiguration(HttpContext context)
        {
            if (logger.IsDebugEnabled) logger.Debug("Process ProcessRestartConfiguration Request");

            try
            {
                MapXManager.Instance.Restart();
                ProcessOKResponse(context);
            }
            catch (MapXException ex)
            {
                ProcessMapXException(context, ex);
            }
        }

        private void ProcessCheckReady(HttpContext context)
        {
            if (logger.IsDebugEnabled) logger.Debug("Process CheckReady Request");

            try
            {
                // The state is mapped to a response: None gives OK, LastOperationFailed -402,
                // Pending -401, ResetPending -405 and RestartPending -404.
                MapXOperationState state = MapXManager.Instance.CheckValidity();

                switch (state)
                {
                    case MapXOperationState.None:
                        ProcessOKResponse(context);
                        break;
                    case MapXOperationState.LastOperationFailed:
                        ProcessMapXError(context, -402, "Unknown error during last call to SendConfiguration");
                        break;
                    case MapXOperationState.Pending:
                        ProcessMapXError(context, -401, "Send configuration already pending");
                        break;
                    case MapXOperationState.ResetPending:
                        ProcessMapXError(context, -405, "The domovea server will be reseted");
                        break;
                    case MapXOperationState.RestartPending:
                        ProcessMapXError(context, -404, "The domovea server is restarting");
                        break;
                }
            }
            catch (MapXException ex)
            {
                ProcessMapXException(context, ex);
            }
        }

        #endregion

        #region Response Handling

        /// <summary>
        /// Processes the map X exception.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="exception">The exception.</param>
        private void ProcessMapXException(HttpContext context, MapXException exception)
        {
            // A null exception writes no response at all.
            if (exception != null)
            {
                // The enum value of the error code is sent as a number; ErrorMessage is null if
                // the exception was built without a message, which gives an empty ErrorMessage
                // element.
                ProcessMapXError(context, (int)exception.ErrorCode, exception.ErrorMessage);
            }
        }

        /// <summary>
        /// Processes the map X error.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="errorCode">The error code.</param>
        /// <param name="errorMessage">The error message.</param>
        private void ProcessMapXError(HttpContext context, int errorCode, string errorMessage)
        {
            // This overload is used by the operation handlers and the catch-all, with BadRequest
            // as the HTTP code.
            ProcessMapXError(context, HttpErrorCode.BadRequest, errorCode, errorMessage);
        }

        private void ProcessMapXError(HttpContext context, HttpErrorCode httpCode, int errorCode, string errorMessage)
        {
            if (logger.IsInfoEnabled)
                logger.Info(string.Format("ProcessMapxError HttpCode '{0}' ErrorCode '{1}' ErrorMessage '{2}'", httpCode, errorCode, errorMessage));

            // Example: code -401 produces <Error><ErrorCode>-401</ErrorCode><ErrorMessage>Send
            // configuration already pending</ErrorMessage></Error>, written after the inherited
            // XML_HEADER line.
            XDocument errorResponseDoc = new XDocument(
                new XElement("Error",
                new XElement("ErrorCode", errorCode),
                new XElement("ErrorMessage", errorMessage)));

            context.Response.StatusCode = (int)HttpErrorCode.BadRequest;
            context.Response.WriteLine(XML_HEADER);
            context.Response.WriteLine(errorResponseDoc.ToString());
            context.Response.Flush();
        }

        private void ProcessOKResponse(HttpContext context)
        {
            ProcessOKResponse(context, OPERATION_SUCCESS);
        }

        /// <summary>
        /// Writes the message as a single line and flushes; no status code is set here.
        /// </summary>
        private void ProcessOKResponse(HttpContext context, string message)
        {
            if (logger.IsDebugEnabled) logger.Debug("ProcessOKResponse " + message);

            context.Response.WriteLine(message);
            context.Response.Flush();
        }
        #endregion
    }
}
