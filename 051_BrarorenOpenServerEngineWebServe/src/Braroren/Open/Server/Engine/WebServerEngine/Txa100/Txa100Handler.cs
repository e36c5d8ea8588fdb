/*
 * Answers Txa100 API requests: ProcessRequest takes the last URL segment as the operation, and
 * only SendConfiguration is handled. That operation reads the whole request body as text and
 * passes it to MapXManager.Instance.ProcessTxa100Configuration. Success is answered with the plain
 * line "OK". Failures go through ProcessMapXError, which writes an XML declaration line followed
 * by an Error element holding a numeric code and a message. The code is the MapXException's own
 * code when processing raises one, -101 when the request has no input stream, and -1 for any other
 * exception caught at the top.
 */
using System.IO;
using System.Xml.Linq;
using Braroren.Open.Server.Engine.WebServerEngine.Handlers;
using Braroren.Open.Server.Engine.WebServerEngine.MapX;
using log4net;
using OpenNETCF.Web;

namespace Braroren.Open.Server.Engine.WebServerEngine.Txa100
{
	internal class Txa100Handler : BaseHandler
	{
        #region Log4Net logger definition
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.WebServerEngine.Txa100");
        #endregion
		#region Constants
		protected const string MAPX_PATH = "/API/TXA100/";
		protected const string SENDCONFIGURATION_OPERATION = "SendConfiguration";
		protected const string OPERATION_SUCCESS = "OK";
        #endregion

		#region Overrides IHttpHandler
		/// <summary>
		/// Any exception thrown below this point ends in the catch at the bottom and is answered
		/// with code -1 and the exception message, including non-MapX exceptions thrown by
		/// MapXManager.
		/// </summary>
		public override void ProcessRequest(HttpContext context)
		{
			try
			{
				if (LOGGER.IsDebugEnabled)
				{
					LOGGER.Debug("Receiving a Txa100 HTTP Request on " + context.Request.Path + " Verb:"
					            + context.Request.HttpMethod);
				}
				string entity = GetEntityName(context.Request.Url);
				// The match is exact and case-sensitive, so "sendconfiguration", or
				// "SendConfiguration/" with a trailing slash, falls to the default branch.
				if (!string.IsNullOrEmpty(entity))
				{
                    switch (entity)
                    {
                        case SENDCONFIGURATION_OPERATION:
                            ProcessSendConfiguration(context);
                            break;
                        default:
                            ProcessMapXError(context, HttpErrorCode.NotFound, -1,
						                     string.Format("Entity '{0}' not supported", entity));
						return;
                    }
				}
				else
				{
					// Reached when GetEntityName yields null or empty, as it does when the request
					// has no Url.
					ProcessMapXError(context, HttpErrorCode.NotFound, -1,
					                 string.Format("Request '{0}' not supported", context.Request.Path));
				}
			}
			catch (System.Exception ex)
			{
				ProcessMapXError(context, -1, ex.Message);
			}
		}
		#endregion
		#region Private methods
		/// <summary>
		/// Process a SendConfiguration request.
		/// </summary>
		/// <param name="context">Http context</param>
		private void ProcessSendConfiguration(HttpContext context)
		{
			if (LOGGER.IsDebugEnabled)
			{
				LOGGER.Debug("Process SendConfiguration Request");
			}

			if(context != null &&  context.Request != null && context.Request.InputStream != null)
			{
				string requestXml;

				// Disposing the StreamReader also closes the request input stream, so the body can
				// be read only once here.
				using (StreamReader stream = new StreamReader(context.Request.InputStream))
				{
					requestXml = stream.ReadToEnd();
				}

				if (LOGGER.IsDebugEnabled)
				{
					LOGGER.Debug("SendConfiguration Body: " + requestXml);
				}

				// A body that is blank after trimming is not passed to MapXManager.
				if (!string.IsNullOrEmpty(requestXml.Trim()))
				{
                    try
                    {
						MapXManager.Instance.ProcessTxa100Configuration(requestXml);
                        ProcessOkResponse(context);
                    }
                    catch (MapXException ex)
                    {
                        // Only MapXException is caught here; its error code enum is cast to int
                        // and sent with the exception's own message.
                        ProcessMapXException(context, ex);
                    }
				}
			}
			else
			{
				ProcessMapXError(context, -101, "No XML File in request");
			}
		}
		#endregion

		#region Utils methods

        /// <summary>
        /// Process an MapX exception and answer an error message.
        /// </summary>
        /// <param name="context">Http context</param>
        /// <param name="exception">MapXException</param>
        private void ProcessMapXException(HttpContext context, MapXException exception)
        {
            if (exception != null)
            {
                ProcessMapXError(context, (int) exception.ErrorCode, exception.ErrorMessage);
            }
        }

        /// <summary>
        /// Process an error and answer message.
        /// </summary>
        /// <param name="context">Http context</param>
        /// <param name="errorCode">Error code</param>
        /// <param name="errorMessage">Error message</param>
        private void ProcessMapXError(HttpContext context, int errorCode, string errorMessage)
        {
            ProcessMapXError(context, HttpErrorCode.BadRequest, errorCode, errorMessage);
        }

        /// <summary>
		/// Process an error and answer message.
		/// </summary>
		/// <param name="context">Http context</param>
		/// <param name="errorCode">Error code</param>
		/// <param name="errorMessage">Error message</param>
		private void ProcessMapXError(HttpContext context, HttpErrorCode httpCode, int errorCode, string errorMessage)
		{
			if (LOGGER.IsInfoEnabled)
			{
				LOGGER.Info(string.Format("ProcessMapxError HttpCode '{0}' ErrorCode '{1}' ErrorMessage '{2}'", httpCode, errorCode, errorMessage));
			}

			// XDocument.ToString() leaves out the XML declaration, so XML_HEADER is written on its
			// own line first; for code -101 the body is the header followed by an indented Error
			// element with ErrorCode -101 and ErrorMessage "No XML File in request".
			XDocument document = new XDocument(new XElement("Error",
			                                                new XElement("ErrorCode", errorCode),
			                                                new XElement("ErrorMessage", errorMessage)));
			context.Response.StatusCode = (int)HttpErrorCode.BadRequest;
			context.Response.WriteLine(XML_HEADER);
			context.Response.WriteLine(document.ToString());
			context.Response.Flush();
		}


		/// <summary>
		/// Process an OK response.
		/// </summary>
		/// <param name="context">Http Context</param>
		private void ProcessOkResponse(HttpContext context)
		{
			ProcessOkResponse(context, OPERATION_SUCCESS);
		}

		/// <summary>
		/// Process an OK response with an additionnal message.
		/// </summary>
		/// <param name="context">Http Context</param>
		/// <param name="message">Message to add in the response</param>
		private void ProcessOkResponse(HttpContext context, string message)
		{
			if (LOGGER.IsDebugEnabled)
			{
				LOGGER.Debug("ProcessOKResponse " + message);
			}
			// The success body is plain text, not XML, for example "OK" followed by a line break.
			context.Response.WriteLine(message);
			context.Response.Flush();
		}

		#endregion
	}
}
