/*
 * Wraps the remote device servant on the client side. It reads device properties and the security
 * status, sends device actions, and raises .NET events for property and security changes pushed by
 * the server. Each request runs as a lambda inside the session's ExecuteAction. A nonzero error
 * code is passed to ExceptionManager; otherwise the payload is returned unchanged from the
 * response. Single-device and status calls report failure through ThrowMethodException, while the
 * list calls hand the whole result to dedicated ExceptionManager methods. ProcessServerEvents
 * dispatches a batch of server events to the two Fire methods, and Clean nulls the remote proxy.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Exceptions;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Servants
{
    public class DeviceServantProxy : IServantProxy
    {

        /// <summary>
        /// Session that all requests go through; fixed at construction.
        /// </summary>
        private readonly ClientSession m_Session;
        /// <summary>
        /// Typed remote proxy; Clean sets it to null.
        /// </summary>
        private DeviceServantPrx m_DeviceServantPrx;

        public DeviceServantProxy(ClientSession session, DeviceServantPrx deviceServant)
        {
            m_Session = session;
            m_DeviceServantPrx = deviceServant;

        }

        /// <summary>
        /// checkedCast yields null if the remote object does not support the DeviceServant
        /// interface, leaving the proxy field null.
        /// </summary>
        public DeviceServantProxy(ClientSession session, Ice.ObjectPrx deviceServant)
            : this(session, DeviceServantPrxHelper.checkedCast(deviceServant))
        {
        }
        


        /// <summary>
        /// Retrieves all device properties from the connected server
        /// </summary>
        /// <returns>Returns a list of device properties from the connected server</returns>
        public List<DeviceProperties> GetAllDeviceProperties()
        {
            return m_Session.ExecuteAction(() =>
            {

                var devicesResult = m_DeviceServantPrx.GetAllDevicesProperties();

                if (devicesResult.RequestResult.ErrorCode != 0)
                {
                    // The whole result goes to ThrowDevicesPropertiesException rather than just
                    // RequestResult. If that call returns, the caller gets null.
                    ExceptionManager.ThrowDevicesPropertiesException(devicesResult);
                    return null;
                }

                // The list from the response is returned directly, not copied.
                return devicesResult.DevicePropertiesResponse.Properties;
            });

        }


        /// <summary>
        /// Retrieves the properties for a specific device from the connected server
        /// </summary>
        public DeviceProperties GetDeviceProperties(string deviceId, bool includeMetadata)
        {
            return m_Session.ExecuteAction(() =>
            {
                // Both arguments are forwarded without checks, so a null or empty deviceId reaches
                // the server as it is.
                var getDevicePropertiesRequest = new GetDevicePropertiesRequest
                                                     {
                                                         DeviceId = deviceId,
                                                         IncludeMetadata = includeMetadata
                                                     };
            
                var devicesResult = m_DeviceServantPrx.GetDeviceProperties(getDevicePropertiesRequest);

                if (devicesResult.RequestResult.ErrorCode != 0)
                {
                    // If ThrowMethodException returns instead of throwing, the caller receives
                    // null.
                    ExceptionManager.ThrowMethodException(devicesResult.RequestResult);
                    return null;
                }

                // Only the inner Properties object is returned; the rest of the response is
                // dropped.
                return devicesResult.DeviceProperties.Properties;
                
            });
            
        }


        /// <summary>
        /// Retrieves a list of device properties for a list of devices
        /// </summary>
        public List<DeviceProperties> GetDevicesProperties(List<string> deviceUrns, bool includeMetadata)
        {
            return m_Session.ExecuteAction(() =>
            {

                // The caller's list is sent as given, with no checks for null, empty or duplicate
                // ids.
                var getDevicePropertiesRequest = new GetDevicesPropertiesRequest
                                                     {
                                                         DeviceIds = deviceUrns, 
                                                         IncludeMetadata = includeMetadata
                                                     };
            
                var devicesResult = m_DeviceServantPrx.GetDevicesProperties(getDevicePropertiesRequest);

                if (devicesResult.RequestResult.ErrorCode != 0)
                {
                    // As in GetAllDeviceProperties, a failure hands the whole result to
                    // ThrowDevicesPropertiesException.
                    ExceptionManager.ThrowDevicesPropertiesException(devicesResult);
                    return null;
                }

                return devicesResult.DevicePropertiesResponse.Properties;
            });

        }


        /// <summary>
        /// Retrieves the current state of the internal security system from the connected server
        /// </summary>
        /// <returns>Returns the security status information.</returns>
        public SecurityStatusData GetSecurityStatus()
        {
            return m_Session.ExecuteAction(() =>
            {
                var resultObj = m_DeviceServantPrx.GetSecurityStatus();

                if (resultObj.RequestResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(resultObj.RequestResult);
                    return null;
                }

                // The status object is returned as received; a zero ErrorCode is the only check
                // made.
                return resultObj.SecurityStatusInfo;
            });

        }


        /// <summary>
        /// Sends an action for a device to the connected server
        /// </summary>
        public MethodResult SendAction(DeviceAction deviceAction)
        {
            
            return m_Session.ExecuteAction(() =>
            {
                var sendActionRequest = new SendDeviceActionRequest {Action = deviceAction};
                var resultObj = m_DeviceServantPrx.SendAction(sendActionRequest);

                // Action calls report their status in ActionResult rather than RequestResult.
                if (resultObj.ActionResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(resultObj.ActionResult);
                    return null;
                }

                // On success, the single MethodResult is taken from ActionResponse.
                return resultObj.ActionResponse.Result;
            });
        }


        /// <summary>
        /// Sends multiple actions for multiple devices to the connected server
        /// </summary>
        public List<MethodResult> SendActions(List<DeviceAction> deviceActions)
        {
            return m_Session.ExecuteAction(() =>
            {
                // All actions travel in one request, so they cost a single remote call.
                var sendDevicesActionsRequest = new SendDeviceActionsRequest {DeviceActions = deviceActions};
                var resultObj = m_DeviceServantPrx.SendActions(sendDevicesActionsRequest);

                if (resultObj.ActionResult.ErrorCode != 0)
                {
                    // ThrowSendActionsException gets the whole result. If it returns, the caller
                    // gets null instead of the per-action results.
                    ExceptionManager.ThrowSendActionsException(resultObj);
                    return null;
                }

                // Results are returned as the server lists them; nothing here matches them to
                // deviceActions by index.
                return resultObj.ActionResponse.Results;
            });

        }


        #region Events


        #region DevicesPropertiesChanged


        public event EventHandler<DevicesPropertiesEventArgs> DevicesPropertiesChanged;


        private void FireDevicesPropertiesChangedEvent(List<DeviceProperties> devicesProperties)
        {
            // The null check avoids a NullReferenceException when no handler is subscribed.
            if (DevicesPropertiesChanged != null)
            {
                DevicesPropertiesChanged(this, new DevicesPropertiesEventArgs(devicesProperties));
            }
        }
        #endregion


        #region SecurityStatusChanged


        public event EventHandler<SecurityStatusEventArgs> SecurityStatusChanged;


        private void FireSecurityStatusChangedEvent(SecurityStatusData securityStatus)
        {
            // Same guard as above: an event with no subscribers is simply not raised.
            if (SecurityStatusChanged != null)
            {
                SecurityStatusChanged(this, new SecurityStatusEventArgs(securityStatus));
            }
        }
        #endregion
        #endregion


        #region IServantProxy
        

        public string ServantIdentity
        {
            get { return "DeviceServant"; }
        }


        /// <summary>
        /// Processes server events corresponding to the proxy.
        /// </summary>
        public void ProcessServerEvents(IEnumerable<ServerEvent> serverEvents)
        {
            // A null batch is ignored.
            if (serverEvents == null) return;

            foreach (var serverEvent in serverEvents)
            {
                // Each event is tested first as a property change, then as a security status
                // change. Events of any other type are skipped.
                var devicePropertiesChangedEvent = serverEvent as DevicePropertiesChangedServerEvent;
                if(devicePropertiesChangedEvent != null)
                {
                    // The event's property list is handed to subscribers as received, one event
                    // per matching server event.
                    FireDevicesPropertiesChangedEvent(devicePropertiesChangedEvent.DeviceProperties);
                }
                else
                {
                    var securityStatusChangedEvent = serverEvent as SecurityStatusChangedServerEvent;
                    if(securityStatusChangedEvent != null)
                    {
                        FireSecurityStatusChangedEvent(securityStatusChangedEvent.SecurityStatusInfo);
                    }
                }

            }
        }


        public void Clean()
        {
            // Only the proxy is released. Subscribers remain attached, and ProcessServerEvents
            // does not use the proxy, so events processed after Clean are still raised.
            m_DeviceServantPrx = null;
        }

        #endregion
    }
}
