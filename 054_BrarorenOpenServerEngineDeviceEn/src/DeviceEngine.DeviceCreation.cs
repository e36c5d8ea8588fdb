/*
 * Sets up each device that the controller reports as created, and forwards device updates and
 * journal requests from devices to the rest of the engine. On creation, a device is announced to
 * m_DeviceAdded, has its events hooked, and joins the engine's lists by its interfaces: SIP
 * doorphone cameras, metering devices (given a subscription, tariffs and usage flags from the data
 * layer) and generic devices. Other devices of some types are handed to the grouped device
 * manager. Weather comfort devices, shutters and the weather station keep each other's sun
 * tracking, weather comfort and frost or wind alarm state in line. The weather comfort device is
 * the first one found, and the weather station is the one with the lowest device id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.CameraDevices;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;
using log4net;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.DeviceEngine
{
    /// <summary>
    /// The device engine class
    /// </summary>
    public partial class DeviceEngine : ASubscriber, IDeviceEngine
    {
        #region API

        /// <summary>
        /// Interface method called by the device controler when a device is created in the system
        /// </summary>
        /// <param name="basicDevice">Device created</param>
        /// <param name="deviceBO">Business object of the device created</param>
        public void OnDeviceCreatedByController(IBasicDevice basicDevice, AObjectBO deviceBO)
        {
            
            // A null device is ignored, so none of the list, group, security or property setup
            // below runs for it.
            if (basicDevice != null)
            {
                #region fire event on new device converted

                // The device's own events are hooked only when m_DeviceAdded is non-null. Without it the
                // device still gets metering, grouping and security setup below, but no journal,
                // property or timer handlers.
                if (m_DeviceAdded != null)
                {
                    // Listeners of m_DeviceAdded get the device before the engine attaches its own
                    // handlers, so any events the device raises during that callback are not yet
                    // routed to the engine.
                    m_DeviceAdded(basicDevice);

                    // A journal request from the device becomes an AddEventActionMessage in
                    // OnAddJournalMessageRequested.
                    basicDevice.AddJournalMessageRequested += OnAddJournalMessageRequested;

                    basicDevice.PropertyChanged += this.OnDevicePropertyChanged;

                    // Only the first matching branch applies. A device that is a timer service
                    // gets only the timer handlers, even if it is also a sensor or a global alarm
                    // control.
                    if (basicDevice is ITimerService)
                    {
                        basicDevice.StartTimer += OnStartTimer;
                        basicDevice.CancelTimer += OnCancelTimer;

                    }
                    else if ((basicDevice is IBinarySensor) || (basicDevice is IAlarmSensor))
                    {
                        basicDevice.PropertyChanged += this.PropertyChangedForDoorPhone;
                        
                    }
                    else if (basicDevice is IGlobalAlarmControl)
                    {
                        basicDevice.PropertyChanged += this.PropertyChangedForSecurity;
                    }
                }

                #endregion

                // A camera joins m_SipCamerasForIss only when its business object is a CameraBOV4
                // flagged as a SIP doorphone. Each such addition starts RegistrationThreadLauncher
                // again.
                if (basicDevice is IIPCamera)
                {
                    //if it is a sip doorphone, we get sip camera (for backwards compatibilty with IVmodule : GetActiveDoorPhone calls )
                    if (deviceBO != null && deviceBO is CameraBOV4)
                    {
                        CameraBOV4 camera = (CameraBOV4)deviceBO;
                        if (camera.IsSipDoorphone)
                        {
                            this.m_SipCamerasForIss.Add((IIPCamera)basicDevice);
                            RegistrationThreadLauncher();
                        }
                    }
                }

                #region fire event on new metering device converted
                // Metering setup runs under the list's SyncRoot lock, so two creations of meters
                // at once cannot both pass the Contains check.
                if (basicDevice is IElectricalDevice)
                    {
                        IElectricalDevice electricity = (IElectricalDevice)basicDevice;
                        ////Init meters with tariff
                        lock (((ICollection)m_ElectricalDevices).SyncRoot)
                        {

                            // The subscription, tariff and usage setup runs only the first time a
                            // meter is seen. A meter already in the list goes straight to the
                            // handler subscription and ReadData after the lock.
                            if (!m_ElectricalDevices.Contains(electricity))
                            {
                                // The stored setting is the first device property returned for the
                                // device's Urn, and it decides both the subscription and the usage
                                // flags below.
                                m_ElectricalDevices.Add(electricity);
                                //we look into settings which subscription is used for this device (reuse in most cases an active subscription AND energy or AND volume)
                                DevicePropertyBO measuringProperty = DALAccessor.Instance.DataLayer.GetDevicePropertiesByDeviceUrn(basicDevice.Urn,false).FirstOrDefault();
                                // A stored property with a subscription id of 0 or less still wins
                                // here. Its value is then corrected by the default subscription in
                                // the next step.
                                if (measuringProperty!=null)
                                {
                                    electricity.SubscriptionId = measuringProperty.SubscriptionId;
                                }
                                else
                                {
                                    // With no stored setting, the default subscription whose data
                                    // type matches the device's ElectricalType is used.
                                    // GetDefaultSubscription returns null when no default matches,
                                    // and the device then keeps no subscription and no tariffs.
                                    electricity.SubscriptionId = GetDefaultSubscription(electricity)?.ID ?? -1;
                                }

                                //if still no subscription we get default behavior
                                if (electricity.SubscriptionId < 1 && measuringProperty != null && GetDefaultSubscription(electricity) != null)
                                {
                                    // For example, with a stored SubscriptionId of 0 and a default
                                    // subscription with ID 4 for this ElectricalType, the property
                                    // is saved with 4 and the meter uses 4. GetDefaultSubscription
                                    // queries the data layer on each of these calls.
                                    measuringProperty.SubscriptionId = GetDefaultSubscription(electricity).ID;
                                DALAccessor.Instance.DataLayer.SetDevicePropertySubscription(measuringProperty);
                                    electricity.SubscriptionId = measuringProperty.SubscriptionId;
                                }
                                // An id below 1 means the meter has no subscription. For example,
                                // with no stored property and no matching default the id is -1, no
                                // subscription is read, and the meter gets no tariffs.
                                SubscriptionBOV2 subscriptionBOV2 = electricity.SubscriptionId < 1 ? null : DALAccessor.Instance.DataLayer.GetSubscription(electricity.SubscriptionId, false);
                                // This runs even when the subscription is null, so a mixed meter
                                // is also handed the absence of a subscription.
                                TrySetDeviceSubscription(electricity, subscriptionBOV2);
                                if (subscriptionBOV2 != null)
                                {
                                    // The tariffs are stored on the meter even if the list is
                                    // empty.
                                    List<TariffBO> tariffsBasBO = DALAccessor.Instance.DataLayer.GetTariffsBySubscriptionId(subscriptionBOV2.ID,false);
                                    electricity.TariffsBO = tariffsBasBO;
                                    //we subscribe the current tariff
                                    TariffBO currentTariff = tariffsBasBO.Find(t => t.ID == subscriptionBOV2.CurrentTariffId) ?? tariffsBasBO.FirstOrDefault();
                                    // The current tariff is the one matching CurrentTariffId,
                                    // otherwise the first tariff. With no tariffs at all, the
                                    // meter is given id -1 and cost 0.
                                    electricity.UpdateTariff(currentTariff?.ID ?? -1, currentTariff?.Cost ?? 0);
                                }

                                // IsUsageTotal is true only when the property's UsageId equals the
                                // usage that the data layer reports as total for the property's
                                // data type. When that usage lookup returns null, the flag is
                                // false.
                                if (measuringProperty != null)
                                {
                                    //let usage be total or daily
                                    UsageBO propertyUsage = DALAccessor.Instance.DataLayer.GetUsageTotalByMeasureDataType(measuringProperty.PropertyDataType);
                                    // IsProduction follows the subscription and is false when
                                    // there is none. A meter that is neither an energy nor a
                                    // volume service gets no usage flags at all.
                                    if (basicDevice is IElectricalEnergyIndicationService)
                                    {
                                        if (propertyUsage != null)
                                        {
                                            (electricity as IElectricalEnergyIndicationService).IsUsageTotal = propertyUsage.ID == measuringProperty.UsageId;
                                        }
                                        else
                                        {
                                            (electricity as IElectricalEnergyIndicationService).IsUsageTotal = false;
                                        }
                                        (electricity as IElectricalEnergyIndicationService).IsProduction = subscriptionBOV2 != null && subscriptionBOV2.IsProduction;
                                    }
                                    else if (basicDevice is IVolumeCountIndicationService)
                                    {
                                        if (propertyUsage != null)
                                        {
                                            (electricity as IVolumeCountIndicationService).IsUsageTotal = propertyUsage.ID == measuringProperty.UsageId;
                                        }
                                        else
                                        {
                                            (electricity as IVolumeCountIndicationService).IsUsageTotal = false;
                                        }
                                        (electricity as IVolumeCountIndicationService).IsProduction = subscriptionBOV2 != null && subscriptionBOV2.IsProduction;
                                    }
                                }
                                else
                                {
                                    // Without a stored property, IsUsageTotal is forced to false
                                    // and IsProduction is left as the device has it.
                                    if (basicDevice is IElectricalEnergyIndicationService)
                                    {
                                        (electricity as IElectricalEnergyIndicationService).IsUsageTotal = false;
                                    }
                                    else if (basicDevice is IVolumeCountIndicationService)
                                    {
                                        (electricity as IVolumeCountIndicationService).IsUsageTotal = false;
                                    }
                                }
                                
                            }
                        }
                        
                        //Subscribe lastly for tariff change
                        electricity.TariffsListChanged += OnTariffsListChanged;
                        // These two steps run outside the lock and outside the first-time check,
                        // so they run on every creation call for the meter. The tariff handler is
                        // attached before ReadData, so any tariff change ReadData causes is
                        // already handled.
                        electricity.ReadData();
                    
                    }
                #endregion

                #region fire event on new general device converted
                // Generic devices join m_GenericDevices once but get ReadData on every call. They
                // never go through the grouping below.
                if (basicDevice is IGenericDevice)
                {
                    IGenericDevice generic = (IGenericDevice)basicDevice;
                    lock (((ICollection)m_GenericDevices).SyncRoot)
                    {
                        if (!m_GenericDevices.Contains(generic))
                        {
                            m_GenericDevices.Add(generic);
                        }
                    }
                    ((IGenericDeviceService)generic).ReadData();
                }
                else
                {
                    //if it's a new device (not a previously persisted device)
                    if (deviceBO is DeviceBO)
                    {
                        //will associate current device to all group of devices they are part of.
                        if (//switch = light or shutter 
                            basicDevice is ISwitchPowerService //shutter
                            || basicDevice is ITwoWayMotionService //shutter blind
                            || basicDevice is IElectricalEnergyIndicationService //electrical
                            || basicDevice is IVolumeCountIndicationService //volume
                            || basicDevice is IModeSetpointControlService) //HVAC
                        {
                            // Only the listed service types are grouped. A device business object
                            // of another type, or a device without these services, is not added to
                            // any group.
                            m_GroupedDeviceManager.AddDeviceToGroups(basicDevice, (DeviceBO)deviceBO);
                        }
                    }
                }
                    #endregion


                // Every security device shares the engine's single m_SecurityDeviceManager.
                if (basicDevice is ISecurityDevice)
                {
                    ((ISecurityDevice)basicDevice).SecurityManager = m_SecurityDeviceManager;
                }

                // Weather comfort devices and shutters that carry weather comfort indication get
                // their linked properties aligned with the other weather devices.
                if (basicDevice is IWeatherComfortIndicationService || basicDevice is IWeatherComfortService) {
                    InitializePropagatedDeviceProperties(basicDevice);
                }

                // The property change handler is attached for every non-null device, whatever its
                // type, as the last step of creation.
                basicDevice.DeviceProperties.DevicePropertiesChanged += Device_OnPropertiesChanged;
            }
        }

        private void InitializePropagatedDeviceProperties(IBasicDevice basicDevice)
        {
             // le DRM-496 impose de faire un recalcul car les devices ne sont pas forcemenet dans le meme ordre de creation. 
            if (m_IsRunning)
            {
                // Only a weather comfort of either model pushes state out, and only the listed
                // shutter types pull state in. A device that matched the caller's interface test
                // but none of these types is left unchanged. Nothing happens while the engine is
                // not running.
                if (basicDevice is IWeatherComfort || basicDevice is IWeatherComfort531)
                {
                    InitializePropagatedDevicePropertiesLinkedToNewlyCreatedWeatherComfort(basicDevice);
                }
                else if (basicDevice is IMixedShutter || basicDevice is IMixedShutterBlind || basicDevice is IOtherShutter)
                {
                    InitializePropagatedDevicePropertiesLinkedToNewlyCreatedShutter(basicDevice);
                }
            }
        }

        /// <summary>
        /// Pulls the current state into a new shutter from the existing weather devices. Each of
        /// the two copies happens only when both sides implement the needed interfaces.
        /// </summary>
        private void InitializePropagatedDevicePropertiesLinkedToNewlyCreatedShutter(IBasicDevice shutterDevice)
        {
            // The sun tracking state, the weather comfort flag and the running flag are all copied
            // from the weather comfort device.
            IBasicDevice weatherComfort = GetWeatherComfortDevice();
            if (weatherComfort != null && weatherComfort is IWeatherComfortService && shutterDevice is IWeatherComfortIndicationService)
            {
                IWeatherComfortService weatherComfortDevice = weatherComfort as IWeatherComfortService;
                IWeatherComfortIndicationService shutterDeviceDevice = shutterDevice as IWeatherComfortIndicationService;
                shutterDeviceDevice.SetSunTrackingState(weatherComfortDevice.GetSunTrackingState());
                shutterDeviceDevice.SetWeatherComfort(weatherComfortDevice.GetWeatherComfort());
                shutterDeviceDevice.UpdateWeatherComfortRunning(weatherComfortDevice.GetWeatherComfortRunning());
            }
            // Frost and wind alarms come from the weather station with the lowest device id. They
            // are copied only when the station and the shutter both implement both alarm services.
            IBasicDevice weatherStation = GetWeatherStationDevice();
            if (weatherStation != null &&
                weatherStation is IFrostAlarmIndicationService && weatherStation is IWindAlarmIndicationService &&
                shutterDevice is IFrostAlarmIndicationService && shutterDevice is IWindAlarmIndicationService)
            {
                IFrostAlarmIndicationService weatherStationUsedForFrost =
                    weatherStation as IFrostAlarmIndicationService;
                IFrostAlarmIndicationService shutterUsedForFrost = shutterDevice as IFrostAlarmIndicationService;
                shutterUsedForFrost.SetFrostAlarmStatus(weatherStationUsedForFrost.GetFrostAlarmStatus());
                IWindAlarmIndicationService weatherStationUsedForWind = weatherStation as IWindAlarmIndicationService;
                IWindAlarmIndicationService shutterUsedForWind = shutterDevice as IWindAlarmIndicationService;
                shutterUsedForWind.SetWindAlarmStatus(weatherStationUsedForWind.GetWindAlarmStatus());
            }

        }

        /// <summary>
        /// Clears weather comfort state on every device noticed for the WEATHER_COMFORT sender
        /// type. Sun tracking is set to the fixed string "XXXX", and both flags are set to false.
        /// </summary>
        private void ResetLinkedPropertiesFromShuttersDevices()
        {
            GetDevicesToNoticeFromSenderType(BasicType.WEATHER_COMFORT).ForEach(device =>
            {
                logger.Info($"ReinitLinkedPropertiesFromShuttersDevices");
                if (device is IWeatherComfortIndicationService) {
                    IWeatherComfortIndicationService shutterUsedForWeatherComfort = device as IWeatherComfortIndicationService;
                    // Devices without IWeatherComfortIndicationService are skipped, although the
                    // log line is still written for each device.
                    shutterUsedForWeatherComfort.SetSunTrackingState("XXXX");
                    shutterUsedForWeatherComfort.SetWeatherComfort(false);
                    shutterUsedForWeatherComfort.UpdateWeatherComfortRunning(false);
                }
            });
        }

        /// <summary>
        /// Realigns the frost and wind alarms of every device noticed for the WEATHER_STATION
        /// sender type with the current weather station, found again through
        /// GetWeatherStationDevice.
        /// </summary>
        private void ReinitLinkedPropertiesFromWeatherAlarmDevices(IBasicDevice weatherStation)
        {
            IBasicDevice weatherStationDevice = GetWeatherStationDevice();
            // When a station exists, a device's alarm is written only when it differs from the
            // station's alarm. A station lacking one of the alarm services leaves that alarm
            // untouched on all devices.
            if (weatherStationDevice != null)
            {
                IFrostAlarmIndicationService frostStation =
                    weatherStationDevice as IFrostAlarmIndicationService;
                IWindAlarmIndicationService windStation = weatherStationDevice as IWindAlarmIndicationService;
                GetDevicesToNoticeFromSenderType(BasicType.WEATHER_STATION).ForEach(device =>
                {
                    logger.Info($"ReinitLinkedPropertiesFromWeatherAlarmDevices - check if new referenced weather station");
                    // The frost and wind alarms are checked separately, so a device with only one
                    // of the two services is still updated for that one.
                    if (device is IFrostAlarmIndicationService && frostStation != null) {
                        IFrostAlarmIndicationService shutterUsedForFrost = device as IFrostAlarmIndicationService;
                        if (shutterUsedForFrost.GetFrostAlarmStatus() != frostStation.GetFrostAlarmStatus())
                        {
                            shutterUsedForFrost.SetFrostAlarmStatus(frostStation.GetFrostAlarmStatus());
                        }
                    }
                    
                    if (device is IWindAlarmIndicationService && windStation != null)
                    {
                        IWindAlarmIndicationService shutterUsedForWind = device as IWindAlarmIndicationService;
                        if (shutterUsedForWind.GetWindAlarmStatus() != windStation.GetWindAlarmStatus())
                        {
                            shutterUsedForWind.SetWindAlarmStatus(windStation.GetWindAlarmStatus());
                        }
                    }
                    
                });
            }
            else
            {
                // With no weather station left, both alarms are cleared to false on every noticed
                // device that supports them.
                GetDevicesToNoticeFromSenderType(BasicType.WEATHER_STATION).ForEach(device =>
                {
                    logger.Info($"ReinitLinkedPropertiesFromWeatherAlarmDevices - no more weather station");
                    if (device is IFrostAlarmIndicationService) {
                        IFrostAlarmIndicationService shutterUsedForFrost = device as IFrostAlarmIndicationService;
                        shutterUsedForFrost.SetFrostAlarmStatus(false);
                    }
                    if (device is IWindAlarmIndicationService) {
                        IWindAlarmIndicationService shutterUsedForWind = device as IWindAlarmIndicationService;
                        shutterUsedForWind.SetWindAlarmStatus(false);
                    }
                   
                });
            }
        }

        /// <summary>
        /// No ordering is applied, so with several weather comfort devices the result is whichever
        /// comes first from GetIBasicDevices. Returns null when there is none.
        /// </summary>
        private IBasicDevice GetWeatherComfortDevice()
        {
            var listIbasicDeviceWeatherComfort = GetIBasicDevices()
                .Where(o => o.DeviceProperties.Type == BasicType.WEATHER_COMFORT || o.DeviceProperties.Type == BasicType.WEATHER_COMFORT531).ToList();
            return listIbasicDeviceWeatherComfort.FirstOrDefault();
        }

        private IBasicDevice GetWeatherStationDevice()
        {
            var listWeatherStation = GetIBasicDevices()
                .Where(o => o.DeviceProperties.Type == BasicType.WEATHER_STATION).ToList();

            // With several weather stations, the one with the lowest DeviceProperties.Id is used,
            // so every caller picks the same station. For example, between ids 12 and 7, id 7 is
            // chosen.
            IBasicDevice weatherStation = listWeatherStation.OrderBy(device => device.DeviceProperties.Id)
                .FirstOrDefault();

            if (weatherStation != null)
            {
                if (logger.IsInfoEnabled)
                {
                    logger.Info("DeviceEngine GetWeatherStationDevice founded : " + weatherStation.Urn);
                }
                return weatherStation;

            }
            else
            {
                if (logger.IsInfoEnabled)
                {
                    logger.Info("DeviceEngine GetWeatherStationDevice not founded.");
                }
                return null;
            }
        }

        /// <summary>
        /// Pushes a new weather comfort device's state out to the other devices and pulls the
        /// weather station's alarms into it.
        /// </summary>
        private void InitializePropagatedDevicePropertiesLinkedToNewlyCreatedWeatherComfort(IBasicDevice weatherComfort)
        {
            if (weatherComfort != null)
            {
                // Only the sun tracking state is pushed to the noticed devices. The weather
                // comfort and running flags are not copied here.
                string sunTrackinState =
                    (weatherComfort as IWeatherComfortService).GetSunTrackingState();
                GetDevicesToNoticeFromSenderType(BasicType.WEATHER_COMFORT).ForEach(device =>
                {
                    logger.Info(
                        $"InitializePropagatedDeviceProperties for weatherComfort propertyName=SunTrackingState, property={sunTrackinState}");
                    if (device is IWeatherComfortIndicationService) {
                        (device as IWeatherComfortIndicationService).SetSunTrackingState(sunTrackinState);
                    }
                });
                // The new weather comfort device takes its frost and wind alarms from the
                // lowest-id station, and only when both sides implement both alarm services.
                IBasicDevice weatherStation = GetWeatherStationDevice();
                if (weatherStation != null &&
                    weatherStation is IFrostAlarmIndicationService && weatherStation is IWindAlarmIndicationService &&
                    weatherComfort is IFrostAlarmIndicationService && weatherComfort is IWindAlarmIndicationService)
                {
                    IFrostAlarmIndicationService weatherStationUsedForFrost =
                        weatherStation as IFrostAlarmIndicationService;
                    IFrostAlarmIndicationService weatherComfortUsedForFrost =
                        weatherComfort as IFrostAlarmIndicationService;
                    weatherComfortUsedForFrost.SetFrostAlarmStatus(weatherStationUsedForFrost.GetFrostAlarmStatus());
                    IWindAlarmIndicationService weatherStationUsedForWind = weatherStation as IWindAlarmIndicationService;
                    IWindAlarmIndicationService weatherComfortUsedForWind = weatherComfort as IWindAlarmIndicationService;
                    weatherComfortUsedForWind.SetWindAlarmStatus(weatherStationUsedForWind.GetWindAlarmStatus());
                }
            }
        }


        /// <summary>
        /// Only mixed electric meters receive the subscription object, including a null one. Other
        /// electrical devices are left unchanged.
        /// </summary>
        private static void TrySetDeviceSubscription(IElectricalDevice electricalDevice, SubscriptionBOV2 subscription)
        {
            AMixedElectricMeter mixedDevice = electricalDevice as AMixedElectricMeter;
            mixedDevice?.SetSubscription(subscription);
        }

        /// <summary>
        /// Choose default usage if some message missing a subscription type. 
        /// </summary>
        /// <param name="electricalDevice"></param>
        /// <returns>SubscriptionBOV2</returns>
        private static SubscriptionBOV2 GetDefaultSubscription(IElectricalDevice electricalDevice)
        {

            // Returns the first default subscription whose data type equals the device's
            // ElectricalType. Returns null when none matches.
            return DALAccessor.Instance.DataLayer.GetDefaultSubscriptions().FirstOrDefault(s => s.SubscriptionDataType == electricalDevice.ElectricalType);
        }

        /// <summary>
        /// Action method called upon journal message request
        /// </summary>
        /// <param name="journalItem">journal message</param>
        private void OnAddJournalMessageRequested(JournalItemData journalItem)
        {
            // A null journal item is dropped without a message. Otherwise every field of the item
            // is copied into the message that is fired.
            if (journalItem != null)
            {
                AddEventActionMessage msg = new AddEventActionMessage(journalItem.JournalType, journalItem.Date, journalItem.Category,
                    journalItem.Severity, journalItem.Source, journalItem.CameraArchiveID, journalItem.TextID, journalItem.TextValue, journalItem.State);

                this.FireMessage(msg);
            }
        }

        /// <summary>
        /// Interface method called by the device controler when a device updated in the system
        /// </summary>
        /// <param name="basicDevice">Device updated</param>
        /// <param name="deviceBO">Business object of the device updated</param>
        public void OnDeviceUpdatedByController(IBasicDevice basicDevice, AObjectBO deviceBO)
        {
            // A null device is ignored. Otherwise SIP state is refreshed even when no
            // m_DeviceChanged listener is attached.
            if (basicDevice != null)
            {
                #region SIP

                // SIP cameras are refreshed before m_DeviceChanged is invoked, so handlers of m_DeviceChanged see the
                // refreshed camera state.
                RefreshSipCamera(basicDevice, deviceBO);

                #region fire event on new device converted

                // With no listener attached, an update only refreshes the SIP camera state.
                if (m_DeviceChanged != null)
                {
                    m_DeviceChanged(basicDevice);
                }

                #endregion

                #endregion
            }
        }
        #endregion
    }
}
