/*
 * Forwards session calls to a remote Ice session servant reached over TCP at a given host and
 * port. The constructor resolves and type-checks the proxy, attaches the caller's object adapter
 * to its connection so the server can call back over it, and stores the cached connection. Clean
 * drops both references, so the proxy cannot be used afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Ice;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Servants
{
    public class SessionServantProxy : IServantProxy
    {
        private SessionServantV2Prx m_SessionServantPrx;

        private Connection m_CachedConnection;

        public SessionServantProxy(Communicator communicator, ObjectAdapter adapter, string ipAddress, int port)
        {
            if (communicator == null)
            {
                throw new ArgumentNullException("communicator");
            }
            if (adapter == null)
            {
                throw new ArgumentNullException("adapter");
            }
            // For host "h" and port 4061 this yields "SessionServant:tcp -h h -p 4061"; the
            // invariant culture keeps the port formatting independent of locale.
            string proxyString = string.Format(CultureInfo.InvariantCulture, "{0}:tcp -h {1} -p {2}"
                                               , "SessionServant"
                                               , ipAddress
                                               , port);

            var vSessionServantPrx = communicator.stringToProxy(proxyString);

            // checkedCast makes a remote call to verify the servant's type, so construction needs
            // a reachable server.
            m_SessionServantPrx = SessionServantV2PrxHelper.checkedCast(vSessionServantPrx);
            // Install the Adapter created for the connection.
            m_SessionServantPrx.ice_getConnection().setAdapter(adapter);
            // Buffer the cached connection so it stays available
            // even if the communication gets disrupted later on.
            m_CachedConnection = m_SessionServantPrx.ice_getCachedConnection();
        }

        public Connection IceConnection
        {
            get { return m_CachedConnection; }
        }

        public CreateSessionProxyResult CreateSessionProxy(SessionProxyRequest request)
        {
            return m_SessionServantPrx.CreateSessionProxy(request);
        }


        public GetServantVersionsResult GetServantVersions()
        {
            return m_SessionServantPrx.GetServantVersions();
        }

        public List<SessionData> GetSessionsData()
        {
            GetSessionsDataResult response = m_SessionServantPrx.GetSessionsData();

            // Any nonzero error code goes to ExceptionManager; the null return is reached only if
            // that call returns normally.
            if (response.RequestResult.ErrorCode != 0)
            {
                ExceptionManager.ThrowMethodException(response.RequestResult);
                return null;
            }
            return response.SessionsDataResponse;
        }

        #region IServantProxy - Implementation
        /// <summary>
        /// Matches the object name used in the constructor's proxy string.
        /// </summary>
        public string ServantIdentity
        {
            get { return "SessionServant"; }
        }

        /// <summary>
        /// Server events are ignored for this servant.
        /// </summary>
        public void ProcessServerEvents(IEnumerable<ServerEvent> serverEvents)
        {

        }

        /// <summary>
        /// After this, the forwarding methods throw NullReferenceException and IceConnection
        /// returns null.
        /// </summary>
        public void Clean()
        {
            m_SessionServantPrx = null;
            m_CachedConnection = null;
        }
        #endregion
    }
}
