/*
 * Serves resource downloads, deletions and metadata updates over Ice by passing each call through
 * to a resource transfer engine. Each public operation checks the caller's session through the
 * session servant. It then converts the contract objects into engine objects with ObjectConverter,
 * calls the engine and converts the engine's answer back. A resource larger than one packet is
 * sent in pieces under a transfer session keyed by a GUID request id, and a background thread
 * closes sessions whose lease has run out. Engine add, update and delete events are passed on to
 * clients as server events. The constructor starts the thread and subscribes the events, and Clean
 * must be called to undo both.
 */
namespace Braroren.Open.Common.CommunicationLayer.ICEHosts
{
    using log4net;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.CommunicationLayer.ContractsV2;
    using Braroren.Open.Common.CommunicationLayer.Contracts.Enumerations;
    using Braroren.Open.Common.CommunicationLayer.ICEHosts.ResourceTransfer;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects;
    using Braroren.Open.Server.Engine.EngineInterface;
    using Ice;
    using TransferType = Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.TransferType;
    using AResourceInfo = Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo;
    using AResourceMetadata = Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata;
    using DeleteResourcesRequest = Braroren.Open.Common.CommunicationLayer.ContractsV2.DeleteResourcesRequest;
    using ResourceData = Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceData;
    using ResourceResult = Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceResult;
    using ResourceState = Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.ResourceState;
    using ServerCapabilities = Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilities;
    using SetResourcesMetadataRequest = Braroren.Open.Common.CommunicationLayer.ContractsV2.SetResourcesMetadataRequest;
    using SetResourceMetadataRequest = Braroren.Open.Common.CommunicationLayer.ContractsV2.SetResourceMetadataRequest;

    /// <summary>
    /// Defines the <see cref="ICEResourceTransferServant" />
    /// </summary>
    internal class ICEResourceTransferServant : ResourceTransferServantDisp_, IServant
    {
        #region Fields

        /// <summary>
        /// Defines the PACKET_SIZE
        /// </summary>
        private const int PACKET_SIZE = 2097152;

        /// <summary>
        /// Defines the LEASE_DURATION (in seconds)
        /// </summary>
        private const int LEASE_DURATION = 120;

        /// <summary>
        /// Defines the MAX_DOWNLOAD_SESSIONS_COUNT
        /// </summary>
        private const int MAX_DOWNLOAD_SESSIONS_COUNT = 10;

        /// <summary>
        /// Defines the CHECK_SESSION_PROCESS_INTERVAL (in milliseconds)
        /// </summary>
        private const int CHECK_SESSION_PROCESS_INTERVAL = 3000;

        /// <summary>
        /// Defines the THREAD_JOIN_WAITING_TIME (in milliseconds)
        /// </summary>
        private const int THREAD_JOIN_WAITING_TIME = 2000;

        /// <summary>
        /// Defines the RESOURCE_ADDED_EVENT
        /// </summary>
        private const string RESOURCE_ADDED_EVENT = "ResourceAdded";

        /// <summary>
        /// Defines the RESOURCE_UPDATED_EVENT
        /// </summary>
        private const string RESOURCE_UPDATED_EVENT = "ResourceUpdated";

        /// <summary>
        /// Defines the RESOURCE_DELETED_EVENT
        /// </summary>
        private const string RESOURCE_DELETED_EVENT = "ResourceDeleted";

        #endregion

        #region Attributs

        /// <summary>
        /// Defines the logger
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.ICE.ResourceTransferServant");

        /// <summary>
        /// Defines the m_CleaningProcessStartEvent
        /// </summary>
        private readonly AutoResetEvent m_CleaningProcessStartEvent = new AutoResetEvent(false);

        /// <summary>
        /// Defines the m_SessionCleaningThread
        /// </summary>
        private Thread m_SessionCleaningThread;

        /// <summary>
        /// Defines the m_CleaningThreadStopRequest
        /// </summary>
        private volatile bool m_CleaningThreadStopRequest;

        /// <summary>
        /// Defines the m_ResourceTransferEngine
        /// </summary>
        private IResourceTransferEngine m_ResourceTransferEngine;

        /// <summary>
        /// Defines the m_ResourceTransferSessions
        /// </summary>
        private Dictionary<string, ResourceTransferSession> m_ResourceTransferSessions = new Dictionary<string, ResourceTransferSession>();

