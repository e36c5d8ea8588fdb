/*
 * Exposes the home server's automation functions over Ice and pushes the home server's automation
 * events back to connected clients. Incoming calls first look up a session through the session
 * servant, then convert the Ice contract objects into server data contracts, call the home server,
 * and convert the answer back. This conversion goes through ObjectConverter, or through the local
 * ConvertFrom/ConvertTo overloads for schedulation definitions and triggers. The constructor
 * subscribes six home server events, and each handler wraps the converted payload in a one-item
 * ServerEvent list for FireServerEvents; Clean removes the same six handlers. Most single-item
 * operations build a one-element request, call the plural operation, and copy the first ResultSet
 * error code up to the top-level ErrorCode.
 */
using System;
using System.Collections.Generic;
using log4net;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Contracts.Enumerations;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Ice;
using AutomationProperties = Braroren.Open.Common.CommunicationLayer.ContractsV2.AutomationProperties;
using Criteria = Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria;
using GetSchedulationDefinition = Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSchedulationDefinition;
using SchedulationDefinition = Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinition;
using SchedulationDefinitionOperation = Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinitionOperation;
using TriggerDefinition = Braroren.Open.Common.CommunicationLayer.ContractsV2.TriggerDefinition;
using TriggerException = Braroren.Open.Common.CommunicationLayer.ContractsV2.TriggerException;

namespace Braroren.Open.Common.CommunicationLayer.ICEHosts
{
    /// <summary>
    /// Ice servant for the automation interface, built on the generated dispatch base and
    /// registered through IServant; one instance holds one home server, one session servant and one
    /// communicator.
    /// </summary>
    internal class ICEAutomationServant : AutomationServantDisp_, IServant
    {
        /// <summary>
        /// One logger shared by every instance; the handlers and calls check IsInfoEnabled before
        /// building their messages.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.ICE");

        /// <summary>
        /// Fixed version string for this servant; no other member reads it.
        /// </summary>
        public string VersionNumber 
        { 
            get
            {
                return "3.0.0.0";    
            }
        }

        /// <summary>
        /// Identity name used by GetProxy; the literal "AutomationServant" is repeated separately
        /// as the session key and event source elsewhere, so changing this value alone does not
        /// change those.
        /// </summary>
        public string IdentityString 
        { 
            get
            {
                return "AutomationServant";
            }
        }

        /// <summary>
        /// Returns the communicator given to the constructor; the class itself never calls it.
        /// </summary>
        public Communicator Communicator 
        { 
            get
            {
                return m_Communicator;
            }
        }

        /// <summary>
        /// Source of every automation operation and of the six events subscribed in the
        /// constructor; it is dereferenced without null checks.
        /// </summary>
        private IHomeServerDevice m_HomeServer = null;
        /// <summary>
        /// Supplies session lookups for incoming calls and FireServerEvents for outgoing events;
        /// only FireSchedulationDefinitionOperation checks it for null.
        /// </summary>
        private ICESessionServant m_SessionServant = null;
        /// <summary>
        /// Serializer for the trigger conversion, used both to write the Properties strings in
        /// ConvertTo and to read them back in ConvertFrom.
        /// </summary>
        private readonly Braroren.Framework.Serialization.GenericSerialization.InvariantCultureStringSerializer m_Serializer  = new Braroren.Framework.Serialization.GenericSerialization.InvariantCultureStringSerializer();
        /// <summary>
        /// Stored only so the Communicator property can return it.
        /// </summary>
        private Communicator m_Communicator = null;

        /// <summary>
        /// Subscribes the handlers as soon as the servant exists, so events can arrive before it is
        /// registered with Ice; Clean must be called when the servant is retired or the home server
        /// keeps a reference and keeps firing into the session servant.
        /// </summary>
        public ICEAutomationServant(IHomeServerDevice homeServer, ICESessionServant iceSessionServant, Communicator communicator)
        {
            m_HomeServer = homeServer;
            m_SessionServant = iceSessionServant;
            m_Communicator = communicator;

            // Each handler added here has a matching removal in Clean; adding a seventh event
            // needs both.
            m_HomeServer.AutomationPropertiesChanged += OnAutomationPropertiesChanged;
            m_HomeServer.ScheduledInstanceChanged += OnScheduledInstanceChanged;
            m_HomeServer.ServerNotification += OnServerNotification;
            m_HomeServer.ServerExtendedNotification += OnServerExtendedNotification;
            m_HomeServer.ServerExtendedNotificationDone += OnExtendedNotificationDone;
            m_HomeServer.SchedulationDefinitionChanged += OnSchedulationDefinitionChanged;
        }

        /// <summary>
        /// Forwards a property change as a single AutomationPropertiesChangedServerEvent with
        /// source "AutomationServant" and a null second argument.
        /// </summary>
        private void OnAutomationPropertiesChanged(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.AutomationProperties properties)
        {
            if (logger.IsInfoEnabled) logger.Info("ICEAutomationServant OnAutomationPropertiesChanged");

            // ConvertTo returns object, so the cast fixes the contract type; a different returned
            // type throws InvalidCastException inside the home server's event raise.
            var iceProperties = (ContractsV2.AutomationProperties)ObjectConverter.ConvertTo(properties);
            m_SessionServant.FireServerEvents(new List<ServerEvent>() { new AutomationPropertiesChangedServerEvent("AutomationServant", null, new List<ContractsV2.AutomationProperties>() { iceProperties }) });
        }

