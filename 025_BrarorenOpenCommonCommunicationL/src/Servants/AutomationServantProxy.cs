/*
 * Wraps a remote automation proxy so callers can read and change automations, house status,
 * scheduled instances, schedulation definitions and extended notifications, and re-raises
 * server-pushed changes as .NET events. Each operation builds a request object, calls the remote
 * proxy, compares the returned error code with ErrorCode.NoError and passes failures to an
 * ExceptionManager helper. Most operations run inside m_Session.ExecuteAction, while
 * GetSequenceNotifications and SendAction call the proxy directly. Convenience methods serialize
 * typed values into Criteria lists or AutomationAction parameters and funnel into a few shared
 * methods. ProcessServerEvents dispatches incoming events by runtime type, and Clean drops the
 * proxy reference, so it belongs at the end of the object's use.
 */
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Exceptions;
using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using System;
using System.Collections.Generic;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Servants
{
    public class AutomationServantProxy : IServantProxy
    {
        #region Private Members

        /// <summary>
        /// Shared by all instances; turns typed values into strings for Criteria values and
        /// AutomationAction parameters, and turns the "HouseStatus" property string back into a
        /// HouseStatus.
        /// </summary>
        private static readonly GenericSerializer SERIALIZER = new GenericSerializer();

        /// <summary>
        /// Every call routed through ExecuteAction goes through this session, so the session
        /// decides how a remote call is wrapped.
        /// </summary>
        private readonly ClientSession m_Session;
        /// <summary>
        /// Left writable because Clean sets it to null; all remote calls in this class read it at
        /// call time.
        /// </summary>
        private AutomationServantPrx m_AutomationServantPrx;

        #endregion

        #region Constructors

        /// <summary>
        /// Stores both references as given, without null checks; the session and proxy are used on
        /// every later call.
        /// </summary>
        public AutomationServantProxy(ClientSession session, AutomationServantPrx automationServant)
        {
            m_Session = session;
            m_AutomationServantPrx = automationServant;
        }

        /// <summary>
        /// Ice's checkedCast asks the server to confirm the object's type and yields null when it
        /// does not match; that result is stored unchanged by the main constructor.
        /// </summary>
        public AutomationServantProxy(ClientSession session, Ice.ObjectPrx automationServant)
            : this(session, AutomationServantPrxHelper.checkedCast(automationServant))
        {
        }

        #endregion

        #region Public Methods

        #region Get values

        /// <summary>
        /// Uses the parameterless remote call, so the server chooses which automations to return;
        /// failures go to the helper that receives the whole result rather than only RequestResult.
        /// </summary>
        public List<AutomationProperties> GetAllAutomationsProperties()
        {
            return m_Session.ExecuteAction<List<AutomationProperties>>(() =>
            {
                var result = m_AutomationServantPrx.GetAllAutomationProperties();

                if (result.RequestResult.ErrorCode != (int)ErrorCode.NoError)
                {
                    ExceptionManager.ThrowAutomationsPropertiesException(result);
                    // C# needs a value on this path because flow analysis can't see that the
                    // helper throws; a caller sees null only if the helper returns normally.
                    return null;
                }

                return result.AutomationPropertiesResponse;
            });
        }

        /// <summary>
        /// sequenceId becomes the request Id and the flag sets WithServerProperties; GetHouseStatus
        /// relies on this with Id 0 and true to read the server-side "HouseStatus" property.
        /// </summary>
        public AutomationProperties GetAutomationProperties(int sequenceId, bool isHouseStatusRequest)
        {
            return m_Session.ExecuteAction<AutomationProperties>(() =>
            {
                var request = new GetAutomationPropertiesRequest { Id = sequenceId, WithServerProperties = isHouseStatusRequest };

                var result = m_AutomationServantPrx.GetAutomationProperties(request);

                if (result.RequestResult.ErrorCode != (int)ErrorCode.NoError)
                {
                    ExceptionManager.ThrowMethodException(result.RequestResult);
                    return null;
                }

                return result.AutomationPropertiesResponse;
            });
        }

        /// <summary>
        /// WithSequenceProperties is fixed to true here, so only the server properties can be
        /// switched off by the caller.
        /// </summary>
        public List<AutomationProperties> GetAutomationsProperties(List<int> sequenceIds, bool withHouseStatus)
        {
            return m_Session.ExecuteAction<List<AutomationProperties>>(() =>
            {
                var request = new GetAutomationsPropertiesRequest
                {
                    SequenceIds = sequenceIds,
                    WithSequenceProperties = true,
                    WithServerProperties = withHouseStatus
                };

                var result = m_AutomationServantPrx.GetAutomationsProperties(request);

                if (result.RequestResult.ErrorCode != (int)ErrorCode.NoError)
                {
                    ExceptionManager.ThrowAutomationsPropertiesException(result);
                    return null;
                }

                return result.AutomationPropertiesResponse;
            });
        }

        /// <summary>
        /// Derives the status from the automation properties of Id 0: the "HouseStatus" entry is
        /// deserialized and returned. For example, Properties holding "HouseStatus" returns the
        /// deserialized value, while an empty dictionary or one without that key raises
        /// UnknownError.
        /// </summary>
        public HouseStatus GetHouseStatus()
        {
            // This AtHome default reaches the caller only if a throw helper below returns instead
            // of throwing.
            var houseStatus = HouseStatus.AtHome;
            var automationProps = GetAutomationProperties(0, true);
            // A null result, null Properties or an empty dictionary are all treated as the same
            // failure.
            if (automationProps != null && automationProps.Properties != null && automationProps.Properties.Count > 0)
            {
                string status;
                if (automationProps.Properties.TryGetValue("HouseStatus", out status))
                {
                    houseStatus = SERIALIZER.Deserialize<HouseStatus>(status);
                }
                else
                {
                    ExceptionManager.ThrowCommunicationException((int)ErrorCode.UnknownError);
                }
            }
            else
            {
                ExceptionManager.ThrowCommunicationException((int)ErrorCode.UnknownError);
            }

            return houseStatus;
        }

        /// <summary>
        /// Same query as GetSequenceInstances(int) but for the HouseStatus automation type; the
        /// count travels as a serialized string criterion.
        /// </summary>
        public List<Instance> GetHouseStatusInstances(int numberOfInstances)
        {
            var criterias = new List<Criteria>
            {
                new Criteria("NumberOfInstances", SERIALIZER.Serialize(numberOfInstances))					
            };
            return GetSequenceInstances(AutomationType.HouseStatus, criterias);
        }

        /// <summary>
        /// Passes the caller's request through untouched and returns the scheduled objects without
        /// flattening their instances, unlike the private GetSequenceInstances.
        /// </summary>
        public List<ScheduledObject> GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectsRequest)
        {
            return m_Session.ExecuteAction<List<ScheduledObject>>(() =>
            {
                var result = m_AutomationServantPrx.GetScheduledObjects(scheduledObjectsRequest);

                if (result.RequestResult.ErrorCode != (int)ErrorCode.NoError)
                {
                    ExceptionManager.ThrowGetScheduledObjectsException(result);
                    return null;
                }

                return result.Response.ScheduledInstances;
            });
        }

        public List<Instance> GetSequenceInstances(int numberOfInstances)
        {
            var criterias = new List<Criteria>
            {
                new Criteria("NumberOfInstances", SERIALIZER.Serialize(numberOfInstances))					
            };
            return GetSequenceInstances(AutomationType.Sequence, criterias);
        }

        /// <summary>
        /// Adds an Id criterion in front of the count; for sequenceId 5 and numberOfInstances 3 the
        /// criteria are Id = serialized 5 and NumberOfInstances = serialized 3.
        /// </summary>
        public List<Instance> GetSequenceInstancesById(int sequenceId, int numberOfInstances)
        {
            var criterias = new List<Criteria>
            {
                new Criteria("Id", SERIALIZER.Serialize(sequenceId)),
                new Criteria("NumberOfInstances", SERIALIZER.Serialize(numberOfInstances))
            };

            return GetSequenceInstances(AutomationType.Sequence, criterias);
        }

        /// <summary>
        /// Sends exactly one GetScheduledObject for the given type and criteria, then merges the
        /// instances of every returned scheduled object into one list. With two returned objects
        /// holding 2 and 3 instances, the caller gets a single list of 5 in server order.
        /// </summary>
        private List<Instance> GetSequenceInstances(AutomationType type, List<Criteria> criterias)
        {
            return m_Session.ExecuteAction<List<Instance>>(() =>
            {
                var request = new GetScheduledObjectsRequest
                {
                    GetScheduledObjects = new List<GetScheduledObject>
					{
						new GetScheduledObject((int) type, criterias)
					}
                };

                var result = m_AutomationServantPrx.GetScheduledObjects(request);

                if (result.RequestResult.ErrorCode != (int)ErrorCode.NoError)
                {
                    ExceptionManager.ThrowGetScheduledObjectsException(result);
                    return null;
                }

                var objects = result.Response.ScheduledInstances;

                // A fresh list is built so callers receive plain instances instead of the
                // per-object grouping of the response.
                var instancesList = new List<Instance>();

                objects.ForEach(so => instancesList.AddRange(so.Instances));

                return instancesList;
            });
        }

        /// <summary>
        /// Calls the proxy directly instead of through m_Session.ExecuteAction, so whatever
        /// handling the session wraps around remote calls does not apply here.
        /// </summary>
        public List<ExtendedNotificationData> GetSequenceNotifications()
        {
            var result = m_AutomationServantPrx.GetSequenceNotifications();

            if (result.RequestResult.ErrorCode != (int)ErrorCode.NoError)
            {
                ExceptionManager.ThrowGetSequenceNotificationsException(result);
                return null;
            }

            return result.SequenceNotificationsResponse.ExtendedNotificationsData;
        }

        #endregion

        #region Set values

        /// <summary>
        /// Calls the proxy directly, outside ExecuteAction, and checks ActionResult rather than a
        /// RequestResult. SetHouseStatus, SetSequenceMode and SetSequenceState all end here.
        /// </summary>
        public MethodResult SendAction(AutomationAction automationAction)
        {
            var request = new SendAutomationActionRequest { Action = automationAction };

            var result = m_AutomationServantPrx.SendAction(request);

            if (result.ActionResult.ErrorCode != (int)ErrorCode.NoError)
            {
                ExceptionManager.ThrowMethodException(result.ActionResult);
                return null;
            }

            return result.ActionResponse.Result;
        }

        /// <summary>
        /// The batch variant runs through the session and returns the response's Results list;
        /// failures go to the helper given the whole result.
        /// </summary>
        public List<MethodResult> SendActions(List<AutomationAction> automationActions)
        {
            return m_Session.ExecuteAction<List<MethodResult>>(() =>
            {
                var request = new SendAutomationActionsRequest
                {
                    Actions = automationActions
                };

                var result = m_AutomationServantPrx.SendActions(request);

                if (result.ActionResult.ErrorCode != (int)ErrorCode.NoError)
                {
                    ExceptionManager.ThrowSendActionsException(result);
                    return null;
                }

                return result.ActionResponse.Results;
            });
        }

        /// <summary>
        /// The button enum is sent as its integer value because the response contract carries
        /// ResponseButton as an int.
        /// </summary>
        public void SendExtendedNotificationResponse(string notificationId, NotificationButton responseButton)
        {
            m_Session.ExecuteAction(() =>
            {
                var request = new SendExtendedNotificationResponseRequest
                {
                    NotificationResponse =
                        new ExtendedNotificationResponse { NotificationId = notificationId, ResponseButton = (int)responseButton }
                };

                var result = m_AutomationServantPrx.SendExtendedNotificationResponse(request);

                // For these void operations the remote call returns the request result itself, so
                // its ErrorCode is checked directly.
                if (result.ErrorCode != (int)ErrorCode.NoError)
                    ExceptionManager.ThrowMethodException(result);
            });
        }

        /// <summary>
        /// Sends the caller's list as given; the response is built in one request rather than one
        /// call per notification.
        /// </summary>
        public void SendExtendedNotificationsResponse(List<ExtendedNotificationResponse> notificationResponse)
        {
            m_Session.ExecuteAction(() =>
            {
                var request = new SendExtendedNotificationsResponseRequest
                {
                    NotificationResponses = notificationResponse
                };

                var result = m_AutomationServantPrx.SendExtendedNotificationsResponse(request);

                if (result.ErrorCode != (int)ErrorCode.NoError)
                    ExceptionManager.ThrowMethodException(result);
            });
        }

        /// <summary>
        /// Parameter key 0 carries the serialized status; the MethodResult returned by SendAction
        /// is discarded, so only a thrown error reports failure.
        /// </summary>
        public void SetHouseStatus(HouseStatus houseStatus)
        {
            var automationAction = new AutomationAction
                {
                    MethodName = "SetHouseStatus",
                    Parameters = new Dictionary<int, string> { { 0, SERIALIZER.Serialize(houseStatus) } }
                };

            SendAction(automationAction);
        }

        /// <summary>
        /// Batch counterpart of SetScheduledInstanceState; the list is placed in InstancesToModify
        /// unchanged.
        /// </summary>
        public void SetScheduledInstancesState(List<Instance> scheduledInstances)
        {
            m_Session.ExecuteAction(() =>
            {
                var request = new SetScheduledInstancesStateRequest { InstancesToModify = scheduledInstances };

                var result = m_AutomationServantPrx.SetScheduledInstancesState(request);

                if (result.ErrorCode != (int)ErrorCode.NoError)
                    ExceptionManager.ThrowMethodException(result);
            });
        }

        public void SetScheduledInstanceState(Instance scheduledInstance)
        {
            m_Session.ExecuteAction(() =>
            {
                var request = new SetScheduledInstanceStateRequest { InstanceToModify = scheduledInstance };

                var result = m_AutomationServantPrx.SetScheduledInstanceState(request);

                if (result.ErrorCode != (int)ErrorCode.NoError)
                    ExceptionManager.ThrowMethodException(result);
            });

        }

        /// <summary>
        /// Id selects the sequence and parameter 0 holds the serialized mode; the method name
        /// string is what the server dispatches on.
        /// </summary>
        public void SetSequenceMode(int sequenceId, SequenceMode sequenceMode)
        {
            var automationAction = new AutomationAction
                {
                    MethodName = "SetSequenceMode",
                    Id = sequenceId,
                    Parameters = new Dictionary<int, string> { { 0, SERIALIZER.Serialize(sequenceMode) } }
                };

            SendAction(automationAction);
        }

        /// <summary>
        /// Goes out under the method name "ExecuteSequenceAction", not a name matching this method,
        /// with the serialized state as parameter 0.
        /// </summary>
        public void SetSequenceState(int sequenceId, SequenceState sequenceState)
        {
            var automationAction = new AutomationAction
                {
                    MethodName = "ExecuteSequenceAction",
                    Id = sequenceId,
                    Parameters = new Dictionary<int, string> { { 0, SERIALIZER.Serialize(sequenceState) } }
                };

            SendAction(automationAction);
        }

        #endregion

        #region Schedulation definition methods

        /// <summary>
        /// Requests both Sequence and HouseStatus definitions in one call; a null criteria list
        /// leaves each type unfiltered.
        /// </summary>
        public List<SchedulationDefinition> GetAllSchedulationDefinitions()
        {
            var request = new GetSchedulationDefinitionsRequest(
                new List<GetSchedulationDefinition>
				{
					new GetSchedulationDefinition((int)AutomationType.Sequence, null),
					new GetSchedulationDefinition((int)AutomationType.HouseStatus, null),
				});

            return GetSchedulationDefinitions(request);
        }

        public List<SchedulationDefinition> GetAllHouseStatusSchedulationDefinitions()
        {
            var request = new GetSchedulationDefinitionsRequest(
                new List<GetSchedulationDefinition>
				{
					new GetSchedulationDefinition((int)AutomationType.HouseStatus, null)
				});

            return GetSchedulationDefinitions(request);
        }

        public List<SchedulationDefinition> GetAllSequenceSchedulationDefinitions()
        {
            var request = new GetSchedulationDefinitionsRequest(
                new List<GetSchedulationDefinition>
				{
					new GetSchedulationDefinition((int)AutomationType.Sequence, null)
				});

            return GetSchedulationDefinitions(request);
        }

        /// <summary>
        /// Filters Sequence definitions by the sequence Id through the private builder below.
        /// </summary>
        public List<SchedulationDefinition> GetSequenceSchedulationDefinitions(int sequenceId)
        {
            return GetSchedulationDefinitions(sequenceId, AutomationType.Sequence);
        }

        /// <summary>
        /// The int is used as the Id criterion for HouseStatus definitions, the same way a sequence
        /// Id is used for sequences.
        /// </summary>
        public List<SchedulationDefinition> GetHouseStatusSchedulationDefinitions(int houseStatus)
        {
            return GetSchedulationDefinitions(houseStatus, AutomationType.HouseStatus);
        }

        /// <summary>
        /// Builds a single-entry request whose only criterion is Id. For example,
        /// GetHouseStatusSchedulationDefinitions(2) yields type HouseStatus with Id = serialized 2.
        /// </summary>
        private List<SchedulationDefinition> GetSchedulationDefinitions(int objectId, AutomationType type)
        {
            var request = new GetSchedulationDefinitionsRequest(
                new List<GetSchedulationDefinition>
				{
					new GetSchedulationDefinition((int)type,
						new List<Criteria>
						{
							new Criteria("Id", SERIALIZER.Serialize(objectId))
						})
				});

            return GetSchedulationDefinitions(request);
        }

        /// <summary>
        /// Every definition query in this class ends here; callers may also pass a request
        /// combining several types and criteria.
        /// </summary>
        public List<SchedulationDefinition> GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request)
        {
            return m_Session.ExecuteAction<List<SchedulationDefinition>>(() =>
            {
                var result = m_AutomationServantPrx.GetSchedulationDefinitions(request);

                if (result.RequestResult.ErrorCode != (int)ErrorCode.NoError)
                {
                    ExceptionManager.ThrowGetSchedulationDefinitionsException(result);
                    return null;
                }

                return result.SchedulationDefinitions;
            });
        }

        /// <summary>
        /// Sends all operations in one request and returns the definitions the server reports back,
        /// rather than the input list.
        /// </summary>
        public List<SchedulationDefinitionOperation> UpdateSchedulationDefinitions(List<SchedulationDefinitionOperation> schedulationDefinitionOperations)
        {
            return m_Session.ExecuteAction<List<SchedulationDefinitionOperation>>(() =>
            {
                var request = new UpdateSchedulationDefinitionsRequest(schedulationDefinitionOperations);

                var result = m_AutomationServantPrx.UpdateSchedulationDefinitions(request);

                if (result.RequestResult.ErrorCode != (int)ErrorCode.NoError)
                {
                    ExceptionManager.ThrowUpdateSchedulationDefinitionsException(result);
                    return null;
                }

                return result.Definitions;
            });
        }

        /// <summary>
        /// Single-operation form of UpdateSchedulationDefinitions, returning the server's
        /// Definition for that one operation.
        /// </summary>
        public SchedulationDefinitionOperation UpdateSchedulationDefinition(SchedulationDefinitionOperation schedulationDefinition)
        {
            return m_Session.ExecuteAction<SchedulationDefinitionOperation>(() =>
            {
                var request = new UpdateSchedulationDefinitionRequest(schedulationDefinition);

                var result = m_AutomationServantPrx.UpdateSchedulationDefinition(request);

                if (result.RequestResult.ErrorCode != (int)ErrorCode.NoError)
                {
                    ExceptionManager.ThrowUpdateSchedulationDefinitionException(result);
                    return null;
                }

                return result.Definition;
            });
        }

        #endregion

        #endregion

        #region Public Events

        /// <summary>
        /// Raised by ProcessAutomationPropertiesChangedServerEvent with the full list carried by
        /// the server event.
        /// </summary>
        public event EventHandler<AutomationsPropertiesEventArgs> AutomationItemsPropertiesChanged;

        private void FireAutomationItemsPropertiesChangedEvent(List<AutomationProperties> automationProperties)
        {
            if (AutomationItemsPropertiesChanged != null)
            {
                AutomationItemsPropertiesChanged(this, new AutomationsPropertiesEventArgs(automationProperties));
            }
        }

        /// <summary>
        /// Raised once for each HouseStatus item that carries a "HouseStatus" property in a
        /// properties-changed server event.
        /// </summary>
        public event EventHandler<HouseStatusEventArgs> HouseStatusChanged;

        private void FireHouseStatusChangedEvent(HouseStatus houseStatus)
        {
            if (HouseStatusChanged != null)
            {
                HouseStatusChanged(this, new HouseStatusEventArgs(houseStatus));
            }
        }

        /// <summary>
        /// Raised from ExtendedNotificationDoneServerEvent with the notification ids it carries.
        /// </summary>
        public event EventHandler<NotificationsDoneEventArgs> NotificationsDone;

        private void FireNotificationsDoneEvent(List<string> notificationIds)
        {
            if (NotificationsDone != null)
            {
                NotificationsDone(this, new NotificationsDoneEventArgs(notificationIds));
            }
        }

        /// <summary>
        /// Backing field for the custom NotificationsRaised accessors; raising goes through this
        /// field.
        /// </summary>
        private event EventHandler<NotificationsEventArgs> m_notificationsRaised;

        public event EventHandler<NotificationsEventArgs> NotificationsRaised
        {
            // Because the handler is added only while the field is null, just one subscriber is
            // kept at a time; a second add is silently ignored until the first handler is removed.
            add {
                // Avoid several subscription to the same notification
                if (m_notificationsRaised == null)
                    m_notificationsRaised += value;
            }
            remove {
                m_notificationsRaised -= value;
            }
        }

        /// <summary>
        /// Invoked for ServerNotificationRaisedServerEvent with its NotificationsData list passed
        /// on as is.
        /// </summary>
        private void FireNotificationsRaisedEvent(List<ExtendedNotificationData> notifications)
        {
            if (m_notificationsRaised != null)
            {
                m_notificationsRaised(this, new NotificationsEventArgs(notifications));
            }
        }

        /// <summary>
        /// Raised with the instances from a ScheduledInstanceChangedServerEvent.
        /// </summary>
        public event EventHandler<ScheduledInstancesEventArgs> ScheduledInstancesChanged;

        private void FireScheduledInstancesChangedEvent(List<Instance> scheduledInstances)
        {
            if (ScheduledInstancesChanged != null)
            {
                ScheduledInstancesChanged(this, new ScheduledInstancesEventArgs(scheduledInstances));
            }
        }

        /// <summary>
        /// Raised with the operations from a SchedulationDefinitionChangedServerEvent.
        /// </summary>
        public event EventHandler<SchedulationDefinitionsEventArgs> SchedulationDefinitionsChanged;

        private void FireSchedulationDefinitionsChangedEvent(List<SchedulationDefinitionOperation> schedulationDefinitionOperation)
        {
            if (SchedulationDefinitionsChanged != null)
            {
                SchedulationDefinitionsChanged(this, new SchedulationDefinitionsEventArgs(schedulationDefinitionOperation));
            }
        }

        #endregion

        /// <summary>
        /// Fixed name through IServantProxy; it does not depend on the wrapped proxy.
        /// </summary>
        public string ServantIdentity
        {
            get
            {
                return "AutomationServant";
            }
        }

        /// <summary>
        /// A null sequence is ignored. Each event is tested against five types in a fixed order,
        /// the first match is handled and continue skips the rest; events of any other type pass
        /// through with no effect.
        /// </summary>
        public void ProcessServerEvents(IEnumerable<ServerEvent> serverEvents)
        {
            if (serverEvents == null)
                return;

            foreach (var serverEvent in serverEvents)
            {
                var automationPropertiesEvent = serverEvent as AutomationPropertiesChangedServerEvent;
                if (automationPropertiesEvent != null)
                {
                    ProcessAutomationPropertiesChangedServerEvent(automationPropertiesEvent);
                    continue;
                }

                var notificationRaised = serverEvent as ServerNotificationRaisedServerEvent;
                if (notificationRaised != null)
                {
                    FireNotificationsRaisedEvent(notificationRaised.NotificationsData);
                    continue;
                }

                var extendedNotificationDone = serverEvent as ExtendedNotificationDoneServerEvent;
                if (extendedNotificationDone != null)
                {
                    FireNotificationsDoneEvent(extendedNotificationDone.NotificationIds);
                    continue;
                }

                var scheduledInstanceChanged = serverEvent as ScheduledInstanceChangedServerEvent;
                if (scheduledInstanceChanged != null)
                {
                    FireScheduledInstancesChangedEvent(scheduledInstanceChanged.Instances);
                    continue;
                }

                var schedulationDefinitionChanged = serverEvent as SchedulationDefinitionChangedServerEvent;
                if (schedulationDefinitionChanged != null)
                {
                    FireSchedulationDefinitionsChangedEvent(schedulationDefinitionChanged.Operations);
                    continue;
                }
            }
        }

        /// <summary>
        /// Empty or null lists raise nothing. Otherwise each HouseStatus item with a "HouseStatus"
        /// key raises HouseStatusChanged first, then one AutomationItemsPropertiesChanged carries
        /// the whole list; three items with one house-status entry give one status event followed
        /// by one list event of three.
        /// </summary>
        private void ProcessAutomationPropertiesChangedServerEvent(AutomationPropertiesChangedServerEvent automationPropertiesEvent)
        {
            var automationProperies = automationPropertiesEvent.AutomationProperties;
            if (automationProperies != null && automationProperies.Count > 0)
            {
                // At first search HouseStatus and indicate the change
                foreach (var props in automationProperies)
                {
                    // Both the type and the key must match; a HouseStatus item without the key is
                    // still included in the later list event.
                    if (props.Type == (int)AutomationType.HouseStatus && props.Properties.ContainsKey("HouseStatus"))
                    {
                        var houseStatus = SERIALIZER.Deserialize<HouseStatus>(props.Properties["HouseStatus"]);
                        FireHouseStatusChangedEvent(houseStatus);
                    }
                }

                FireAutomationItemsPropertiesChangedEvent(automationProperies);
            }
        }

        /// <summary>
        /// Only the proxy reference is cleared; the session and event subscriptions stay as they
        /// are.
        /// </summary>
        public void Clean()
        {
            m_AutomationServantPrx = null;
        }
    }
}
