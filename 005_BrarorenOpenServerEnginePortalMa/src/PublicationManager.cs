/*
 * Publishes the selected element types to the portal's publication web service and keeps a pending
 * flag in the database for the last attempt. Publish lets one publication run at a time: it takes
 * a lock without waiting, and a caller that finds the lock taken gets INPROGRESS at once. It sets
 * the pending flag first, builds an XPath union of the sections for the requested flags, extracts
 * that content, sends it through a new PublicationClient at the resolved address, and clears the
 * flag only when the portal accepts it. IsPending reads the flag back, so a refused or failed
 * publication still reads as pending.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Portal.PortalAddressResolution;
using Braroren.Open.Server.Portal.Publisher.PublicationServiceProxy;

namespace Braroren.Open.Server.Portal.Publisher
{
    /// <summary>
    /// Publishes the server's elements (extracted by XMLExtractor) on the portal's publication service,
    /// and keeps in the database whether the last publication is still pending.
    /// </summary>
    public class PublicationManager
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Portal.Publisher");

        /// <summary>
        /// Fallback host passed to the address resolver, which returns the host that goes into the
        /// service URL.
        /// </summary>
        private static readonly string m_DefaultSiteAddress = "ws.homeportal.example";
        /// <summary>
        /// Placeholder inside the URL template; GetWebServiceAddress replaces it with the resolved
        /// host.
        /// </summary>
        private static readonly string STRING_TO_REPLACE = "WEBSERVICE_ADDRESS";
        private static readonly string m_PublicationServiceURL = "http://" + STRING_TO_REPLACE + "/Publication.svc";

        // Section of the extracted document for each element type
        private static readonly KeyValuePair<ElementTypeFlags, string>[] SECTIONS =
        {
            new KeyValuePair<ElementTypeFlags, string>(ElementTypeFlags.ServerSettings, "//Settings"),
            new KeyValuePair<ElementTypeFlags, string>(ElementTypeFlags.Device, "//Devices"),
            new KeyValuePair<ElementTypeFlags, string>(ElementTypeFlags.Camera, "//Cameras"),
            new KeyValuePair<ElementTypeFlags, string>(ElementTypeFlags.Sequence, "//Sequences"),
            new KeyValuePair<ElementTypeFlags, string>(ElementTypeFlags.HouseStatus, "//HouseStatusValues"),
            new KeyValuePair<ElementTypeFlags, string>(ElementTypeFlags.Group, "//Groups")
        };

        /// <summary>
        /// Guards Publish so that two publications never overlap; each successful entry is released
        /// in the finally block.
        /// </summary>
        private readonly object m_PublishLock = new object();

        /// <summary>
        /// True when the last publication did not reach the portal.
        /// </summary>
        public bool IsPending
        {
            // Read from the data layer on every call and not cached here, so it reflects the last
            // value Publish stored.
            get { return DALAccessor.Instance.DataLayer.WasLastPublicationPending(); }
        }

        /// <summary>
        /// Publishes the given element types on the portal.
        /// </summary>
        /// <returns>INPROGRESS while another publication runs, Succeeded or Failed</returns>
        public PublishState Publish(ElementTypeFlags elementsToPublish)
        {
            // TryEnter without a timeout returns false at once while another thread holds the
            // lock, instead of queuing the caller.
            if (!Monitor.TryEnter(m_PublishLock))
                return PublishState.INPROGRESS;

            PublicationClient proxy = null;
            try
            {
                // Set before any work, so an exception or a refusal leaves the flag true and
                // IsPending reports the publication as still due.
                DALAccessor.Instance.DataLayer.SetLastPublicationPending(true);

                string xPath = null;
                // For ALL, xPath stays null and the whole document is extracted. Otherwise, for
                // example Device and Camera give "//Devices|//Cameras".
                if (elementsToPublish != ElementTypeFlags.ALL)
                {
                    List<string> sections = new List<string>();
                    foreach (KeyValuePair<ElementTypeFlags, string> section in SECTIONS)
                        if ((elementsToPublish & section.Key) != 0) sections.Add(section.Value);
                    xPath = string.Join("|", sections.ToArray());
                }
                string content = new XMLExtractor(xPath).Extract();

                // A new proxy with a basic HTTP binding is built for each publication and closed
                // in the finally block.
                proxy = new PublicationClient(new BasicHttpBinding(), new EndpointAddress(GetWebServiceAddress()));
                WebServiceErrorCode errorCode;
                if (!proxy.Publish(content, out errorCode))
                {
                    logger.Error("PublicationManager.Publish - the portal refused the publication, error code: " + errorCode);
                    return PublishState.Failed;
                }

                // This is the only place that clears the pending flag, and it runs only after the
                // portal returns true.
                DALAccessor.Instance.DataLayer.SetLastPublicationPending(false);
                return PublishState.Succeeded;
            }
            catch (Exception exception)
            {
                logger.Error("PublicationManager.Publish - unable to publish on the portal.", exception);
                return PublishState.Failed;
            }
            finally
            {
                // Close is called only on a proxy that reached the Opened state.
                if (proxy != null && proxy.State == CommunicationState.Opened)
                {
                    proxy.Close();
                }
                Monitor.Exit(m_PublishLock);
            }
        }

        private string GetWebServiceAddress()
        {
            return m_PublicationServiceURL.Replace(STRING_TO_REPLACE, AddressResolver.Instance.GetWebServiceAddress(m_DefaultSiteAddress));
        }
    }
}