        /// <summary>
        /// Plain notifications get no ObjectConverter mapping here; the Ice
        /// ExtendedNotificationData is filled field by field instead.
        /// </summary>
        private void OnServerNotification(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.NotificationData notificationData)
        {
            if (logger.IsInfoEnabled) logger.InfoFormat("OnServerNotification event (Notification title: {0}, notification message: {1})", notificationData.Title, notificationData.Message);

            // Date is marked Local without shifting its clock value, then serialized. Destination
            // carries the timeout as a tick count string, e.g. a 30-second timeout gives
            // "300000000". There are no buttons, the id is empty, the type is 0, and severity is
            // the enum's integer value.
            var iceNotificationData = new ExtendedNotificationData() 
            {
                CameraID = notificationData.CameraID,            
                Date = m_Serializer.Serialize(DateTime.SpecifyKind(notificationData.Date,DateTimeKind.Local)), 
                Destination = notificationData.TimeOut.Ticks.ToString(), 
                Message = notificationData.Message,
                NotificationButtons = null,
                NotificationId = string.Empty,
                NotificationSeverity = (int)notificationData.NotificationSeverity, 
                NotificationType = 0, 
                Title = notificationData.Title
            };

            // Plain and extended notifications share the same ServerNotificationRaisedServerEvent,
            // so clients tell them apart only by the filled fields.
            var serverNotificationEvent = new ServerNotificationRaisedServerEvent("AutomationServant", null, new List<ExtendedNotificationData>() { iceNotificationData });
            m_SessionServant.FireServerEvents(new List<ServerEvent>() { serverNotificationEvent });
        }

        /// <summary>
        /// Extended notifications keep their own id and buttons because they pass through
        /// ObjectConverter rather than the hand mapping above.
        /// </summary>
        private void OnServerExtendedNotification(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ExtendedNotificationData notificationData)
        {
            if (logger.IsInfoEnabled) logger.InfoFormat("OnServerExtendedNotification event (Notification Id: {0}, Notification title: {1}, notification message: {2})", notificationData.NotificationId, notificationData.Title, notificationData.Message);

            var iceNotificationData = (ContractsV2.ExtendedNotificationData)ObjectConverter.ConvertTo(notificationData);
            var serverNotificationEvent = new ServerNotificationRaisedServerEvent("AutomationServant", null, new List<ContractsV2.ExtendedNotificationData>() { iceNotificationData });
            m_SessionServant.FireServerEvents(new List<ServerEvent>() { serverNotificationEvent });
        }

        /// <summary>
        /// Tells clients an extended notification was closed, sending only its id.
        /// </summary>
        private void OnExtendedNotificationDone(Guid notificationId)
        {
            if (logger.IsInfoEnabled) logger.InfoFormat("OnServerExtendedNotification event (Notification Id: {0})", notificationId);

            // The Guid goes out in its default hyphenated string form, which
            // SendExtendedNotificationsResponse parses back with new Guid.
            var serverNotificationEvent = new ExtendedNotificationDoneServerEvent("AutomationServant", null, new List<string>() { notificationId.ToString() });
            m_SessionServant.FireServerEvents(new List<ServerEvent>() { serverNotificationEvent } );
        }

