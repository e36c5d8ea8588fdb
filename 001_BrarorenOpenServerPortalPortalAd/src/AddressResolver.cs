/*
 * Downloads a VPN configuration document from a portal host over HTTPS, deserializes it, and maps
 * web service host names to IP addresses from it; it also offers static reachability checks
 * against the portal. VpnAddresses fetches on first use: GetPortalAddresses calls GetAddressStream
 * to buffer the response, then GetAddresses turns that buffer into a VpnConfigurationBO.
 * GetWebServiceAddress reads through VpnAddresses, so its first call triggers the download. A
 * failed or empty fetch leaves the cache null, so the next access downloads again.
 */
namespace Braroren.Open.Server.Portal.PortalAddressResolution
{
    using Braroren.Framework.Serialization.GenericSerialization;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using log4net;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Runtime.InteropServices;
    using Braroren.Framework.System;

    public class AddressResolver
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Portal.PortalConnection");

        private static readonly string WEB_PRODUCTION_PORTAL = "vpnconfig.portal.example";
        private static readonly string PORTAL_ADDRESS = string.Format("https://{0}", Platform.WebPortalAddress ?? WEB_PRODUCTION_PORTAL);
        private static readonly string FILE_ADDRESS = string.Format("{0}/vpnConfig.ashx", PORTAL_ADDRESS);

        /// <summary>
        /// Stays null until a fetch both succeeds and deserializes to a non-null object.
        /// </summary>
        private VpnConfigurationBO m_VpnAddresses;
        public VpnConfigurationBO VpnAddresses
        {
            get
            {
                // Because the test is on null, every access after a failed fetch repeats the whole
                // web request.
                if (null == m_VpnAddresses)
                {
                    m_VpnAddresses = this.GetPortalAddresses();
                }
                return this.m_VpnAddresses;
            }
        }

        /// <summary>Reach portal and check if portal is reachable.</summary>
        /// <returns><code>true</code> if portal is reachable, <code>false</code> otherwise</returns>
        public static bool PingPortal()
        {
            return Ping(PORTAL_ADDRESS);
        }

        /// <summary>Reach portal and check if portal is reachable.</summary>
        /// <param name="adress">Address of ICL server to ping</param>
        /// <returns><code>true</code> if portal is reachable, <code>false</code> otherwise</returns>
        public static bool Ping(string address)
        {
            // Passes flag 1 to force a real connection attempt instead of relying on cached state;
            // the reserved argument must be zero.
            return InternetCheckConnection(address, 1, 0);
        }