        /// <summary>
        /// Defines the m_SessionServant
        /// </summary>
        private ICESessionServant m_SessionServant;

        /// <summary>
        /// Defines the m_Communicator
        /// </summary>
        private Communicator m_Communicator;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the VersionNumber
        /// </summary>
        public string VersionNumber
        {
            get { return "3.0.0.0"; }
        }

        /// <summary>
        /// Gets the IdentityString
        /// </summary>
        public string IdentityString
        {
            // GetProxy builds the proxy from this property, but the session lookups pass their own
            // "ResourceTransferServant" literal, so changing this value does not change those
            // lookups.
            get { return "ResourceTransferServant"; }
        }

        /// <summary>
        /// Gets the Communicator
        /// </summary>
        public Communicator Communicator
        {
            get
            {
                // Returns the communicator given to the constructor; MarshallIceResourceList
                // creates its Ice output stream from it.
                return m_Communicator;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ICEResourceTransferServant"/> class.
        /// </summary>
        /// <param name="resourceTransferEngine">The resourceTransferEngine<see cref="IResourceTransferEngine"/></param>
        /// <param name="iceSessionServant">The iceSessionServant<see cref="ICESessionServant"/></param>
        /// <param name="communicator">The communicator<see cref="Communicator"/></param>
        public ICEResourceTransferServant(IResourceTransferEngine resourceTransferEngine, ICESessionServant iceSessionServant, Communicator communicator)
        {
            // The engine has to be stored before the subscriptions below, because they go through
            // this field; a null engine makes the first subscription throw.
            m_ResourceTransferEngine = resourceTransferEngine;
            // The engine events are subscribed for the lifetime of the servant. Clean
            // unsubscribes them.
            m_ResourceTransferEngine.ResourceAdded += OnResourceAdded;
            m_ResourceTransferEngine.ResourceDeleted += OnResourceDeleted;
            m_ResourceTransferEngine.ResourceUpdated += OnResourceUpdated;

            m_Communicator = communicator;
            // The session servant checks the session on every incoming call and also sends the
            // server events raised by the engine handlers.
            m_SessionServant = iceSessionServant;

            // Création du thread qui nettoie les sessions de transfert expirées
            m_SessionCleaningThread = new Thread(CleanExpiredSessions)
            {
                Name = "ICEResourceTransferServant.SessionCleaningThread"
            };
            // IsBackground is left at its default of false, so this is a foreground thread that
            // keeps the process alive until Clean stops it; with no sessions yet, it blocks at
            // once on m_CleaningProcessStartEvent.
            m_SessionCleaningThread.Start();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The CleaningThreadStopRequest
        /// </summary>
        private void CleaningThreadStopRequest()
        {
            // Sets the stop flag, wakes the thread and then waits up to THREAD_JOIN_WAITING_TIME
            // (2000 ms) for it to end before falling back to Abort.
            if (m_SessionCleaningThread != null)
            {
                m_CleaningThreadStopRequest = true;
                // Without this signal, a thread blocked in WaitOne on an empty dictionary would
                // never come back to test the stop flag.
                m_CleaningProcessStartEvent.Set();

                if (!m_SessionCleaningThread.Join(THREAD_JOIN_WAITING_TIME))
                {
                    // Reached when the thread is still running after the 2000 ms join, for example
                    // while it is inside its 3000 ms sleep between passes.
                    m_SessionCleaningThread.Abort();
                }
            }
        }

        /// <summary>
        /// The GetNumberOfDownloadSessions
        /// </summary>
        /// <returns>The <see cref="int"/></returns>
        private int GetNumberOfDownloadSessions()
        {
            // Copies the current sessions into a list and keeps those whose TransferType is
            // Download; GetResource compares this count with MAX_DOWNLOAD_SESSIONS_COUNT before
            // opening a new transfer.
            List<ResourceTransferSession> res = new List<ResourceTransferSession>(m_ResourceTransferSessions.Values).FindAll(
                delegate (ResourceTransferSession r)
                {
                    return r.TransferType == Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.TransferType.Download;
                });
            return res.Count;
        }

        /// <summary>
        /// The CleanExpiredSessions
        /// </summary>
        private void CleanExpiredSessions()
        {
            // Each pass runs to the end, including its sleep, before the stop flag is tested
            // again.
            while (!m_CleaningThreadStopRequest)
            {
                // With no sessions the thread waits until GetResource adds one or
                // CleaningThreadStopRequest signals. The AutoResetEvent lets one waiter through
                // and then resets itself, so a signal given while the thread is busy lets the next
                // wait pass at once.
                if (m_ResourceTransferSessions.Count == 0)
                {
                    if (logger.IsInfoEnabled)
                    {
                        logger.Info("Cleaning process goes to sleep");
                    }

                    m_CleaningProcessStartEvent.WaitOne();
                }

                if (logger.IsInfoEnabled)
                {
                    logger.Info("Cleaning sessions now");
                }

                // Expired ids are collected under the lock and removed only afterwards, because
                // removing entries while enumerating Values would invalidate the enumerator.
                List<string> sessionsToRemove = new List<string>();

                lock (((ICollection)m_ResourceTransferSessions).SyncRoot)
                {
                    foreach (ResourceTransferSession resourceTransferSession in m_ResourceTransferSessions.Values)
                    {
                        // Compared with local time. GetResource sets the expiration to now plus
                        // LEASE_DURATION (120 s) and renews it on each follow-up packet, so a
                        // client idle for over 120 s loses its session within about one more 3000
                        // ms pass.
                        if (resourceTransferSession.ExpirationDate <= DateTime.Now)
                        {
                            sessionsToRemove.Add(resourceTransferSession.RequestID);
                        }
                    }
                }

                sessionsToRemove.ForEach((string sessionToRemove) =>
                {
                    ResourceTransferSession session;

                    // Looks the id up again because the session may already have gone since the
                    // scan, for example after GetResource sent its last packet.
                    if (m_ResourceTransferSessions.TryGetValue(sessionToRemove, out session))
                    {
                        // The cleaner closes the resource with false as the second argument, while
                        // a download that reached the end of its stream is closed with true.
                        Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.ResourceState state =
                            new Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.ResourceState(session.TransferType, false, session.Resource);

                        // RemoveResourceTransferSession checks again under the lock that the id is
                        // present, so a session removed in the meantime is not closed a second
                        // time.
                        this.RemoveResourceTransferSession(sessionToRemove, state);

                        if (logger.IsInfoEnabled)
                        {
                            logger.InfoFormat("A file transfer session has been deleted because it has expired or become invalid (Id: {0}).", sessionToRemove);
                        }
                    }
                });

                // Sets the pace of cleaning while sessions exist: one scan every 3000 ms.
                Thread.Sleep(CHECK_SESSION_PROCESS_INTERVAL);
            }

            // Leaves the stop flag false once the thread has ended.
            m_CleaningThreadStopRequest = false;
        }

        /// <summary>
        /// The RemoveResourceTransferSession
        /// </summary>
        /// <param name="requestId">The requestId<see cref="string"/></param>
        /// <param name="resState">The resState<see cref="ResourceState"/></param>
        private void RemoveResourceTransferSession(string requestId, ResourceState resState)
        {
            // Closing the resource in the engine and removing the dictionary entry both happen
            // under one lock, so other locked readers never see a session whose resource is
            // already closed. An unknown id does nothing and the engine is not called.
            lock (((ICollection)m_ResourceTransferSessions).SyncRoot)
            {
                if (m_ResourceTransferSessions.ContainsKey(requestId))
                {
                    if (logger.IsInfoEnabled)
                    {
                        logger.InfoFormat("Closing the resource transfer session (Id: '{0}').", requestId);
                    }

                    m_ResourceTransferEngine.CloseResource(resState);
                    m_ResourceTransferSessions.Remove(requestId);
                }
            }
        }

        /// <summary>
        /// The GetResourceTransferSession
        /// </summary>
        /// <param name="requestId">The requestId<see cref="string"/></param>
        /// <returns>The <see cref="ResourceTransferSession"/></returns>
        internal ResourceTransferSession GetResourceTransferSession(string requestId)
        {
            // Returns null for a null or empty id as well as for an unknown one; GetResource turns
            // null into InvalidRequestId.
            if (logger.IsInfoEnabled)
            {
                logger.Info("Get ResourceTransferSession with request id " + requestId);
            }

            ResourceTransferSession resourceTransferSession = null;
            if (!string.IsNullOrEmpty(requestId))
            {
                lock (((ICollection)m_ResourceTransferSessions).SyncRoot)
                {
                    // TryGetValue leaves the out variable null when the key is missing.
                    m_ResourceTransferSessions.TryGetValue(requestId, out resourceTransferSession);
                }
            }
            return resourceTransferSession;
        }

        /// <summary>
        /// The GetServerCapabilities
        /// </summary>
        /// <param name="iceCurrent">The iceCurrent<see cref="Current"/></param>
        /// <returns>The <see cref="ServerCapabilitiesResult"/></returns>
        public override ServerCapabilitiesResult GetServerCapabilities(Current iceCurrent)
        {
            ServerCapabilitiesResult serverCapabilitiesResult = null;

            // Each operation finds the caller's session by the servant name and the identity of
            // the target object in the Ice Current; null means no valid session.
            ICESession iceSession = m_SessionServant.GetSession("ResourceTransferServant", iceCurrent.id);
            if (iceSession != null)
            {
                Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.ServerCapabilities serverCapabilities = m_ResourceTransferEngine.GetCapabilities();
                // Error code 0 with no result set marks success; the engine capabilities are
                // converted to the contract type.
                serverCapabilitiesResult = new ServerCapabilitiesResult((ServerCapabilities)ObjectConverter.ConvertTo(serverCapabilities), new ResultContainer(0, null));
            }
            else
            {
                logger.Error("No session has been found when calling GetServerCapabilities");
                // A default-constructed ServerCapabilities goes back with InvalidSessionId, so the
                // result still has a capabilities object.
                serverCapabilitiesResult = new ServerCapabilitiesResult(new ServerCapabilities(), new ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
            }

            return serverCapabilitiesResult;
        }

        /// <summary>
        /// The GetResourceInfoList
        /// </summary>
        /// <param name="request">The request<see cref="ResourceInfoListRequest"/></param>
        /// <param name="iceCurrent">The iceCurrent<see cref="Current"/></param>
        /// <returns>The <see cref="ResourceInfoListResult"/></returns>
        public override ResourceInfoListResult GetResourceInfoList(ResourceInfoListRequest request, Current iceCurrent)
        {
            ResourceInfoListResult resourceInfoListResult = null;

            // Parameters are checked before the session, so a null request or a null criteria list
            // gets InvalidParameter even for a caller without a session.
            if (request == null || request.GetResourceInfoRequests == null)
            {
                resourceInfoListResult = new ResourceInfoListResult(null, new ResultContainer((int)ICEErrorCode.InvalidParameter, new List<ResultContent>()));
            }
            else
            {
                var iceSession = m_SessionServant.GetSession("ResourceTransferServant", iceCurrent.id);
                if (iceSession != null)
                {
                    // The criteria are converted, passed to the engine, and the whole engine
                    // result is converted into the reply, so its error code comes from the engine
                    // and not from this method.
                    var resourceCriteria = (List<ResourceCriteria>)ObjectConverter.ConvertFrom(request.GetResourceInfoRequests);
                    var resultResource = m_ResourceTransferEngine.GetResourcesInfo(resourceCriteria);
                    return (ResourceInfoListResult)ObjectConverter.ConvertTo(resultResource);
                }
                else
                {
                    logger.Error("No session has been found when calling GetResourceInfoList");
                    resourceInfoListResult = new ResourceInfoListResult(null, new ResultContainer((int)ICEErrorCode.InvalidSessionId, new List<ResultContent>()));
                }
            }

            return resourceInfoListResult;
        }

        /// <summary>
        /// The DeleteResource
        /// </summary>
        /// <param name="request">The request<see cref="DeleteResourceRequest"/></param>
        /// <param name="current__">The current__<see cref="Current"/></param>
        /// <returns>The <see cref="ResultContainer"/></returns>
        public override ResultContainer DeleteResource(DeleteResourceRequest request, Current current__)
        {
            // Wraps the single resource into a one-item batch so that deletion goes through the
            // same checks and engine call as DeleteResources.
            ResultContainer result = this.DeleteResources(new DeleteResourcesRequest(new List<AResourceInfo> { request.ResourceInfo }), current__);

            // Copies the first item's error code to the top level so that a single-item caller
            // sees a per-item failure there. For example, a batch code of 0 with
            // ResultSet[0].ErrorCode nonzero comes back as that nonzero code. An empty or null
            // result set, as on the invalid-parameter and invalid-session paths, keeps the
            // container's own code.
            if ((result.ResultSet != null) && (result.ResultSet.Count > 0))
            {
                result.ErrorCode = result.ResultSet[0].ErrorCode;
            }

            return result;
        }

        /// <summary>
        /// The DeleteResources
        /// </summary>
        /// <param name="request">The request<see cref="DeleteResourcesRequest"/></param>
        /// <param name="iceCurrent">The iceCurrent<see cref="Current"/></param>
        /// <returns>The <see cref="ResultContainer"/></returns>
        public override ResultContainer DeleteResources(DeleteResourcesRequest request, Current iceCurrent)
        {
            // A null request or a null resource list is refused with InvalidParameter and an empty
            // result list, before any session lookup.
            if (request == null || request.ResourcesInfo == null)
            {
                logger.Error("DeleteResources: request parameter cannot be null");
                return new ResultContainer((int)ICEErrorCode.InvalidParameter, new List<ResultContent>());
            }

            var iceSession = m_SessionServant.GetSession("ResourceTransferServant", iceCurrent.id);
            if (iceSession == null)
            {
                logger.Error("No session has been found when calling GetResourceInfoList");
                return new ResultContainer((int)ICEErrorCode.InvalidSessionId, new List<ResultContent>());
            }

            // The whole request is converted, but only its ResourcesInfo list reaches the engine.
            var dr = (Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.DeleteResourcesRequest)ObjectConverter.ConvertFrom(request);

            var res = m_ResourceTransferEngine.DeleteResources(dr.ResourcesInfo);

            // The engine result is converted straight into the reply, per-item result set
            // included, which DeleteResource then reads.
            ResultContainer result = (ResultContainer)ObjectConverter.ConvertTo(res);

            return result;
        }

        /// <summary>
        /// The GetResource
        /// </summary>
        /// <param name="request">The request<see cref="GetResourceRequest"/></param>
        /// <param name="iceCurrent">The iceCurrent<see cref="Current"/></param>
        /// <returns>The <see cref="ResourceResult"/></returns>
        public override ResourceResult GetResource(GetResourceRequest request, Current iceCurrent)
        {
            // Handles both the first call of a download, which has no request id, and each
            // follow-up call, which carries the request id returned earlier. Every path returns a
            // ResourceResult whose ResultContainer holds the error code.
            ResourceResult resourceResult = null;

            if (request == null || request.ResourceInfo == null)
            {
                resourceResult = new ResourceResult(null, new ResultContainer((int)ICEErrorCode.InvalidParameter, new List<ResultContent>()));
            }
            else
            {
                var iceSession = m_SessionServant.GetSession("ResourceTransferServant", iceCurrent.id);
                if (iceSession != null)
                {
                    // Stays 0 and is passed as the checkSum argument of ReadResourceStream, so
                    // every ResourceData built here carries 0 in that place.
                    var bytesReadCount = 0;

                    // An empty or null RequestId starts a new download; any other value asks for
                    // the next packet of an existing session.
                    if (string.IsNullOrEmpty(request.RequestId))
                    {
                        // C'est un nouvel appel pour démarrer le transfert d'un fichier
                        // Vérifier s'il n'y a pas plus de 10 transfert en cours, si c'est le cas, retourner le code d'erreur ERR_MAX_DOWNLOAD_SESSIONS_REACHED
                        if (GetNumberOfDownloadSessions() >= MAX_DOWNLOAD_SESSIONS_COUNT)
                        {
                            // Reached when 10 or more download sessions are open. Only new
                            // downloads are refused; follow-up calls for open sessions are still
                            // served.
                            logger.Error(
                                "GetResources error: the maximum number of concurrent transfer sessions has been reached. Please try again later.");
                            resourceResult = new ResourceResult(
                                null,
                                new ResultContainer((int)ICEErrorCode.TooManyFileTransferSessions, new List<ResultContent>()));
                            return resourceResult;
                        }

                        // The contract resource info is converted to the engine type before the
                        // engine looks the resource up.
                        var resourceInfo = (Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.AResourceInfo)ObjectConverter.ConvertFrom(request.ResourceInfo);

                        var fileResult = m_ResourceTransferEngine.GetResources(resourceInfo);
                        // A nonzero engine error code is sent back unchanged with no data.
                        if (fileResult.Result.ErrorCode == 0)
                        {
                            // Le fichier existe dans la base de données
                            // Si la taille du fichier fait plus de 2Mo
                            if (fileResult.Resource.Data.Length > PACKET_SIZE)
                            {
                                // ouvrir une session pour stocker les informations, retourner le premier paquet, retourner le requestID
                                string requestId = Guid.NewGuid().ToString();

                                // Always false on this path, so packets are sent uncompressed and
                                // the flag in ResourceData says so.
                                var useZipCompression = false;

                                lock (((ICollection)m_ResourceTransferSessions).SyncRoot)
                                {
                                    // The session keeps the engine resource, whose stream position
                                    // tracks progress, a lease ending LEASE_DURATION seconds from
                                    // now, and the Ice Current of this call.
                                    m_ResourceTransferSessions.Add(
                                        requestId,
                                        new ResourceTransferSession(requestId, DateTime.Now.AddSeconds(LEASE_DURATION), fileResult.Resource, Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.TransferType.Download, iceCurrent));
                                }

                                // Wakes the cleaning thread in case it was waiting on an empty
                                // dictionary.
                                m_CleaningProcessStartEvent.Set();

                                // Reads the first PACKET_SIZE (2,097,152) bytes. For a
                                // 5,000,000-byte resource the stream is then at 2,097,152, and the
                                // reply carries the new request id and a total size of 5,000,000.
                                var dcr = ReadResourceStream(fileResult.Resource.Data, PACKET_SIZE, requestId, useZipCompression, (int)fileResult.Resource.Data.Length, bytesReadCount);

                                resourceResult = new ResourceResult(dcr, new ResultContainer(0, null));
                            }
                            else
                            {
                                // Le fichier fait moins de 2Mo
                                // Transférer le fichier en entier
                                var res = ReadResourceStream(fileResult.Resource.Data, (int)fileResult.Resource.Data.Length, null, false, (int)fileResult.Resource.Data.Length, bytesReadCount);
                                // The size test uses a strict greater-than, so a resource of
                                // exactly 2,097,152 bytes or less goes back whole in one reply.
                                // That reply has a null request id and no session is created.
                                resourceResult = new ResourceResult(res, new ResultContainer(0, null));

                                // The small resource is closed in the engine straight away, with
                                // false as the second argument.
                                var servRes = new ResourceState(Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.TransferType.Download, false, fileResult.Resource);
                                m_ResourceTransferEngine.CloseResource(servRes);
                            }
                        }
                        else
                        {
                            resourceResult = new ResourceResult(
                                null,
                                new ResultContainer(fileResult.Result.ErrorCode, null));
                        }
                    }
                    else
                    {
                        // C'est un appel pour continuer le transfert d'un fichier
                        // Récupérer le requestID, vérifier qu'il est valide, retourner le paquet suivant
                        ICEHosts.ResourceTransfer.ResourceTransferSession resourceTransferSession =
                            GetResourceTransferSession(request.RequestId);

                        // An unknown id, including one whose session has expired or has already
                        // finished, gets InvalidRequestId.
                        if (resourceTransferSession == null)
                        {
                            if (logger.IsInfoEnabled)
                            {
                                logger.Info("No resourceTransferSession has been found when calling GetResources");
                            }

                            resourceResult = new ResourceResult(null, new ResultContainer((int)ICEErrorCode.InvalidRequestId, null));
                        }
                        else
                        {
                            // Rajouter la durée de vie de session à partir de cet appel
                            resourceTransferSession.ExpirationDate = DateTime.Now.AddSeconds(LEASE_DURATION);

                            // Packet size is the smaller of the remaining bytes and PACKET_SIZE.
                            // Continuing the 5,000,000-byte example, the second call has 2,902,848
                            // left and reads 2,097,152; the third has 805,696 left and reads
                            // exactly that.
                            var remainingBytesCount = (int)(resourceTransferSession.Resource.Data.Length - resourceTransferSession.Resource.Data.Position);
                            var packageSize = remainingBytesCount < PACKET_SIZE ? remainingBytesCount : PACKET_SIZE;

                            // ReadResourceStream moves the stream position forward, and the
                            // end-of-data test below depends on that.
                            var dcr = this.ReadResourceStream(resourceTransferSession.Resource.Data, packageSize, resourceTransferSession.RequestID, false, (int)resourceTransferSession.Resource.Data.Length, bytesReadCount);
                            resourceResult = new ResourceResult(dcr, new ResultContainer(0, null));

                            // Once position equals length, the session is closed with true and
                            // removed; a further call with the same id then gets InvalidRequestId.
                            if (resourceTransferSession.Resource.Data.Position == resourceTransferSession.Resource.Data.Length)
                            {
                                // Dernier paquet a envoyer
                                // Fermer la session de transfert
                                var resState = new ResourceState(resourceTransferSession.TransferType, true, resourceTransferSession.Resource);
                                RemoveResourceTransferSession(resourceTransferSession.RequestID, resState);
                            }
                        }
                    }
                }
                else
                {
                    // This path logs a missing session at Info level, while the other operations
                    // log it as an error.
                    if (logger.IsInfoEnabled)
                    {
                        logger.Info("No session has been found when calling GetResources");
                    }

                    resourceResult = new ResourceResult(null, new ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
                }
            }

            return resourceResult;
        }

        /// <summary>
        /// The ReadResourceStream
        /// </summary>
        /// <param name="stream">The stream<see cref="Stream"/></param>
        /// <param name="bytesCount">The bytesCount<see cref="int"/></param>
        /// <param name="requestId">The requestId<see cref="string"/></param>
        /// <param name="compressed">The compressed<see cref="bool"/></param>
        /// <param name="totalSize">The totalSize<see cref="int"/></param>
        /// <param name="checkSum">The checkSum<see cref="int"/></param>
        /// <returns>The <see cref="ResourceData"/></returns>
        private ResourceData ReadResourceStream(Stream stream, int bytesCount, string requestId, bool compressed, int totalSize, int checkSum)
        {
            // Allocates exactly bytesCount bytes and reads from the stream's current position,
            // which advances the position that GetResource uses to size the next packet and detect
            // the end. requestId, compressed, totalSize and checkSum are stored in the
            // ResourceData as given.
            byte[] buffer = new byte[bytesCount];
            stream.Read(buffer, 0, bytesCount);

            ResourceData resourceData = new ResourceData(buffer, requestId, compressed, totalSize, checkSum);

            return resourceData;
        }

        /// <summary>
        /// The SetResourceMetadata
        /// </summary>
        /// <param name="request">The request<see cref="SetResourceMetadataRequest"/></param>
        /// <param name="current__">The current__<see cref="Current"/></param>
        /// <returns>The <see cref="ResultContainer"/></returns>
        public override ResultContainer SetResourceMetadata(SetResourceMetadataRequest request, Current current__)
        {
            // Wraps one metadata entry into a batch, following the same pattern as DeleteResource.
            ResultContainer result = this.SetResourcesMetadata(new SetResourcesMetadataRequest(new List<AResourceMetadata> { request.ResourceMetadata }), current__);

            if ((result.ResultSet != null) && (result.ResultSet.Count > 0))
            {
                // The first item's error code replaces the container's code, so a single-item
                // caller sees the per-item outcome at the top level.
                result.ErrorCode = result.ResultSet[0].ErrorCode;
            }

            return result;
        }

        /// <summary>
        /// The SetResourcesMetadata
        /// </summary>
        /// <param name="request">The request<see cref="SetResourcesMetadataRequest"/></param>
        /// <param name="iceCurrent">The iceCurrent<see cref="Current"/></param>
        /// <returns>The <see cref="ResultContainer"/></returns>
        public override ResultContainer SetResourcesMetadata(SetResourcesMetadataRequest request, Current iceCurrent)
        {
            // Only the request itself is checked for null here, unlike DeleteResources, which also
            // checks its inner list.
            if (request == null)
            {
                logger.Error("SetResourcesMetadata: request parameter cannot be null");
                return new ResultContainer((int)ICEErrorCode.InvalidParameter, new List<ResultContent>());
            }

            ICESession iceSession = m_SessionServant.GetSession("ResourceTransferServant", iceCurrent.id);
            if (iceSession == null)
            {
                logger.Error("No session has been found when calling SetResourcesMetadata");
                return new ResultContainer((int)ICEErrorCode.InvalidSessionId, new List<ResultContent>());
            }

            // The converted request's metadata list goes to the engine, and the engine's Result is
            // converted back into a ResultContainer.
            var setResourcesMetadataRequest = (Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.SetResourcesMetadataRequest)ObjectConverter.ConvertFrom(request);

            Server.Devices.AbstractDevices.ADataContract.Result res = m_ResourceTransferEngine.SetResourcesMetadata(setResourcesMetadataRequest.AResourcesMetadata);

            return (ResultContainer)ObjectConverter.ConvertTo(res);
        }

        #region Events

        /// <summary>
        /// The OnResourceAdded
        /// </summary>
        /// <param name="resourcesInfo">The resourcesInfo<see cref="List{AResourceInfo}"/></param>
        private void OnResourceAdded(List<Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.AResourceInfo> resourcesInfo)
        {
            // Runs on whichever thread the engine raises ResourceAdded. The engine resource infos
            // are converted to the contract type and sent to clients as one
            // ResourcesAddedServerEvent named after this servant, with null as the second
            // argument.
            if (logger.IsInfoEnabled)
            {
                logger.Info("ICEResourceTransferServant.OnResourceAdded");
            }

            var orgRes = (List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo>)ObjectConverter.ConvertTo(resourcesInfo);

            m_SessionServant.FireServerEvents(new List<ServerEvent>()
            {
                new ResourcesAddedServerEvent("ResourceTransferServant", null, orgRes)
            });
        }

        /// <summary>
        /// The OnResourceUpdated
        /// </summary>
        /// <param name="resourcesInfo">The resourcesInfo<see cref="List{AResourceInfo}"/></param>
        private void OnResourceUpdated(List<Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.AResourceInfo> resourcesInfo)
        {
            // Same relay as OnResourceAdded, but it raises a ResourcesUpdatedServerEvent for the
            // engine's ResourceUpdated event.
            if (logger.IsInfoEnabled)
            {
                logger.Info("ICEResourceTransferServant.OnResourceUpdated");
            }

            var orgRes = (List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo>)ObjectConverter.ConvertTo(resourcesInfo);

            m_SessionServant.FireServerEvents(new List<ServerEvent>()
            {
                new ResourcesUpdatedServerEvent("ResourceTransferServant", null, orgRes)
            });
        }

        /// <summary>
        /// The OnResourceDeleted
        /// </summary>
        /// <param name="resourcesInfo">The resourcesInfo<see cref="List{AResourceInfo}"/></param>
        private void OnResourceDeleted(List<Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects.AResourceInfo> resourcesInfo)
        {
            // Same relay as OnResourceAdded, but it raises a ResourcesDeletedServerEvent for the
            // engine's ResourceDeleted event.
            if (logger.IsInfoEnabled)
            {
                logger.Info("ICEResourceTransferServant.OnResourceDeleted");
            }

            var orgRes = (List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo>)ObjectConverter.ConvertTo(resourcesInfo);

            m_SessionServant.FireServerEvents(new List<ServerEvent>()
            {
                new ResourcesDeletedServerEvent("ResourceTransferServant", null, orgRes)
            });
        }

        /// <summary>
        /// The MarshallIceResourceList
        /// </summary>
        /// <param name="resourcesInfo">The resourcesInfo<see cref="List{AResourceInfo}"/></param>
        /// <returns>The <see cref="byte[]"/></returns>
        private byte[] MarshallIceResourceList(List<AResourceInfo> resourcesInfo)
        {
            // Encodes the list with the Ice helper for this sequence type. writePendingObjects
            // writes the class instances the list refers to before finished returns the encoded
            // bytes.
            OutputStream outStream = Util.createOutputStream(m_Communicator);
            ResourceInfoListHelper.write(outStream, resourcesInfo);
            outStream.writePendingObjects();

            return outStream.finished();
        }

        #endregion

        #region IServant implementation

        /// <summary>
        /// The Clean
        /// </summary>
        public void Clean()
        {
            // Stops the cleaning thread first, then unsubscribes from the engine, so no further
            // engine events reach this servant after Clean returns.
            this.CleaningThreadStopRequest();
            m_ResourceTransferEngine.ResourceAdded -= OnResourceAdded;
            m_ResourceTransferEngine.ResourceDeleted -= OnResourceDeleted;
            m_ResourceTransferEngine.ResourceUpdated -= OnResourceUpdated;
        }

        /// <summary>
        /// The GetProxy
        /// </summary>
        /// <param name="iceContext">The iceContext<see cref="Current"/></param>
        /// <returns>The <see cref="ObjectPrx"/></returns>
        public ObjectPrx GetProxy(Current iceContext)
        {
            ObjectPrx objectPrx = null;
            if (iceContext != null)
            {
                // A null context yields a null proxy. Otherwise ICETools builds the proxy under
                // IdentityString, and uncheckedCast sets its type without contacting the server.
                objectPrx = ICETools.GetServantPrx(IdentityString, this, iceContext, ResourceTransferServantPrxHelper.uncheckedCast);
            }
            return objectPrx;
        }

        #endregion

        #endregion
    }
}