        /// <summary>
        /// Forwards a schedulation add/update/remove to clients.
        /// </summary>
        private void OnSchedulationDefinitionChanged(ChangeActionEvent sourceEvent, Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition schedulationDefinition)
        {
            // Definitions with no trigger are dropped without an event or a log entry.
            if (schedulationDefinition != null && schedulationDefinition.Trigger != null)
            {
                try
                {
                    // Operation is the ChangeActionEvent value as an int;
                    // ConvertFrom(SchedulationDefinitionOperation) casts it back the same way.
                    var definition = new SchedulationDefinitionOperation
                                         {
                                             Definition = ConvertTo(schedulationDefinition), 
                                             Operation = (int)sourceEvent
                                         };

                    // Any exception from the conversion or the fire is caught below, so a failing
                    // client notification does not propagate into the home server's event raise.
                    FireSchedulationDefinitionOperation(definition);
                }
                catch (System.Exception ex)
                {
                    // Reading Trigger.Id here is covered by the null checks above.
                    logger.Error("An error occured while trying to fire an add/remove schedulation event, objectId = " + schedulationDefinition.Id + " type = " + schedulationDefinition.Type + " triggerId = " + schedulationDefinition.Trigger.Id, ex);
                }
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one skips firing when there is no session servant.
        /// </summary>
        private void FireSchedulationDefinitionOperation(ContractsV2.SchedulationDefinitionOperation definition)
        {
            if (m_SessionServant != null)
            {
                m_SessionServant.FireServerEvents(new List<ServerEvent>() { new SchedulationDefinitionChangedServerEvent("AutomationServant", null, new List<ContractsV2.SchedulationDefinitionOperation>() { definition }) });
            }
        }

        /// <summary>
        /// Call once when the servant is retired; after it, no home server event reaches this
        /// servant.
        /// </summary>
        public void Clean()
        {
            m_HomeServer.ScheduledInstanceChanged -= OnScheduledInstanceChanged;
            m_HomeServer.AutomationPropertiesChanged -= OnAutomationPropertiesChanged;
            m_HomeServer.ServerNotification -= OnServerNotification;
            m_HomeServer.ServerExtendedNotification -= OnServerExtendedNotification;
            m_HomeServer.ServerExtendedNotificationDone -= OnExtendedNotificationDone;
            m_HomeServer.SchedulationDefinitionChanged -= OnSchedulationDefinitionChanged;
        }

        /// <summary>
        /// Returns null when there is no Ice call context; otherwise builds an unchecked proxy for
        /// IdentityString through ICETools.
        /// </summary>
        public ObjectPrx GetProxy(Current iceContext)
        {
            ObjectPrx res = null;

            if (iceContext != null)
            {
                res = ICETools.GetServantPrx(IdentityString, this, iceContext, AutomationServantPrxHelper.uncheckedCast);
            }

            return res;
        }

        /// <summary>
        /// Single-action form: wraps the action in a one-item list and reuses SendActions for
        /// validation, session check and conversion.
        /// </summary>
        public override SendActionResult SendAction(SendAutomationActionRequest actionReq, Current current__)
        {
            var actionResult = SendActions(new SendAutomationActionsRequest(new List<AutomationAction>() { actionReq.Action }), current__);
            MethodResult result = null;

            // The response is taken only when exactly one result comes back; zero or several leave
            // it null.
            if (actionResult.ActionResponse != null && actionResult.ActionResponse.Results != null && actionResult.ActionResponse.Results.Count == 1)
            {
                result = actionResult.ActionResponse.Results[0];
            }

            // The action result container is reused as is, so setting its ErrorCode below also
            // changes the one inside SendActions' result.
            var sendActionResult = new SendActionResult(new SendActionResponse(result), actionResult.ActionResult);

            // With no session, SendActions returns a null ResultSet, so this branch is skipped and
            // InvalidSessionId stays as the error code.
            if (actionResult.ActionResult.ResultSet != null && actionResult.ActionResult.ResultSet.Count > 0)
            {
                sendActionResult.ActionResult.ErrorCode = sendActionResult.ActionResult.ResultSet[0].ErrorCode;
            }

            return sendActionResult;
        }

        /// <summary>
        /// Batch form used by SendAction: invalid input gives InvalidParameter with an empty
        /// ResultSet, a missing session gives InvalidSessionId with a null ResultSet, and otherwise
        /// the home server's answer is converted back.
        /// </summary>
        public override SendActionsResult SendActions(SendAutomationActionsRequest actionsReq, Current current__)
        {
            SendActionsResult iceResult = null;

            // A request with a null Actions list is rejected before any session lookup.
            if (actionsReq == null || actionsReq.Actions == null)
            {
                iceResult = new SendActionsResult(null, new ResultContainer((int)ICEErrorCode.InvalidParameter, new List<ResultContent>()));
            }
            else
            {
                // Sessions are looked up by the servant name and the Ice identity of the call; a
                // null session means the caller is not logged in.
                var session = m_SessionServant.GetSession("AutomationServant", current__.id);
                if (session != null)
                {
                    // ObjectConverter maps the Ice request to the server's data contract; the cast
                    // fixes the expected type.
                    var request = (Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SendAutomationActionsRequest)ObjectConverter.ConvertFrom(actionsReq);
                    var result = m_HomeServer.SendActions(request);
                    iceResult = (SendActionsResult)ObjectConverter.ConvertTo(result);
                }
                else
                {
                    if (logger.IsInfoEnabled)logger.Info("No session has been found when calling SendActions");
                    iceResult =  new SendActionsResult(null, new ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
                }
            }

            return iceResult;
        }

        /// <summary>
        /// Takes no parameters, so the session check is its only guard.
        /// </summary>
        public override AutomationsPropertiesResult GetAllAutomationProperties(Current current__)
        {
            AutomationsPropertiesResult result = null;
            var session = m_SessionServant.GetSession("AutomationServant", current__.id);
            if (session != null)
            {
                var properties = m_HomeServer.GetAllAutomationProperties();
                result = (AutomationsPropertiesResult)ObjectConverter.ConvertTo(properties);
            }
            else
            {
                if (logger.IsInfoEnabled)logger.Info("No session has been found when calling GetAllAutomationProperties");
                result = new AutomationsPropertiesResult(null, new ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
            }
            return result;
        }

        /// <summary>
        /// Batch properties query: a null request is invalid, and so is asking for sequence
        /// properties without a SequenceIds list. For example, WithSequenceProperties false with
        /// null SequenceIds passes.
        /// </summary>
        public override AutomationsPropertiesResult GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, Current current__)
        {
            AutomationsPropertiesResult iceResult = null;

            if (sequenceProperties == null || (sequenceProperties.WithSequenceProperties && sequenceProperties.SequenceIds == null))
            {
                iceResult = new AutomationsPropertiesResult(null, new ResultContainer((int)ICEErrorCode.InvalidParameter, new List<ResultContent>()));
            }
            else
            {
                var session = m_SessionServant.GetSession("AutomationServant", current__.id);
                if (session != null)
                {
                    var request = (Braroren.Open.Server.Devices.AbstractDevices.ADataContract.GetAutomationsPropertiesRequest)ObjectConverter.ConvertFrom(sequenceProperties);
                    var result = m_HomeServer.GetAutomationProperties(request);
                    iceResult = (AutomationsPropertiesResult)ObjectConverter.ConvertTo(result);
                }
                else
                {
                    if (logger.IsInfoEnabled)logger.Info("No session has been found when calling GetAutomationProperties");
                    iceResult = new AutomationsPropertiesResult(null, new ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
                }
            }

            return iceResult;
        }

        /// <summary>
        /// Single properties query mapped onto GetAutomationsProperties.
        /// </summary>
        public override AutomationPropertiesResult GetAutomationProperties(GetAutomationPropertiesRequest properties, Current iceCurrent)
        {
            AutomationPropertiesResult iceResult = null;

            if (properties == null)
            {
                iceResult = new AutomationPropertiesResult(null, new ResultContainer((int)ICEErrorCode.InvalidParameter, new List<ResultContent>()));
            }
            else
            {
                // With WithServerProperties true, no ids are sent, the server flag is true and the
                // other flag false. With it false and Id 7, the id list is [7], the server flag
                // false and the other flag true, which satisfies the SequenceIds check above.
                var result = GetAutomationsProperties(new GetAutomationsPropertiesRequest((properties.WithServerProperties ? null : new List<int>() {properties.Id}), properties.WithServerProperties, !properties.WithServerProperties), iceCurrent);
                // Only the first returned properties item is kept; an empty or null response gives
                // null properties while the request result is still passed through.
                iceResult = new AutomationPropertiesResult((result.AutomationPropertiesResponse != null && result.AutomationPropertiesResponse.Count > 0) ? result.AutomationPropertiesResponse[0] : null, result.RequestResult);

                // The first ResultSet entry's error code replaces the top-level code, so a
                // per-item failure surfaces as the call's error.
                if (result.RequestResult.ResultSet != null && result.RequestResult.ResultSet.Count > 0)
                {
                    iceResult.RequestResult.ErrorCode = result.RequestResult.ResultSet[0].ErrorCode;
                }
            }
            return iceResult;
        }

        /// <summary>
        /// Always returns a non-null result whose container starts at error code 0 with an empty
        /// ResultSet.
        /// </summary>
        public override GetSequenceNotificationsResult GetSequenceNotifications(Current iceCurrent)
        {
            var result = new GetSequenceNotificationsResult(new SequenceNotifications(), new ResultContainer(0, new List<ResultContent>()));
            var session = m_SessionServant.GetSession("AutomationServant", iceCurrent.id);
            if (session != null)
            {
                var notifications = m_HomeServer.GetSequenceNotifications();
                // On success the converted list replaces the notifications object's list; with no
                // session that list keeps its constructor default.
                result.SequenceNotificationsResponse.ExtendedNotificationsData = (List<ContractsV2.ExtendedNotificationData>)ObjectConverter.ConvertTo(notifications);
            }
            else
            {
                if (logger.IsInfoEnabled)logger.Info("No session has been found when calling GetSequenceNotifications");
                // Only the error code changes when there is no session; the empty
                // SequenceNotifications object is still returned.
                result.RequestResult.ErrorCode = (int)ICEErrorCode.InvalidSessionId;
            }

            return result;
        }

        /// <summary>
        /// Forwards each client answer to an extended notification to the home server, one call per
        /// response in list order.
        /// </summary>
        public override ResultContainer SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, Current current__)
        {
            var result = new ResultContainer(0, new List<ResultContent>());
            // A null request or response list returns InvalidParameter before the session lookup.
            if (sendRequest == null || sendRequest.NotificationResponses == null) 
            { 
                result.ErrorCode = (int)ICEErrorCode.InvalidParameter; 
                return result; 
            }
            var session = m_SessionServant.GetSession("AutomationServant", current__.id);
            if (session != null)
            {
                // The ResultSet stays empty, so success is reported only through error code 0.
                sendRequest.NotificationResponses.ForEach(delegate(ExtendedNotificationResponse notif)
                {
                    // new Guid throws FormatException on a malformed id, which ends the loop and
                    // leaves later responses unsent; ResponseButton is cast to NotificationButton
                    // without a range check.
                    m_HomeServer.SendExtendedNotificationResponse(new Guid(notif.NotificationId), (NotificationButton)notif.ResponseButton);
                });
            }
            else
            {
                if (logger.IsInfoEnabled)logger.Info("No session has been found when calling SendExtendedNotificationResponse");
                result.ErrorCode = (int)ICEErrorCode.InvalidSessionId;
            }
            return result;
        }

        /// <summary>
        /// Single-response form that wraps the response in a one-item list for
        /// SendExtendedNotificationsResponse.
        /// </summary>
        public override ResultContainer SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, Current iceCurrent)
        {
            var result = new ResultContainer(0, new List<ResultContent>());
            if (sendRequest == null || sendRequest.NotificationResponse == null)
            { 
                result.ErrorCode = (int)ICEErrorCode.InvalidParameter; 
                return result; 
            }
            // The plural call builds a new container, which replaces the one created above.
            result = SendExtendedNotificationsResponse(new SendExtendedNotificationsResponseRequest(new List<ExtendedNotificationResponse> { sendRequest.NotificationResponse }), iceCurrent);
            if (result.ResultSet != null && result.ResultSet.Count > 0)
            {
                result.ErrorCode = result.ResultSet[0].ErrorCode;
            }
            return result;
        }

        /// <summary>
        /// A null request or a null GetScheduledObjects list gives InvalidParameter; otherwise the
        /// list goes through ObjectConverter in both directions.
        /// </summary>
        public override ScheduledObjectsResult GetScheduledObjects(GetScheduledObjectsRequest scheduledInstanceRequest, Current iceCurrent)
        {
            ScheduledObjectsResult iceResult = null;

            // An empty list is not rejected here and reaches the home server.
            if (scheduledInstanceRequest == null || scheduledInstanceRequest.GetScheduledObjects == null)
            {
                iceResult = new ScheduledObjectsResult(null, new ResultContainer((int)ICEErrorCode.InvalidParameter, new List<ResultContent>()));
            }
            else
            {
                var session = m_SessionServant.GetSession("AutomationServant", iceCurrent.id);
                if (session != null)
                {
                    var request = (List<Server.Devices.AbstractDevices.ADataContract.GetScheduledObjectRequest>)ObjectConverter.ConvertFrom(scheduledInstanceRequest.GetScheduledObjects);
                    var result = m_HomeServer.GetScheduledObjects(request);
                    iceResult = (ScheduledObjectsResult)ObjectConverter.ConvertTo(result);
                }
                else
                {
                    if (logger.IsInfoEnabled)logger.Info("No session has been found when calling GetScheduledObjects");
                    iceResult = new ScheduledObjectsResult(null, new ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
                }
            }

            return iceResult;
        }

        /// <summary>
        /// Single-instance form that wraps InstanceToModify in a one-item list for
        /// SetScheduledInstancesState and then lifts the first ResultSet error code.
        /// </summary>
        public override ResultContainer SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, Current current__)
        {
            ResultContainer iceResult = null;

            if (scheduledInstanceRequest == null || scheduledInstanceRequest.InstanceToModify == null)
            {
                iceResult = new ResultContainer((int)ICEErrorCode.InvalidParameter, new List<ResultContent>());
            }
            else
            {
                iceResult = SetScheduledInstancesState(new SetScheduledInstancesStateRequest(new List<Instance> {scheduledInstanceRequest.InstanceToModify}), current__);

                if (iceResult.ResultSet != null && iceResult.ResultSet.Count > 0)
                {
                    iceResult.ErrorCode = iceResult.ResultSet[0].ErrorCode;
                }
            }

            return iceResult;
        }

        /// <summary>
        /// Batch instance state change: InvalidParameter for a null request or list,
        /// InvalidSessionId with a null ResultSet when there is no session.
        /// </summary>
        public override ResultContainer SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, Current iceCurrent)
        {
            ResultContainer iceResult = null;

            if (scheduledInstanceRequest == null || scheduledInstanceRequest.InstancesToModify == null)
            {
                iceResult = new ResultContainer((int)ICEErrorCode.InvalidParameter, new List<ResultContent>());
            }
            else
            {
                var session = m_SessionServant.GetSession("AutomationServant", iceCurrent.id);
                if (session != null)
                {
                    // The Ice instance list is converted as a whole, and the result comes back
                    // through ObjectConverter as a ResultContainer.
                    var request = (List<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Instance>)ObjectConverter.ConvertFrom(scheduledInstanceRequest.InstancesToModify);
                    var result = m_HomeServer.SetScheduledInstancesState(request);
                    iceResult = (ResultContainer)ObjectConverter.ConvertTo(result);
                }
                else
                {
                    if (logger.IsInfoEnabled)logger.Info("No session has been found when calling SetScheduledInstancesState");
                    iceResult = new ResultContainer((int)ICEErrorCode.InvalidSessionId, null);
                }
            }

            return iceResult;
        }

        /// <summary>
        /// Forwards one changed scheduled instance to clients.
        /// </summary>
        private void OnScheduledInstanceChanged(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Instance instance)
        {
            // Null instances are ignored without logging.
            if (instance != null) 
            {
                if (logger.IsInfoEnabled)logger.InfoFormat("OnScheduledInstanceChanged event (Instance pattern ID: {0}, Instance original date: {1}, Instance user date: {2}, Instance exception type: {3})", instance.PatternId, instance.OriginalDate, instance.ScheduledDate, instance.InstanceState);

                var iceInstance = (ContractsV2.Instance)ObjectConverter.ConvertTo(instance);
                var scheduledInstanceChangedEvent = new ScheduledInstanceChangedServerEvent("AutomationServant", null, new List<ContractsV2.Instance>() { iceInstance });
                m_SessionServant.FireServerEvents(new List<ServerEvent>() { scheduledInstanceChangedEvent });
            }            
        }

        /// <summary>
        /// Returns the schedulation definitions matching each request item. Unlike the earlier
        /// operations, its error containers carry one ResultContent with the same code and the
        /// servant name.
        /// </summary>
        public override GetSchedulationDefinitionsResult GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, Current iceCurrent)
        {
            GetSchedulationDefinitionsResult result = null;
            // A null request gives InvalidParameter; a non-null request with a null
            // GetSchedulationDefinitions list throws inside the try below and ends as
            // UnknownError.
            if (request == null)
            {
                result = new GetSchedulationDefinitionsResult();
                result.RequestResult = new ContractsV2.ResultContainer((int)ICEErrorCode.InvalidParameter, new List<ResultContent>() { new ResultContent((int)ICEErrorCode.InvalidParameter, "AutomationServant", 0, "") });
            }
            else
            {
                result = new GetSchedulationDefinitionsResult();
                var session = m_SessionServant.GetSession("AutomationServant", iceCurrent.id);
                if (session != null)
                {
                    try
                    {
                        // Each Ice query item is mapped by ConvertFrom(GetSchedulationDefinition),
                        // keeping the list order.
                        var getSchedulationDefinitionsRequest = request.GetSchedulationDefinitions.ConvertAll(gSDR => ConvertFrom(gSDR));
                        var customBOResult = m_HomeServer.GetSchedulationDefinitions(getSchedulationDefinitionsRequest);
                        result = ConvertTo(customBOResult);
                    }
                    catch (System.Exception ex)
                    {
                        // The caught exception's message goes to the client in the ResultContent.
                        logger.Error("Error while calling UpdateSchedulationDefinitions on HomeServer", ex);
                        result.RequestResult = new ResultContainer((int)ICEErrorCode.UnknownError, new List<ResultContent>() { new ResultContent((int)ICEErrorCode.UnknownError, "AutomationServant", 0, ex.Message) });
                    }
                }
                else
                {
                    if (logger.IsInfoEnabled)logger.Info("No session has been found when calling GetSchedulationDefinitions");
                    result.RequestResult = new ContractsV2.ResultContainer((int)ICEErrorCode.InvalidSessionId, new List<ResultContent>() { new ResultContent((int)ICEErrorCode.InvalidSessionId, "AutomationServant", 0, "") });
                }
            }
            return result;
        }

