/*
 * Sends one heartbeat to the portal's keep-alive web service over WCF with a basic HTTP binding.
 * It builds the endpoint by putting the resolved host into a URL template and uses a new channel
 * factory on every call. Any exception is logged and reported as false, so callers see only
 * acknowledged or not.
 */
using System;
using System.ServiceModel;
using log4net;
using Braroren.Open.Server.Portal.PortalAddressResolution;

namespace Braroren.Open.Server.Portal.KeepAlive
{
    /// <summary>
    /// Portal keep-alive service: the server tells the portal it is alive and which version it runs.
    /// </summary>
    [ServiceContract]
    public interface IKeepAlive
    {
        [OperationContract(Action = "http://tempuri.org/IKeepAlive/HeartBeat", ReplyAction = "http://tempuri.org/IKeepAlive/HeartBeatResponse")]
        bool HeartBeat(string serialNumber, string serverVersion);
    }

    /// <summary>
    /// Sends the heartbeats to the portal's keep-alive service.
    /// </summary>
    public class KeepAliveManager
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Portal.KeepAlive");

        private static readonly string m_DefaultSiteAddress = "ws.homeportal.example";
        private static readonly string STRING_TO_REPLACE = "WEBSERVICE_ADDRESS";
        /// <summary>
        /// Template URL: the WEBSERVICE_ADDRESS placeholder is swapped for a host at call time, not
        /// here.
        /// </summary>
        private static readonly string m_KeepAliveServiceURL = "http://" + STRING_TO_REPLACE + "/KeepAlive.svc";

        /// <summary>
        /// Sends one heartbeat.
        /// </summary>
        /// <returns>true when the portal acknowledged it</returns>
        public bool HeartBeat(string serialNumber, string serverVersion)
        {
            ChannelFactory<IKeepAlive> factory = null;
            try
            {
                string address = m_KeepAliveServiceURL.Replace(STRING_TO_REPLACE, AddressResolver.Instance.GetWebServiceAddress(m_DefaultSiteAddress));
                factory = new ChannelFactory<IKeepAlive>(new BasicHttpBinding(), new EndpointAddress(address));
                return factory.CreateChannel().HeartBeat(serialNumber, serverVersion);
            }
            catch (Exception exception)
            {
                logger.Error("KeepAliveManager.HeartBeat - unable to reach the portal. ", exception);
                return false;
            }
            finally
            {
                // Close is called only on a factory in the Opened state. A factory left in any
                // other state is not closed here.
                if (factory != null && factory.State == CommunicationState.Opened)
                {
                    factory.Close();
                }
            }
        }
    }
}
