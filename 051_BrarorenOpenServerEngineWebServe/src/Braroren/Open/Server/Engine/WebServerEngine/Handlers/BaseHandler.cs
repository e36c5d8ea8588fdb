/*
 * Base class for the web server engine's HTTP handlers: each subclass implements ProcessRequest
 * and can use GetEntityName to pick its operation from the last segment of the request URL.
 */
using log4net;
using System;
using System.Linq;
using OpenNETCF.Web;

namespace Braroren.Open.Server.Engine.WebServerEngine.Handlers
{
    public abstract class BaseHandler : IHttpHandler
    {
        #region Log4Net logger definition
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine.Handlers");

        #endregion
        #region Constants
        protected const string API_PATH = "/API/";
        protected const string XML_HEADER = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";
        #endregion

        #region Abstract
        public abstract void ProcessRequest(HttpContext context);
        #endregion

        #region Implementations
        public virtual bool IsReusable
        {
            get { return true; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the last entry of Uri.Segments, so "/API/TXA100/SendConfiguration" gives
        /// "SendConfiguration", while a trailing slash keeps that slash ("SendConfiguration/"); a
        /// null Uri gives null.
        /// </summary>
        public string GetEntityName(Uri request)
        {
            if (request == null)
            {
                return null;
            }
            return request.Segments.Last();
        }

        #endregion // Public Methods
    }
}