        /// <summary>
        /// Applies a batch of add/update/remove operations. A valid session with a null Operations
        /// list skips the home server call and returns RequestResult as the default constructor
        /// leaves it.
        /// </summary>
        public override UpdateSchedulationDefinitionsResult UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, Current iceCurrent)
        {
            var result = new UpdateSchedulationDefinitionsResult();
            if (request == null)
            {
                result.RequestResult = new ContractsV2.ResultContainer((int)ICEErrorCode.InvalidParameter, new List<ResultContent>() { new ResultContent((int)ICEErrorCode.InvalidParameter, "AutomationServant", 0, "") });
            }
            else
            {
                var session = m_SessionServant.GetSession("AutomationServant", iceCurrent.id);
                if (session != null)
                {
                    // An empty Operations list is still sent to the home server.
                    if (request.Operations != null)
                    {
                        try
                        {
                            var boResult = m_HomeServer.UpdateSchedulationDefinitions(request.Operations.ConvertAll(def => ConvertFrom(def)));
                            result = ConvertTo(boResult);
                        }
                        catch (System.Exception ex)
                        {
                            logger.Error("Error while calling UpdateSchedulationDefinitions on HomeServer", ex);
                            // Unlike the get call, the error detail here is an empty string, so
                            // the exception text stays in the log only.
                            result.RequestResult = new ResultContainer((int)ICEErrorCode.UnknownError, new List<ResultContent>() { new ResultContent((int)ICEErrorCode.UnknownError, "AutomationServant", 0, "") });
                        }
                    }
                }
                else
                {
                    if (logger.IsInfoEnabled)logger.Info("No session has been found when calling UpdateSchedulationDefinitions");
                    result.RequestResult = new ContractsV2.ResultContainer((int)ICEErrorCode.InvalidSessionId, new List<ResultContent>() { new ResultContent((int)ICEErrorCode.InvalidSessionId, "AutomationServant", 0, "") });
                }
            }
            return result;
        }