        /// <summary>
        /// Any HTTP answer counts as reachable, including error status codes; it returns false only
        /// when no response was obtained at all.
        /// </summary>
        public static bool HttpPingRemoteHost()
        {
            HttpWebResponse httpResponse = null;
            try
            {
                WebRequest req = WebRequest.Create(PORTAL_ADDRESS);
                req.Credentials = CredentialCache.DefaultCredentials;
                // GetResponse throws a WebException for non-success status codes, so those answers
                // are handled in the catch block below.
                httpResponse = (HttpWebResponse)req.GetResponse();

                HttpStatusCode statusCode = httpResponse.StatusCode;
                logger.Info("HTTP Response - Status Code: " + httpResponse.StatusDescription);
                httpResponse.Close();

                return true;
            }
            catch (WebException e)
            {
                // A protocol error means the server replied with an HTTP status, which still
                // proves the host is reachable.
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    HttpWebResponse response = e.Response as HttpWebResponse;
                    if (response != null)
                    {
                        logger.Info("HTTP Response - Status Code: " + (int)response.StatusCode);
                        return true;
                    }
                    else
                    {
                        if (logger.IsWarnEnabled)
                        {
                            logger.Error("Unable to reache remote host at " + PORTAL_ADDRESS, e);
                        }
                    }
                }
                else
                {
                    if (logger.IsWarnEnabled)
                    {
                        logger.Error("Unable to reache remote host at " + PORTAL_ADDRESS, e);
                    }
                }
            }
            catch (Exception e)
            {
                if (logger.IsWarnEnabled)
                {
                    logger.Error("Unable to reache remote host at " + PORTAL_ADDRESS, e);
                }
            }
            finally
            {
                // Runs even after the returns above, so the response is released on every path.
                if (httpResponse != null)
                {
                    // Release the HttpWebResponse Resource. 
                    httpResponse.Close();
                }
            }
		    return false;
        }

        #pragma warning disable 1591

        /// <summary>
        /// Checks whether a connection to the given URL can be established
        /// </summary>
        /// <param name="lpszUrl">URL to check the connection to</param>
        /// <param name="lpdwFlags">Connection flags</param>
        /// <param name="wReserved">Reserved. Must be zero</param>
        /// <returns>
        /// Returns TRUE if a connection can be established, 
        /// or FALSE otherwise. To get extended error information, 
        /// call GetLastError
        /// </returns>
        [DllImport("wininet", SetLastError = true)]
        private extern static Boolean InternetCheckConnection(String lpszUrl,
                                                              Int32  lpdwFlags,
                                                              Int32  wReserved);

        #pragma warning restore 1591

        private static AddressResolver m_Instance;
        /// <summary>
        /// Created on first read and reused afterward, so the downloaded configuration is shared by
        /// everyone using the instance.
        /// </summary>
        public static AddressResolver Instance
        {
            get
            {
                if (null == m_Instance)
                {
                    m_Instance = new AddressResolver();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Returns null when nothing was downloaded or the download was discarded, which leaves
        /// VpnAddresses uncached.
        /// </summary>
        private VpnConfigurationBO GetPortalAddresses()
        {
            if (logger.IsInfoEnabled) { logger.Info("GetPortalAddresses"); }
            VpnConfigurationBO addresses = null;

            // Read stream of file
            using (MemoryStream ms = this.GetAddressStream())
            {
                // The returned stream is empty after a request failure or a per-chunk timeout, so
                // deserialization is skipped in those cases.
                if (null != ms && 0 < ms.Length)
                {
                    if (logger.IsInfoEnabled) { logger.Info("Deserialize addresses"); }
                    // Deserialize stream
                    addresses = this.GetAddresses(ms);
                }
            }
            if (logger.IsInfoEnabled) { logger.Info("GetPortalAddresses done"); }
            return addresses;
        }

        private MemoryStream GetAddressStream()
        {
            // The caller owns the returned stream and disposes it through its using block.
            MemoryStream ms = new MemoryStream();
            Stream stream = null;
            try
            {
                if (logger.IsInfoEnabled) { logger.Info("Create web request on " + FILE_ADDRESS); }
                WebRequest webReq = WebRequest.Create(FILE_ADDRESS);
                stream = webReq.GetResponse().GetResponseStream();

                bool hasTimeout = false;
                Stopwatch watch = new Stopwatch();
                // Reads 1024-byte chunks asynchronously so each wait can be bounded by the
                // request's Timeout value.
                do
                {
                    watch.Start();
                    byte[] chunk = new byte[1024];
                    IAsyncResult asyncResult = stream.BeginRead(chunk, 0, chunk.Length, null, null);
                    // Waits at most Timeout milliseconds for the current chunk. The loop condition
                    // separately compares the accumulated Stopwatch time against the same Timeout.
                    if (asyncResult.AsyncWaitHandle.WaitOne(webReq.Timeout, false))
                    {
                        int count = stream.EndRead(asyncResult);
                        // A zero-byte read marks the end of the response, and the flag is reused
                        // here as the normal exit signal.
                        if (0 == count)
                        {
                            hasTimeout = true;
                        }
                        else
                        {
                            ms.Write(chunk, 0, count);
                        }
                    }
                    else
                    {
                        if (logger.IsWarnEnabled)
                        {
                            logger.Error("Timeout (" + webReq.Timeout + "ms) between two fragments of " 
                                         + FILE_ADDRESS + " retrieval");
                        }
                        // Discards partial data so the caller sees an empty stream and returns
                        // null instead of parsing a truncated document.
                        ms.SetLength(0);
                        hasTimeout = true;
                    }
                    // Start and Stop only pause and resume the Stopwatch, so ElapsedMilliseconds
                    // totals the time spent across all iterations.
                    watch.Stop();
                } while ((webReq.Timeout > watch.ElapsedMilliseconds) && !hasTimeout);
                // Put seek to start position
                ms.Seek(0, SeekOrigin.Begin);
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed; the caller gets whatever the buffer held,
                // which is empty if the request failed before any chunk was read.
                if (logger.IsWarnEnabled) { logger.Error("Unable to get xml portal address " + FILE_ADDRESS, e); }
            }
            finally
            {
                if (null != stream) { stream.Close(); }
            }
            if (logger.IsInfoEnabled) { logger.Info("web request done"); }
            return ms;
        }

        /// <summary>
        /// Reads the whole buffer as text and deserializes it as XML. Disposing the reader also
        /// closes the passed stream.
        /// </summary>
        private VpnConfigurationBO GetAddresses(MemoryStream ms)
        {
            if (logger.IsInfoEnabled) { logger.Info("Deserialize stream into an object"); }
            VpnConfigurationBO addresses = null;
            using (StreamReader reader = new StreamReader(ms))
            {
                string xml = reader.ReadToEnd();
                // Convert to Vpn address object
                if (!string.IsNullOrEmpty(xml))
                {
                    addresses = new XmlSerializerUtil().Deserialize<VpnConfigurationBO>(xml);
                }
            }
            if (logger.IsInfoEnabled) { logger.Info("Deserialize stream into an object done"); }
            return addresses;
        }

        /// <summary>
        /// Get if web service adress<p>
        /// If the given name cannot be found <code>hostName</code> is returned.
        /// </summary>
        /// <param name="hostName">Name of host</param>
        /// <returns>the address associated to the given domain name</returns>
        public string GetWebServiceAddress(string hostName)
        {
            string adress = string.Empty;
            VpnConfigurationBO vpnConfiguration = this.VpnAddresses;
            VpnWsBO vpnAdr = null;
            if ((null != vpnConfiguration) && (null != vpnConfiguration.Ws)
                && (null != (vpnAdr = vpnConfiguration.Ws.Find(addr => addr.DomainName == hostName))))
            {
                adress = vpnAdr.Ip;
            }
            else
            {
                // Returns the input unchanged when the configuration, its Ws list or a matching
                // entry is missing, so callers always get a usable host string.
                adress = hostName;
            }
            return adress;
        }
    }
}
