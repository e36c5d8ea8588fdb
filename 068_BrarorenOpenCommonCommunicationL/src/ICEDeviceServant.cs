namespace Braroren.Open.Common.CommunicationLayer.ICEHosts
{
    #region Using Directives
    using Braroren.Open.Common.CommunicationLayer.Contracts.Enumerations;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using log4net;
    using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
    using Communication = Braroren.Open.Common.CommunicationLayer.ContractsV2;
    using Braroren.Open.Server.Engine.EngineInterface;
    using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
    using DataAccessDataContract = Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
    #endregion

    /// <summary>
    /// Implements the ICE interface for the device part
    /// </summary>
    internal class ICEDeviceServant: Communication.DeviceServantDisp_, IServant
    {
        #region Declarations
        /// <summary>
        /// The tag of the device states message
        /// </summary>
        private const string DEVICE_EVENT = "DevicePropertiesChanged";

        /// <summary>
        /// A reference to the Device Engine.
        /// </summary>
        private IDeviceEngine m_DeviceEngine;

        /// <summary>
        /// A reference to the session servant.
        /// </summary>
        private ICESessionServant m_SessionServant;

        /// <summary>
        /// A reference to the ice communicator
        /// </summary>
        private Ice.Communicator m_Communicator;

        /// <summary>
        /// Gets the log4net logger.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.ICE.DeviceServant");

        /// <summary>
        /// Fixed version string reported by this servant; it is not read from the assembly.
        /// </summary>
        public string VersionNumber { get { return "3.0.1.0"; } }

        #endregion


        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceEngine">The device engine.</param>
        /// <param name="iceSessionServant">The session supervisor</param>
        /// <param name="communicator">The ice communicator.</param>
        public ICEDeviceServant(IDeviceEngine deviceEngine, ICESessionServant iceSessionServant, Ice.Communicator communicator)
        {
            m_DeviceEngine = deviceEngine;
            m_SessionServant = iceSessionServant;
            m_Communicator = communicator;

            // Both engine events are subscribed here, and Clean detaches both.
            m_DeviceEngine.DeviceEnginePropertiesChanged += new Action<List<IDeviceProperties>>(OnDeviceEngineDeviceEnginePropertiesChanged);
            m_DeviceEngine.SecurityStatusChanged += new Action<SecurityStatusDataContract>(OnSecurityStatusChanged);
        }
        #endregion

        #region Methodes

        #region Implementation of DeviceServant


        /// <summary>
        /// Gets the identity string.
        /// </summary>
        /// <value>The identity string.</value>
        public string IdentityString
        {
            get 
            {
                // Used both as the adapter identity and as the key for session lookup and event
                // sources; it must match the "DeviceServant" name in the factory.
                return "DeviceServant";
            }
        }

        /// <summary>
        /// Gets the ice communicator
        /// </summary>
        public Ice.Communicator Communicator
        {
            get
            {
                return m_Communicator;
            }
        }


        #region GetAllDevicesProperties
        /// <summary>
        /// Gets Properties of all devices in that location
        /// </summary>       
        public override Communication.DevicesPropertiesResult GetAllDevicesProperties(Ice.Current iceCurrent)
        {
            Communication.DevicesPropertiesResult retVal = null;

            // Every request is refused unless the caller's identity has a session registered for
            // this servant.
            ICESession iceSession = m_SessionServant.GetSession(IdentityString, iceCurrent.id);
            if (iceSession != null)
            {
                var result = m_DeviceEngine.GetAllDevicesProperties();
                retVal = (Communication.DevicesPropertiesResult)ObjectConverter.ConvertTo(result);
            }
            else
            {
                if (logger.IsInfoEnabled) logger.Info("No session has been found when calling GetProperties");
                // A missing session is reported inside the result with SessionIdNotFound rather
                // than thrown to the client.
                retVal = new Communication.DevicesPropertiesResult(null, new Communication.ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
            }

            return retVal;
        }
        #endregion //GetAllDevicesProperties

        #region GetDeviceProperties
        /// <summary>
        /// Gets Properties of one device at a time - Two reasons to shift to this API:
        /// 1. Optimization: Using the existing APIs, we might have to query for all the nodes to get the status of one node.
        /// This is an overhead, instead we can query one at a time instead of all
        /// 2. Latency Issue at startup with companion device
        /// </summary>
        public override Communication.DevicePropertiesResult GetDeviceProperties(Communication.GetDevicePropertiesRequest request, Ice.Current iceCurrent)
        {
            Communication.DevicePropertiesResult retVal = null;

            //Check if input is null
            if (request == null)
            {
                // An empty result set is returned here, unlike the null set in the list variant.
                retVal = new Communication.DevicePropertiesResult(null, new Communication.ResultContainer((int)ICEErrorCode.InvalidArgument, new List<Communication.ResultContent>()));
            }
            else
            {
                //Call the GetDevicesProperties - just wrap request and response
                Communication.DevicesPropertiesResult result = GetDevicesProperties(new Communication.GetDevicesPropertiesRequest(new List<string>() {request.DeviceId}, request.IncludeMetadata), iceCurrent);

                // A response is unwrapped only when exactly one property set came back; otherwise
                // just the request result is passed on.
                if (result != null && result.DevicePropertiesResponse != null && result.DevicePropertiesResponse.Properties.Count == 1)
                {
                    retVal = new Communication.DevicePropertiesResult(
                        new Communication.DevicePropertiesResponse(result.DevicePropertiesResponse.Properties[0]),
                        result.RequestResult);

                    //Some sanity, third-party app might get confused if returned data is different from device
                    if (retVal.RequestResult.ResultSet != null && retVal.RequestResult.ResultSet.Count > 0)
                    {
                        // With one device, the top-level error code is copied from the first entry
                        // so it matches that device's own result.
                        retVal.RequestResult.ErrorCode = retVal.RequestResult.ResultSet[0].ErrorCode;
                    }
                }
                else
                {
                    // If the list call returned null, this dereference throws.
                    retVal = new Communication.DevicePropertiesResult(null, result.RequestResult);
                }
            }

            return retVal;
        }
        #endregion //GetDeviceProperties

        #region GetDevicesProperties
        /// <summary>
        /// Gets Properties of a list of Devices
        /// </summary>        
        public override Communication.DevicesPropertiesResult GetDevicesProperties(Communication.GetDevicesPropertiesRequest request, Ice.Current iceCurrent)
        {
            Communication.DevicesPropertiesResult retVal = null;

            // A null request or a null id list counts as a missing parameter; an empty id list
            // goes through to the engine.
            if (request == null || request.DeviceIds == null)
            {
                retVal = new Communication.DevicesPropertiesResult(null, new Communication.ResultContainer((int)ICEErrorCode.InvalidArgument, null));
            }
            else
            {
                ICESession iceSession = m_SessionServant.GetSession(IdentityString, iceCurrent.id);
                if (iceSession != null)
                {
                    // The converter returns object; the cast assumes it maps this request type to
                    // the engine contract.
                    GetDevicesPropertiesDataContract contract = (GetDevicesPropertiesDataContract)ObjectConverter.ConvertFrom(request);
                    var result = m_DeviceEngine.GetDevicesProperties(contract);
                    retVal = (Communication.DevicesPropertiesResult)ObjectConverter.ConvertTo(result);

                    // When metadata was not asked for, it is cleared on each property so the reply
                    // carries none.
                    if (!request.IncludeMetadata && retVal.DevicePropertiesResponse != null && retVal.DevicePropertiesResponse.Properties != null)
                    {
                        //Set metadata to null, else it'll 
                        //be a serialized null
                        retVal.DevicePropertiesResponse.Properties.ForEach(p => 
                                {
                                    p.Metadata = null;
                                });
                    }
                }
                else
                {
                    if (logger.IsInfoEnabled) logger.Info("No session has been found when calling GetProperties");
                    retVal = new Communication.DevicesPropertiesResult(null, new Communication.ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
                }
            }

            return retVal;
        }
        #endregion //GetDevicesProperties

        #region SendAction
        /// <summary>
        /// Sends an action to a device
        /// </summary>
        /// <param name="action">The action to send.</param>
        /// <returns>The result of the request.</returns>
        public override Communication.SendActionResult SendAction(Communication.SendDeviceActionRequest action, Ice.Current iceCurrent)
        {
            //This looks a little bit inefficient, but it gives us a uniformity on the inside
            //by clubbing instead of doing different codes paths
            Communication.SendActionsResult actionResult = SendActions(new Communication.SendDeviceActionsRequest(new List<Communication.DeviceAction>() { action.Action }), iceCurrent);

            // Stays null unless exactly one action result came back.
            Communication.MethodResult singleResult = null;

            // SendActions can return a null ActionResponse for a missing parameter or session, so
            // each level is checked.
            if (actionResult.ActionResponse != null && actionResult.ActionResponse.Results != null && actionResult.ActionResponse.Results.Count == 1)
            {
                singleResult = actionResult.ActionResponse.Results[0];
            }

            Communication.SendActionResult aResult = new Communication.SendActionResult(new Communication.SendActionResponse(singleResult), actionResult.ActionResult);

            //Some sanity, third-party app might get confused if returned data is different from device
            if (actionResult.ActionResult.ResultSet != null && actionResult.ActionResult.ResultSet.Count > 0)
            {
                // The top-level code is copied from the first entry so a single action reports its
                // own error.
                aResult.ActionResult.ErrorCode = aResult.ActionResult.ResultSet[0].ErrorCode;
            }

            return aResult;
        }

        #endregion //SendAction

        #region SendActions

        public override Communication.SendActionsResult SendActions(Communication.SendDeviceActionsRequest actionList, Ice.Current iceCurrent)
        {
            Communication.SendActionsResult retVal = null;

            // A null request or list is a missing parameter; an empty list reaches the engine.
            if (actionList == null || actionList.DeviceActions == null)
            {
                retVal = new Communication.SendActionsResult(null, new Communication.ResultContainer((int)ICEErrorCode.InvalidArgument, new List<Communication.ResultContent>()));
            }
            else
            {
                ICESession iceSession = m_SessionServant.GetSession(IdentityString, iceCurrent.id);
                if (iceSession != null)
                {
                    // Converted once for the whole batch; the engine gets all actions in a single
                    // call.
                    List<DeviceAction> contractActions = (List<DeviceAction>)ObjectConverter.ConvertFrom(actionList.DeviceActions);

                    var result = m_DeviceEngine.SendActions(contractActions);

                    retVal = (Communication.SendActionsResult)ObjectConverter.ConvertTo(result);
                }
                else
                {
                    if (logger.IsInfoEnabled) logger.Info("No session has been found when calling SendAction");
                    retVal = new Communication.SendActionsResult(null, new Communication.ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
                }
            }

            return retVal;
        }

        #endregion //SendActions

        #region GetSecurityStatus
        /// <summary>
        /// Gets the security status
        /// </summary>
        /// <param name="iceCurrent">The current.</param>
        /// <returns>The security status</returns>
        public override Communication.SecurityStatusResult GetSecurityStatus(Ice.Current iceCurrent)
        {
            Communication.SecurityStatusResult retVal = null;

            ICESession iceSession = m_SessionServant.GetSession(IdentityString, iceCurrent.id);
            if (iceSession != null)
            {
                // Engine failures become InternalSoftwareException with the message in the result,
                // instead of a remote exception.
                try
                {
                   SecurityStatusDataContract securityStatusDataContract = m_DeviceEngine.GetSecurityStatus();
                    retVal = new Communication.SecurityStatusResult(
                        ConvertSecurityStatusData(securityStatusDataContract),
                        new Communication.ResultContainer((int)ICEErrorCode.NoError, null));
                }
                catch (Exception ex)
                {
                    retVal = new Communication.SecurityStatusResult(null, new Communication.ResultContainer((int)ICEErrorCode.UnknownError, new List<Communication.ResultContent>() { new Communication.ResultContent((int)ICEErrorCode.UnknownError, "ICEServerServant", 0, ex.Message) }));
                }
            }
            else
            {
                // Unlike the other operations, a missing session here is logged as an error and
                // always logged.
                logger.Error("No session has been found when calling GetSecurityStatus");
                retVal = new Communication.SecurityStatusResult(null, new Communication.ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
            }

            return retVal;
        }
        #endregion //GetSecurityStatus

        #endregion //Implementation of DeviceServant

        #region Public methods

        /// <summary>
        /// OnDeviceEngineDeviceEnginePropertiesChanged
        /// </summary>
        /// <param name="props">The changed device properties</param>
        private void OnDeviceEngineDeviceEnginePropertiesChanged(List<IDeviceProperties> props)
        {
            // Null or empty change lists raise no event, so clients never receive empty
            // notifications.
            if (props != null && props.Count > 0)
            {
                List<Communication.DeviceProperties> commProps = (List<Communication.DeviceProperties>)ObjectConverter.ConvertTo(props);
                // The event source is this servant's identity; fired through the session servant
                // to its sessions.
                Communication.DevicePropertiesChangedServerEvent devicePropertiesChangedEvent = new Communication.DevicePropertiesChangedServerEvent(IdentityString, null, commProps);

                m_SessionServant.FireServerEvents(new List<Communication.ServerEvent> { devicePropertiesChangedEvent });
            }
        }


        /// <summary>
        /// OnSecurityStatusChanged
        /// </summary>
        /// <param name="securityStatus">SecurityStatus Data Contract</param>
        private void OnSecurityStatusChanged(SecurityStatusDataContract securityStatus)
        {
            // A null status raises no event.
            if (securityStatus != null)
            {
                m_SessionServant.FireServerEvents(new List<Communication.ServerEvent> { new Communication.SecurityStatusChangedServerEvent(IdentityString, null, new Communication.SecurityStatusData(securityStatus.IsBlocked, securityStatus.NumberOfAttempts)) });
            }
        }

        /// <summary>
        /// Cleaning of the object
        /// </summary>
        public void Clean()
        {
            // Removal with a new delegate works because delegate equality compares target and
            // method.
            m_DeviceEngine.DeviceEnginePropertiesChanged -= new Action<List<IDeviceProperties>>(OnDeviceEngineDeviceEnginePropertiesChanged);
            m_DeviceEngine.SecurityStatusChanged -= new Action<SecurityStatusDataContract>(OnSecurityStatusChanged);
        }

        /// <summary>
        /// Creates the ice proxy for the servant
        /// </summary>
        /// <param name="iceContext">The ice context.</param>
        /// <returns>The proxy</returns>
        public Ice.ObjectPrx GetProxy(Ice.Current iceContext)
        {
            Ice.ObjectPrx prx = null;
            // Without a call context there is no connection to pick an endpoint from, so null is
            // returned.
            if (iceContext != null)
            {
                prx = ICETools.GetServantPrx<Communication.DeviceServantPrx>(IdentityString, this, iceContext, Communication.DeviceServantPrxHelper.uncheckedCast);
            }
            return prx;
        }

        #endregion

        #region Private methodes

        /// <summary>
        /// ConvertSecurityStatusData
        /// Convert the security Data Contract to the communication security status data
        /// </summary>
        /// <param name="securityStatus">The data contract of the security status</param>
        /// <returns></returns>
        private Communication.SecurityStatusData ConvertSecurityStatusData(SecurityStatusDataContract securityStatus)
        {
            // Throws on a null contract; GetSecurityStatus catches that as an internal error.
            return new Communication.SecurityStatusData(securityStatus.IsBlocked, securityStatus.NumberOfAttempts);
        }
        #endregion

        #endregion
    }
}