        /// <summary>
        /// Single-operation form that wraps request.Operation for UpdateSchedulationDefinitions.
        /// </summary>
        public override UpdateSchedulationDefinitionResult UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, Current iceCurrent)
        {
            var result = new UpdateSchedulationDefinitionResult();

            if (request == null)
            {
                result.RequestResult = new ContractsV2.ResultContainer((int)ICEErrorCode.InvalidParameter, new List<ResultContent>() { new ResultContent((int)ICEErrorCode.InvalidParameter, "AutomationServant", 0, "") });
            }
            else
            {
                // A null Operation passes as a one-item list holding null, and ConvertFrom then
                // yields a null entry for the home server.
                var results = UpdateSchedulationDefinitions(new UpdateSchedulationDefinitionsRequest(
                                                               new List<SchedulationDefinitionOperation>() { request.Operation }), iceCurrent);

                // Definition is filled only when exactly one definition comes back.
                if (results.Definitions != null && results.Definitions.Count == 1)
                {
                    result.Definition = results.Definitions[0];
                }
                // The request result is passed through unchanged; this operation does not copy the
                // first ResultSet error code.
                result.RequestResult = results.RequestResult;
            }
            return result;
        }

        /// <summary>
        /// Maps an Ice definition to the server type: Id as is, the int Type and Action cast to
        /// their enums, and the trigger through ConvertFrom(TriggerDefinition); a null input gives
        /// null.
        /// </summary>
        private Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition ConvertFrom(SchedulationDefinition toConvert)
        {
            Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition result = null;

            if (toConvert != null)
            {
                // This constructor takes (Id, Type, Action, Trigger) while the Ice one in
                // ConvertTo takes (Id, Action, Type, Trigger), so both must be checked when either
                // changes.
                result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition(toConvert.Id, (AutomationItemType)toConvert.Type,
                    (SequenceAction)toConvert.Action, ConvertFrom(toConvert.Trigger));
            }

            return result;
        }

        /// <summary>
        /// Rebuilds a trigger business object from the Ice string map. Keys are matched exactly,
        /// unknown keys are ignored, and missing keys leave the business object's defaults.
        /// </summary>
        private ScheduledTriggerBO ConvertFrom(TriggerDefinition toConvert)
        {
            ScheduledTriggerBO result = null;

            if (toConvert != null)
            {
                result = new ScheduledTriggerBO();

                // The trigger id is required: it is deserialized even when Properties is null.
                result.Id = m_Serializer.Deserialize<Guid>(toConvert.Id);

                if (toConvert.Properties != null)
                {
                    foreach (var item in toConvert.Properties)
                    {
                        // The 14 keys here mirror the 14 written by ConvertTo(ScheduledTriggerBO),
                        // so a trigger survives a round trip; a new property needs a case here and
                        // an entry there.
                        switch (item.Key)
                        {
                            case "Activated":
                                result.Activated = m_Serializer.Deserialize<bool>(item.Value);
                                break;
                            case "BeginDate":
                                result.BeginDate = m_Serializer.Deserialize<DateTime>(item.Value);
                                break;
                            case "DatePart":
                                // Integer-backed properties are cast to enums without a range
                                // check, so unknown values pass through as undefined enum values.
                                result.DatePart = (DateTimeComponent)m_Serializer.Deserialize<int>(item.Value);
                                break;
                            case "DaysString":
                                // Days are ';'-separated integers and empty pieces are skipped,
                                // e.g. "1;3;5;" gives Monday, Wednesday and Friday. A present key
                                // always replaces DaysOfWeek, even with an empty string.
                                var s = item.Value.Split(';');
                                result.DaysOfWeek = new List<DayOfWeek>();
                                for (var i = 0; i < s.Length; i++)
                                {
                                    if (!string.IsNullOrEmpty(s[i]))
                                    {
                                        result.DaysOfWeek.Add((DayOfWeek)m_Serializer.Deserialize<int>(s[i]));
                                    }
                                }
                                break;
                            case "EndDate":
                                result.EndDate = m_Serializer.Deserialize<DateTime>(item.Value);
                                break;
                            case "EphemerideMode":
                                result.EphemerideMode = m_Serializer.Deserialize<int>(item.Value);
                                break;
                            case "HourOffset":
                                result.HourOffset = m_Serializer.Deserialize<int>(item.Value);
                                break;
                            case "MinuteOffset":
                                result.MinuteOffset = m_Serializer.Deserialize<int>(item.Value);
                                break;
                            case "NumberOfExecutions":
                                result.NumberOfExecutions = m_Serializer.Deserialize<int>(item.Value);
                                break;
                            case "RankDay":
                                result.RankDay = (RankDay)m_Serializer.Deserialize<int>(item.Value);
                                break;
                            case "Recursivity":
                                result.Recursivity = (RecursivityMode)m_Serializer.Deserialize<int>(item.Value);
                                break;
                            case "Step":
                                result.Step = m_Serializer.Deserialize<int>(item.Value);
                                break;
                            case "Interval":
                                // Interval is read as a TimeSpan through the same serializer that
                                // writes it in ConvertTo.
                                result.Interval = m_Serializer.Deserialize<TimeSpan>(item.Value);
                                break;
                            case "Target":
                                result.Target = m_Serializer.Deserialize<int>(item.Value);
                                break;
                        }

                    }
                }

                // The exception list is converted once. When the contract object has no
                // exceptions, TriggerExceptions is left unset on the business object.
                if (toConvert.TriggerExceptions != null)
                {
                    result.TriggerExceptions = toConvert.TriggerExceptions.ConvertAll(exp => ConvertFrom(exp));
                }
            }

            return result;
        }

        /// <summary>
        /// Maps an Ice trigger exception: the pattern id and both dates are parsed from strings,
        /// and the int State is cast to TriggerExceptionType.
        /// </summary>
        private TriggerExceptionBO ConvertFrom(TriggerException toConvert)
        {
            TriggerExceptionBO result = null;

            if (toConvert != null)
            {
                // The business object takes Id first, while ConvertTo(TriggerExceptionBO) passes
                // Id last to the Ice constructor.
                result = new TriggerExceptionBO(
                    toConvert.Id,
                    m_Serializer.Deserialize<Guid>(toConvert.PatternId),
                    m_Serializer.Deserialize<DateTime>(toConvert.OriginalDate),
                    m_Serializer.Deserialize<DateTime>(toConvert.ScheduledDate),
                    (TriggerExceptionType)toConvert.State);
            }

            return result;
        }

        /// <summary>
        /// Converts an Ice operation by casting its int back to ChangeActionEvent and converting
        /// its definition; a null definition stays null.
        /// </summary>
        private Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionOperation ConvertFrom(SchedulationDefinitionOperation toConvert)
        {
            Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionOperation result = null;

            if (toConvert != null)
            {
                result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionOperation((ChangeActionEvent)toConvert.Operation, ConvertFrom(toConvert.Definition));
            }

            return result;
        }

        /// <summary>
        /// Builds the server query for one object type; criteria start as null and are filled only
        /// when the client sent a list.
        /// </summary>
        private Braroren.Open.Server.Devices.AbstractDevices.ADataContract.GetSchedulationDefinitionRequest ConvertFrom(GetSchedulationDefinition toConvert)
        {
            Braroren.Open.Server.Devices.AbstractDevices.ADataContract.GetSchedulationDefinitionRequest result = null;

            if (toConvert != null)
            {
                result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.GetSchedulationDefinitionRequest((AutomationItemType) toConvert.ObjectType, null);

                if (toConvert.Criterias != null)
                {
                    // Each criterion copies only its name and value, keeping the order.
                    result.Criterias = toConvert.Criterias.ConvertAll(
                        delegate(Criteria criteria) {
                                                       return new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Criterion(criteria.Name, criteria.Value);
                                                   }
                        );
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the update result: each returned definition operation goes through ConvertTo,
        /// and the ResultContainer goes through ObjectConverter.
        /// </summary>
        private UpdateSchedulationDefinitionsResult ConvertTo(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateSchedulationDefinitionsResult toConvert)
        {
            UpdateSchedulationDefinitionsResult result = null;

            if (toConvert != null)
            {
                // SchedulationDefinitions is converted without a null check, so a null list throws
                // here, inside the caller's try.
                result = new UpdateSchedulationDefinitionsResult() {Definitions = toConvert.SchedulationDefinitions.ConvertAll(def => ConvertTo(def)), RequestResult = (ContractsV2.ResultContainer)ObjectConverter.ConvertTo(toConvert.Result)};
            }

            return result;
        }

        /// <summary>
        /// Operation is written as the enum's int, matching the cast in
        /// ConvertFrom(SchedulationDefinitionOperation).
        /// </summary>
        private ContractsV2.SchedulationDefinitionOperation ConvertTo(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionOperation toConvert)
        {
            ContractsV2.SchedulationDefinitionOperation result = null;

            if (toConvert != null)
            {
                result = new ContractsV2.SchedulationDefinitionOperation(ConvertTo(toConvert.Definition), (int)toConvert.Operation);
            }

            return result;
        }

        /// <summary>
        /// Argument order differs from the server constructor: here Action comes before Type.
        /// </summary>
        private ContractsV2.SchedulationDefinition ConvertTo(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition toConvert)
        {
            ContractsV2.SchedulationDefinition result = null;

            if (toConvert != null)
            {
                result = new ContractsV2.SchedulationDefinition(toConvert.Id, (int)toConvert.Action, (int)toConvert.Type, ConvertTo(toConvert.Trigger));
            }

            return result;
        }

        /// <summary>
        /// Turns a trigger business object into the Ice form: a serialized id, optional exceptions
        /// and a string map with every property, defaults included.
        /// </summary>
        private ContractsV2.TriggerDefinition ConvertTo(ScheduledTriggerBO toConvert)
        {
            ContractsV2.TriggerDefinition result = null;

            if (toConvert != null)
            {
                result = new TriggerDefinition();

                // TriggerExceptions stays unset when the business object has none, matching the
                // handling in ConvertFrom.
                if (toConvert.TriggerExceptions != null)
                {
                    var exceptionList = toConvert.TriggerExceptions.ConvertAll(exp => ConvertTo(exp));

                    result.TriggerExceptions = exceptionList;
                }

                result.Id = m_Serializer.Serialize(toConvert.Id);
                // Both dates are marked Local without changing their clock value before
                // serializing. DaysString is copied as is instead of going through the serializer,
                // and ConvertFrom parses it back as ';'-separated integers.
                result.Properties = new Dictionary<string, string>
                                        {
                                            {"Activated", m_Serializer.Serialize(toConvert.Activated)},
                                            {"BeginDate", 
                                            m_Serializer.Serialize(DateTime.SpecifyKind(toConvert.BeginDate,DateTimeKind.Local))},
                                            {"DatePart", m_Serializer.Serialize(toConvert.DatePart)},
                                            {"DaysString", toConvert.DaysString},
                                            {"EndDate", 
                                            m_Serializer.Serialize(DateTime.SpecifyKind(toConvert.EndDate,DateTimeKind.Local))},
                                            {"EphemerideMode", m_Serializer.Serialize(toConvert.EphemerideMode)},
                                            {"HourOffset", m_Serializer.Serialize(toConvert.HourOffset)},
                                            {"MinuteOffset", m_Serializer.Serialize(toConvert.MinuteOffset)},
                                            {"NumberOfExecutions", m_Serializer.Serialize(toConvert.NumberOfExecutions)},
                                            {"RankDay", m_Serializer.Serialize(toConvert.RankDay)},
                                            {"Recursivity", m_Serializer.Serialize(toConvert.Recursivity)},
                                            {"Step", m_Serializer.Serialize(toConvert.Step)},
                                            {"Interval", m_Serializer.Serialize(toConvert.Interval)},
                                            {"Target", m_Serializer.Serialize(toConvert.Target)}
                                        };
            }

            return result;
        }

        /// <summary>
        /// Null maps to null; both dates are marked Local before serializing, as in the trigger
        /// properties.
        /// </summary>
        private ContractsV2.TriggerException ConvertTo(TriggerExceptionBO toConvert)
        {
            return toConvert == null ? null : new ContractsV2.TriggerException(
                m_Serializer.Serialize(toConvert.TriggerId), 
                m_Serializer.Serialize(DateTime.SpecifyKind(toConvert.ExceptionDateTime, DateTimeKind.Local)),  
                m_Serializer.Serialize(DateTime.SpecifyKind(toConvert.UserDateTime,DateTimeKind.Local)), 
                (int)toConvert.ExceptionType,
                toConvert.Id);
        }

        /// <summary>
        /// Converts the get result; definitions stay unset when the business object has none, and
        /// the ResultContainer goes through ObjectConverter.
        /// </summary>
        private GetSchedulationDefinitionsResult ConvertTo(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionsResult toConvert)
        {
            GetSchedulationDefinitionsResult result = null;

            if (toConvert != null)
            {
                result = new GetSchedulationDefinitionsResult();
                if (toConvert.SchedulationDefinitions != null)
                {
                    result.SchedulationDefinitions = toConvert.SchedulationDefinitions.ConvertAll(sD => ConvertTo(sD));
                }
                result.RequestResult = (ContractsV2.ResultContainer)ObjectConverter.ConvertTo(toConvert.Result);
            }

            return result;
        }
    }
}
