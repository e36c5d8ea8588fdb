namespace Braroren.Open.Common.CommunicationLayer.ICEHosts
{
    #region 
    using Ice;
    using System;
    using System.Linq;
    using log4net;
    #endregion //usings

    /// <summary>
    /// Builds per-call servant proxies for the other servants, so clients reach the new object on
    /// the same endpoint they already use.
    /// </summary>
    internal static class ICETools
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.ICE");
        #region Methode

        /// <summary>
        /// Creates a servant proxy depending on the parameters and the comunicaiton context (current).
        /// </summary>
        /// <typeparam name="T">The type of the servant proxy</typeparam>
        /// <param name="proxyIndentifier">The identifier of the servant proxy</param>
        /// <param name="servant">The servant instance from which we create a proxy</param>
        /// <param name="current__">The communicaiton context</param>
        /// <param name="uncheckedCastMethod">The methode for calling the servant proxie cast methode</param>
        /// <returns>The servant proxy</returns>
        internal static T GetServantPrx<T>(String proxyIndentifier, IServant servant, Ice.Current current__
            , Func<ObjectPrx, T> uncheckedCastMethod) where T : ObjectPrx
        {
            // Stays null when no servant is given, so callers get a null proxy rather than an
            // exception.
            T servantRxp = default(T);
            if (servant != null)
            {
                if (logger.IsInfoEnabled)
                {
                    logger.InfoFormat("Create new servant proxy {0}", proxyIndentifier);
                }
                Endpoint endpoint = null;
                // The cast assumes the call came over an IP connection; the local address is the
                // interface the client actually reached.
                string currentAddress = ((IPConnectionInfo)current__.con.getInfo()).localAddress;
                // Picks the published endpoint whose host matches that interface; if none matches,
                // the proxy keeps all adapter endpoints.
                foreach (Endpoint point in current__.adapter.getPublishedEndpoints())
                {
                    if (((IPEndpointInfo)point.getInfo()).host == currentAddress)
                    {
                        endpoint = point;
                        break;
                    }
                }
                // Each call registers a fresh object under a new UUID identity, so repeated calls
                // add more servants to the adapter.
                ObjectPrx objectPrx = current__.adapter.addWithUUID((Ice.Object)servant);
                if (endpoint != null)
                {
                    // Narrows the proxy to the one endpoint found, so a client on one network is
                    // not handed addresses it cannot reach.
                    objectPrx = objectPrx.ice_endpoints(new Endpoint[] { endpoint });
                }
                servantRxp = uncheckedCastMethod(objectPrx);
            }
            return servantRxp;
        }
        #endregion
    }
}
