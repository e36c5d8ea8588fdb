/*
 * A workflow state that fires an HTTP request to a configured URL and completes at once, without
 * waiting for the reply. Process hands a WorkflowWebRequest to a static queue shared by every
 * instance and then calls the done callback. A single background thread, started on demand, waits
 * on an auto-reset event. It then takes the whole queue under its lock and sends the requests one
 * after another with a three-second timeout. Responses are discarded and failures are only logged,
 * so the sequence never sees the outcome.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using log4net;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class WFWebRequest : State
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");
        
        /// <summary>
        /// Set only when the XML has a WebRequest/Url element; Process queues nothing while it is
        /// null or empty.
        /// </summary>
        private String m_HttpAddress;
        private String m_Login;
        private String m_Password;

        #region Static variables

        /// <summary>
        /// The single sender thread, replaced with a new one once it has ended.
        /// </summary>
        private static Thread m_WebRequestThread;

        /// <summary>
        /// Signals the sender that the queue has entries. Because the event resets itself, several
        /// Set calls before one WaitOne wake the sender only once, and the queue snapshot taken
        /// then covers all of them.
        /// </summary>
        protected static AutoResetEvent m_RaiseWebRequestThread = new AutoResetEvent(false);
        /// <summary>
        /// Pending requests, guarded by the list's SyncRoot lock on both the adding and the
        /// draining side.
        /// </summary>
        private static List<WorkflowWebRequest> m_WebRequestAddresses =
            new List<WorkflowWebRequest>();
        #endregion

        /// <summary>
        /// The variable constructor.
        /// </summary>
        /// <param name="sequenceId">The sequence id.</param>
        /// <param name="xmlNode">The XML Node to analyse.</param>
        public WFWebRequest(String sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            if (xmlNode != null)
            {
                XElement webRequestNode = xmlNode.Element("WebRequest");
                if (webRequestNode != null)
                {
                    XElement urlNode = webRequestNode.Element("Url");
                    if (urlNode != null)
                    {
                        // Login and Password are then searched at any depth under WebRequest, and
                        // the first match wins; they are read only when a Url exists, and an
                        // absent one stays null.
                        m_HttpAddress = urlNode.Value;
                        // Retrieve the login & password values
                        XElement loginNode = (from element in webRequestNode.Descendants("Login")
                                        select element).FirstOrDefault();
                        XElement passwordNode = (from element in webRequestNode.Descendants("Password")
                                            select element).FirstOrDefault();
                        if (loginNode != null)
                        {
                            m_Login = loginNode.Value;
                        }
                        if (passwordNode != null)
                        {
                            m_Password = passwordNode.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// the process function for the Workflow element state.
        /// </summary>
        /// <param name="doneCallback">the callback to send when done.</param>
        /// <param name="sendMessageCallback">the callback to send the message.</param>
        public override void Process(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback)
        {
            base.Process(doneCallback, sendMessageCallback);

            if (!String.IsNullOrEmpty(m_HttpAddress))
            {
                // Only queues the request; the send happens later on the sender thread, so this
                // returns at once.
                AddWebRequest(new WorkflowWebRequest(m_HttpAddress, m_Login, m_Password));
            }

            // The state is reported done right after queuing, before the request is sent and
            // whatever its later outcome.
            if (m_DoneEventCallback != null)
            {
                m_DoneEventCallback(this);
            }
            else if (logger.IsDebugEnabled)
            {
                logger.Debug("WebRequest Process DoneEventCallback null");
            }
        }
        /// <summary>
        /// Method that sends a web request
        /// </summary>
        /// <param name="webRequest">the webRequest parameters</param>
        private static void SendWebRequest(WorkflowWebRequest webRequest)
        {
            // A request with no address is dropped without a log entry.
            if (webRequest != null && !string.IsNullOrEmpty(webRequest.Address))
            {
                WebRequest request = null;
                try
                {
                    // Create throws for a malformed or unsupported URI; that case is logged and
                    // nothing is sent.
                    request = HttpWebRequest.Create(webRequest.Address);
                }
                catch (Exception e)
                {
                    logger.Error("WFWebRequest SendWebRequest HttpWebRequest.Create(m_HttpAddress) failed " + webRequest.Address, e);
                }
                if (request != null)
                {
                    // The timeout is in milliseconds, so each GetResponse waits at most 3 seconds.
                    // Since sends run one at a time, a batch of four unreachable URLs can take
                    // about 12 seconds.
                    request.Timeout = 3000;
                    // Set Http login & password if defined
                    if (!String.IsNullOrEmpty(webRequest.Login) &&
                        !String.IsNullOrEmpty(webRequest.Password))
                    {
                        // Credentials are attached only when both login and password are
                        // non-empty; a login alone is ignored.
                        request.Credentials = new System.Net.NetworkCredential(webRequest.Login, webRequest.Password);
                    }

                    try
                    {
                        WebResponse response = request.GetResponse();
                        // The response body is not read; closing the response releases the
                        // connection.
                        response.Close();
                    }
                    catch (WebException we)
                    {
                        // An HTTP error status arrives as a WebException that carries a response,
                        // which is closed as well; timeouts and name-resolution errors carry none.
                        if (we.Response != null)
                        {
                            we.Response.Close();
                        }
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("SendWebRequest Error " + we.Message + " " + webRequest.Address);
                        }
                    }
                    catch (Exception e)
                    {
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("SendWebRequest Error " + e.Message + " " + webRequest.Address);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method used to queuing the web request
        /// </summary>
        /// <param name="webRequest">the web request to queuing</param>
        private static void AddWebRequest(WorkflowWebRequest webRequest)
        {
            // A null request is ignored and does not wake the sender.
            if (webRequest != null)
            {
                lock (((ICollection)m_WebRequestAddresses).SyncRoot)
                {
                    m_WebRequestAddresses.Add(webRequest);
                }

                // Join(0) returns true at once when the thread has ended, so a sender that stopped
                // after an unhandled exception is replaced on the next addition.
                try
                {
                    // Start / Relaunch the Web request process.
                    if ((m_WebRequestThread == null) || (m_WebRequestThread.Join(0)))
                    {
                        // Launch the thread processing the web request. The same thread is used until all addresses sent.
                        m_WebRequestThread =
                            new Thread(new ThreadStart(ProcessWebRequest));

                        // As a background thread it does not keep the process alive, and requests
                        // still queued at shutdown are not sent.
                        m_WebRequestThread.IsBackground = true;
                        m_WebRequestThread.Priority = ThreadPriority.Lowest;
                        m_WebRequestThread.Name = "Web request thread";
                        m_WebRequestThread.Start();
                    }
                    // Activate the thread to process the new web request.
                    m_RaiseWebRequestThread.Set();
                }
                catch (Exception e) { logger.Error("WFWebRequest AddWebRequest", e); }
            }
        }

        /// <summary>
        /// Method used to process a set of web request
        /// </summary>
        private static void ProcessWebRequest()
        {
            // Runs for the life of the process; only an exception escaping the loop ends it, and
            // AddWebRequest then starts a new thread.
            try
            {
                while (true)
                {
                    // Wait for incoming web request.
                    m_RaiseWebRequestThread.WaitOne();

                    // Get the snapshot of the httpRq queue and empty it to support asynchronous addition of Http rq while sending
                    // the already queued web request
                    List<WorkflowWebRequest> webRequests = null;
                    lock (((ICollection)m_WebRequestAddresses).SyncRoot)
                    {
                        // Copying and clearing under the lock lets AddWebRequest keep queuing
                        // while the copied requests are being sent. For example, three requests
                        // added during a send stay queued with the event set, and the next pass
                        // sends all three in order.
                        webRequests = new List<WorkflowWebRequest>(m_WebRequestAddresses.ToArray());
                        m_WebRequestAddresses.Clear();
                    }

                    webRequests.ForEach(webRequest =>
                    {
                        // SendWebRequest catches its own errors, so one failed request does not
                        // stop the rest of the batch.
                        SendWebRequest(webRequest);
                    });
                }
            }
            catch (Exception e) { logger.Error("WFWebRequest ProcessWebRequest", e); }
        }
    }

    /// <summary>
    /// Workflow web request parameters
    /// </summary>
    public class WorkflowWebRequest
    {
        private String m_Address;
        public String Address
        {
            get { return m_Address; }
        }

        private String m_Login;
        public String Login
        {
            get { return m_Login; }
        }

        private String m_Password;
        public String Password
        {
            get { return m_Password; }
        }

        /// <summary>
        /// Stores the values as given, without checks; SendWebRequest skips entries whose address
        /// is null or empty.
        /// </summary>
        public WorkflowWebRequest(String address, String login, String password)
        {
            m_Address = address;
            m_Login = login;
            m_Password = password;
        }
    }

}
