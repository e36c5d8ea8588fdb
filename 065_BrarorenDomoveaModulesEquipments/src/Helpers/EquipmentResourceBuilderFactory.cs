/*
 * Builds view models for devices, groups, group shortcuts, cameras and sequences, and fetches
 * background and icon images for them. The constructor checks and stores the services, then
 * creates one sorter and one filter set that every group view model it builds shares.
 * BuildDeviceViewModel first reuses a view model already held in EquipmentsViewModel.ItemsMap
 * under the same urn; otherwise it picks a concrete class from the device type. The image methods
 * resolve an id, then hand the caller's callback a bundled relative image, the result of the
 * cached resource service, or an empty placeholder. GroupViewModel receives the factory itself, so
 * nested groups are built through the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Media.Imaging;
using Braroren.Domovea.Business.Caching.Models;
using Braroren.Domovea.Business.History.Enums;

using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Helpers;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.Events;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels;
using Braroren.Domovea.Modules.Equipments.ViewModels.Cameras;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Commands;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Electrical;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Hvac;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Lights;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Other;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Scenes;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Security;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Sensors;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Shutter;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Sockets;
using Braroren.Domovea.Modules.Equipments.ViewModels.Groups;
using Braroren.Domovea.Modules.Equipments.ViewModels.Sequences;
using CommonServiceLocator;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using LoggerType = Braroren.Domovea.Infrastructure.Common.LoggerType;
using Braroren.Evtarix.Business.HouseConfig.Models;

namespace Braroren.Domovea.Modules.Equipments.Helpers
{
    /// <summary>
    /// Central factory for equipment view models and their images; an instance keeps no mutable
    /// state of its own beyond the services and helpers set in the constructor.
    /// </summary>
    public class EquipmentResourceBuilderFactory
    {
        #region Constructors

        public EquipmentResourceBuilderFactory(IDeviceWrapperService deviceWrapperService,
                                       IAutomationWrapperService automationWrapperService,
                                       IProfileWrapperService profileWrapperService,
                                       IHistoryWrapperService historyWrapperService,
                                       IServerWrapperService serverWrapperService,
                                       ISizeService sizeService,
                                       ICachedResourceService cachedResourceService,
                                       IClockService clockService,
                                       IApplicationContextService applicationContextService,
                                       ILoggerService loggerService)
        {
            // Each service goes through the null check before any field is assigned, so a null
            // argument is reported before the factory stores anything.
            ThrowHelper.TryIfNullThrowArgumentNullException(deviceWrapperService, "deviceWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(automationWrapperService, "automationWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(profileWrapperService, "profileWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(historyWrapperService, "historyWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(sizeService, "sizeService");
            ThrowHelper.TryIfNullThrowArgumentNullException(cachedResourceService, "cachedResourceService");
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");
            ThrowHelper.TryIfNullThrowArgumentNullException(applicationContextService, "applicationContextService");
            ThrowHelper.TryIfNullThrowArgumentNullException(serverWrapperService, "serverWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(loggerService, "loggerService");
            m_DeviceWrapperService = deviceWrapperService;
            m_ProfileWrapperService = profileWrapperService;
            m_SizeService = sizeService;
            m_CachedResourceService = cachedResourceService;
            m_ClockService = clockService;
            m_LoggerService = loggerService;

            m_AutomationWrapperService = automationWrapperService;
            m_HistoryWrapperService = historyWrapperService;
            m_ServerWrapperService = serverWrapperService;

            // The sorter must exist before the filters, because the filters receive it; both
            // depend on the profile service, and these single instances are passed to every
            // GroupViewModel this factory builds.
            m_EquipmentResourceSorter = new EquipmentResourceSorter(m_ProfileWrapperService);
            m_EquipmentResourceFilters = new EquipmentResourceFilters(m_ProfileWrapperService, m_ClockService, m_EquipmentResourceSorter);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the existing view model for the device's urn if one is mapped, otherwise a new
        /// one chosen by DeviceType, or null for a type not listed. A new view model is not added
        /// to ItemsMap here. A null deviceInfos fails at the Urn access.
        /// </summary>
        public DeviceViewModelBase BuildDeviceViewModel(DeviceItem deviceInfos)
        {
            // If the mapped entry is not a DeviceViewModelBase, the as cast yields null rather
            // than building a new view model.
            if (EquipmentsViewModel.ItemsMap.ContainsKey(deviceInfos.Urn))
                return EquipmentsViewModel.ItemsMap[deviceInfos.Urn] as DeviceViewModelBase;

            DeviceViewModelBase deviceViewModel;
            switch (deviceInfos.DeviceType)
            {
                // Relay, light and light switch share one view model class, the only device case
                // here that also passes ContainerType.Device.
                case DeviceType.Relay:
                case DeviceType.Light:
                case DeviceType.LightSwitch:
                    deviceViewModel = new LightDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos, ContainerType.Device);
                    break;
                case DeviceType.LightRgb:
                    deviceViewModel = new RgbLightDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                case DeviceType.Receiver:
                    deviceViewModel = new GenericDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                case DeviceType.Socket:
                case DeviceType.SwitchedSocket:
                    deviceViewModel = new SwitchedSocketDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                case DeviceType.PunctualButton:
                case DeviceType.PunctualThemeSensor:
                case DeviceType.PunctualHomePushButton:
                    deviceViewModel = new CommandDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                case DeviceType.MomentaryPushButton:
                case DeviceType.TimedSensor:
                    deviceViewModel = new BasicSensorDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                // The four punctual sensor types share MeasureSensorDeviceViewModel and differ
                // only in the MeasureType passed; like the other measuring types they also get the
                // history, clock and server services.
                case DeviceType.PunctualWindSensor:
                    deviceViewModel = new MeasureSensorDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, m_ServerWrapperService, deviceInfos, MeasureType.Wind, ContainerType.MeasureSensorDevice);
                    break;
                case DeviceType.PunctualWaterSensor:
                    deviceViewModel = new MeasureSensorDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, m_ServerWrapperService, deviceInfos, MeasureType.Rain, ContainerType.MeasureSensorDevice);
                    break;
                case DeviceType.PunctualLightSensor:
                    deviceViewModel = new MeasureSensorDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, m_ServerWrapperService, deviceInfos, MeasureType.Light, ContainerType.MeasureSensorDevice);
                    break;
                case DeviceType.PunctualClouds:
                    deviceViewModel = new MeasureSensorDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, m_ServerWrapperService, deviceInfos, MeasureType.WeatherCondition, ContainerType.MeasureSensorDevice);
                    break;
                case DeviceType.WeatherStation:
                    deviceViewModel = new WeatherDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, m_ServerWrapperService, deviceInfos);
                    break;
                case DeviceType.GenericModeConfortEco:
                    deviceViewModel = new EcsModeSelectorDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                // All these abstract and thermostat types end up in the same temperature view
                // model, so a change to TemperatureDeviceViewModel affects every one of them.
                case DeviceType.AbstractWindow:
                case DeviceType.AbstractThermostat:
                case DeviceType.AbstractPropertySensor:
                case DeviceType.AbstractPoolAutomation:
                case DeviceType.AbstractInvertReverseDimmer:
                case DeviceType.ThermostatController:
                    deviceViewModel = new TemperatureDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, m_ServerWrapperService, deviceInfos);
                    break;
                case DeviceType.MotorizedVent:
                    deviceViewModel = new VentilationDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                case DeviceType.GenericModeControl:
                    deviceViewModel = new GlobalModeSelectorDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                case DeviceType.KnxScene:
                    deviceViewModel = new KnxSceneViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                // Every shutter variant, including double, half and lock forms, maps to the same
                // shutter view model.
                case DeviceType.Shutter:
                case DeviceType.ShutterWindowLike:
                case DeviceType.LockShutter:
                case DeviceType.DoubleShutter:
                case DeviceType.DoubleShutterHalf:
                case DeviceType.LockshutterHalf:
                case DeviceType.ShutterHalf:
                    deviceViewModel = new ShutterDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                case DeviceType.ExtraShutterDevice:
                    deviceViewModel = new WeatherComfortDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                case DeviceType.ZoneShutterMerge:
                    deviceViewModel = new WeatherComfort531DeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                case DeviceType.Priority:
                    deviceViewModel = new PriorityDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                case DeviceType.AudioZone:
                    deviceViewModel = new AudioZoneDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                case DeviceType.ChargeStatus:
                    deviceViewModel = new BatteryDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                case DeviceType.IntrusionConfigurational:
                case DeviceType.IntrusionSent:
                case DeviceType.IntrusionRemote:
                    deviceViewModel = new SecurityDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                case DeviceType.GlobalAlarmControl:
                    deviceViewModel = new GlobalAlarmSecurityDeviceViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, deviceInfos);
                    break;
                // The metering and meter types from here down take the history, clock and server
                // services, which the simpler switch-like devices above do not.
                case DeviceType.PowerMetering:
                    deviceViewModel = new EnergyDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, m_ServerWrapperService, deviceInfos);
                    break;
                case DeviceType.PowerWatt:
                    deviceViewModel = new PowerDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, m_ServerWrapperService, deviceInfos);
                    break;
                case DeviceType.ElectricMeter:
                    deviceViewModel = new ElectricMeterDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, m_ServerWrapperService, deviceInfos);
                    break;
                case DeviceType.ProductionElectricMeter:
                    deviceViewModel = new ProductionElectricMeterDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, m_ServerWrapperService, deviceInfos);
                    break;
                case DeviceType.WattHourEnergySensor:
                    deviceViewModel = new ElectricalDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, m_ServerWrapperService, deviceInfos);
                    break;
                case DeviceType.EurElectricMeter:
                    deviceViewModel = new PulseElectricMeterDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, m_ServerWrapperService, deviceInfos);
                    break;
                case DeviceType.SubElectricMetering:
                    deviceViewModel = new SubElectricMeterDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, m_ServerWrapperService, deviceInfos);
                    break;

                case DeviceType.Gas:
                    deviceViewModel = new GasMeterDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService,
                                                                   m_ClockService, m_ServerWrapperService, deviceInfos);
                    break;

                case DeviceType.Water:
                    deviceViewModel = new WaterMeterDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService,
                                                                   m_ClockService, m_ServerWrapperService, deviceInfos);
                    break;

                case DeviceType.MixedElectricMetering:
                    deviceViewModel = new MixedElectricMeterDeviceViewModel(m_HistoryWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService,
                                                                       m_ClockService, m_ServerWrapperService, deviceInfos);
                    break;
                // Unknown or unhandled types are logged with name, type and urn, and the method
                // returns null, so callers must expect null.
                default:
                    m_LoggerService.Warn(String.Format("Fail to create device : name = {0}, type = {1}, urn = {2}", deviceInfos.Name, deviceInfos.DeviceType, deviceInfos.Urn));
                    deviceViewModel = null;
                    break;
            }
            return deviceViewModel;
        }

        /// <summary>
        /// Passing this lets the group view model build its children through this same factory,
        /// with the shared sorter and filter instances.
        /// </summary>
        public GroupViewModel BuildGroupViewModel(GroupItem groupItem, GroupViewModel parentGroupViewModel)
        {
            return new GroupViewModel(groupItem, parentGroupViewModel, this, m_EquipmentResourceSorter, m_EquipmentResourceFilters, m_DeviceWrapperService, m_ProfileWrapperService,
                                      m_CachedResourceService, m_SizeService, m_ClockService);
        }

        /// <summary>
        /// Builds a shortcut view model that pairs the shortcut with its target group; it needs no
        /// device or profile service.
        /// </summary>
        public GroupShortcutViewModel BuildGroupShortcutViewModel(GroupShortcut groupShortcut, GroupItem associatedGroup)
        {
            return new GroupShortcutViewModel(m_SizeService, m_CachedResourceService, groupShortcut, associatedGroup);
        }

        /// <summary>
        /// Camera view models get the clock service in addition to the usual profile, device, size
        /// and cache services.
        /// </summary>
        public CameraViewModel BuildCameraViewModel(CameraItem camera)
        {
            return new CameraViewModel(m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, camera);
        }

        /// <summary>
        /// Only sequence view models use the automation service.
        /// </summary>
        public SequenceViewModel BuildSequenceViewModel(SequenceItem sequence)
        {
            return new SequenceViewModel(m_AutomationWrapperService, m_ProfileWrapperService, m_DeviceWrapperService, m_SizeService, m_CachedResourceService, m_ClockService, sequence);
        }

        /// <summary>
        /// Resolves the group's background and reports it through callback. With a null group or
        /// null callback it returns without calling back. On success with a null result the
        /// callback is never called, unlike GetBackgroundImageAsync, which passes the null image
        /// on.
        /// </summary>
        public void GetGroupBackgroundImageAsync(GroupItem requestedGroup, Action<CachedImage> callback)
        {
            if (requestedGroup == null || callback == null)
                return;

            // Priority is the group's own BackgroundId, then the current profile's BackgroundId,
            // else none. For example, a group with an empty BackgroundId and a profile whose
            // BackgroundId is "bg1" requests "bg1".
            string newBackgroundId = string.Empty;
            if (!string.IsNullOrEmpty(requestedGroup.BackgroundId))
                newBackgroundId = requestedGroup.BackgroundId;
            else if (m_ProfileWrapperService.CurrentProfile != null && !string.IsNullOrEmpty(m_ProfileWrapperService.CurrentProfile.BackgroundId))
                newBackgroundId = m_ProfileWrapperService.CurrentProfile.BackgroundId;

            if (!string.IsNullOrEmpty(newBackgroundId))
            {
                m_CachedResourceService.GetBackgroundImageResourceAsync(newBackgroundId, (response) =>
                {
                    // A successful fetch returns an image tagged with the requested id; a null
                    // image is dropped so the caller keeps whatever it showed before.
                    if (response.IsFaulted == false)
                    {
                        if (response.Result != null)
                            callback(new CachedImage() { Id = newBackgroundId, Image = response.Result });
                    }
                    else
                    {
                        // On a faulted fetch the caller receives an empty bitmap with a null Id,
                        // the same placeholder used when no id can be resolved.
                        callback(new CachedImage() { Id = null, Image = new BitmapImage() });
                    }
                });
            }
            else
            {
                callback(new CachedImage() { Id = null, Image = new BitmapImage() });
            }
        }

        /// <summary>
        /// Maps an icon id to a bundled relative image path by its prefix pattern, returning null
        /// for an empty id or one that matches no pattern. The four patterns are disjoint, since
        /// the letter after the first underscore differs and the two B patterns need three digits
        /// plus underscore versus four digits, so at most one can match.
        /// </summary>
        public Uri ComputeIconUrl(string iconId)
        {
            string iconPrefix = string.Empty;
            if (!string.IsNullOrEmpty(iconId))
            {
                // Patterns are anchored only at the start, so trailing text is allowed:
                // "L1_C_Z_0001abc" matches the sequences pattern and yields
                // "/Images/Sequences/L1_C_Z_0001abc.png".
                foreach (var resourceRegex in PrefixMappings.Keys.Where(resourceRegex => resourceRegex.IsMatch(iconId)))
                {
                    // Indexing with the Regex taken from Keys works because the dictionary
                    // compares Regex keys by reference, and these are the very instances stored.
                    iconPrefix = PrefixMappings[resourceRegex];
                    break;
                }
            }
            if (string.IsNullOrEmpty(iconPrefix))
                return null;

            // The id is appended after the prefix with a .png extension; for "L1_B_X_1234" this
            // gives the relative Uri "/Images/Devices/L1_B_X_1234.png", and "L1_B_X_123_4" gives
            // "/Images/DevicesDefaultIcons/L1_B_X_123_4.png".
            return new Uri(string.Format(CultureInfo.InvariantCulture, "{0}{1}.png", iconPrefix, iconId), UriKind.Relative);
        }

        /// <summary>
        /// Same id resolution as GetGroupBackgroundImageAsync, but once an id is resolved the
        /// callback is invoked on every outcome, and a successful fetch passes its result on even
        /// when it is null.
        /// </summary>
        public void GetBackgroundImageAsync(GroupItem requestedGroup, Action<CachedImage> callback)
        {
            if (requestedGroup == null || callback == null)
                return;

            string newBackgroundId = string.Empty;
            if (!string.IsNullOrEmpty(requestedGroup.BackgroundId))
                newBackgroundId = requestedGroup.BackgroundId;
            else if (m_ProfileWrapperService.CurrentProfile != null && !string.IsNullOrEmpty(m_ProfileWrapperService.CurrentProfile.BackgroundId))
                newBackgroundId = m_ProfileWrapperService.CurrentProfile.BackgroundId;

            if (!string.IsNullOrEmpty(newBackgroundId))
            {
                m_CachedResourceService.GetBackgroundImageResourceAsync(newBackgroundId, (response) =>
                {
                    // Success keeps the resolved id with the fetched image; a fault yields the
                    // empty placeholder with a null Id.
                    if (response.IsFaulted == false)
                        callback(new CachedImage() { Id = newBackgroundId, Image = response.Result });
                    else
                        callback(new CachedImage() { Id = null, Image = new BitmapImage() });
                });
            }
            else
            {
                callback(new CachedImage() { Id = null, Image = new BitmapImage() });
            }
        }

        /// <summary>
        /// Delivers an icon in one of three ways: a bundled image when the id matches a prefix
        /// pattern, a cached resource fetch for any other non-empty id, or an empty placeholder. In
        /// the first and last cases the callback runs before this method returns.
        /// </summary>
        public void GetResourceIconAsync(string iconId, Action<CachedImage> callback)
        {
            if (callback == null)
                return;

            Uri iconUrl = ComputeIconUrl(iconId);
            if (iconUrl != null)
            {
                // DelayCreation defers decoding the bundled image until it is first used, so the
                // callback gets the object without loading the file now.
                callback(new CachedImage() { Id = iconId, Image = new BitmapImage(iconUrl) { CreateOptions = BitmapCreateOptions.DelayCreation } });
                return;
            }

            // Ids that reach here are non-empty and match no bundled pattern, so they are fetched
            // from the cached resource service; a faulted fetch yields the null-Id placeholder.
            if (!string.IsNullOrEmpty(iconId))
            {
                m_CachedResourceService.GetIconImageResourceAsync(iconId, (response) =>
                {
                    if (response.IsFaulted == false)
                        callback(new CachedImage() { Id = iconId, Image = response.Result });
                    else
                        callback(new CachedImage() { Id = null, Image = new BitmapImage() });
                });
            }
            else
            {
                callback(new CachedImage() { Id = null, Image = new BitmapImage() });
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Static, so all factory instances share the same compiled patterns; it is protected, so
        /// derived classes can read it too. Each value is the folder prefix that ComputeIconUrl
        /// joins with the id.
        /// </summary>
        protected static readonly Dictionary<System.Text.RegularExpressions.Regex, string> PrefixMappings = new Dictionary<System.Text.RegularExpressions.Regex, string>()
        {
            {new System.Text.RegularExpressions.Regex(@"^L{1}[0-9]{1}_{1}B{1}_{1}[A-Z]{1}_{1}[0-9]{3}_{1}[0-9]{1}"), "/Images/DevicesDefaultIcons/"}, //Devices default
            {new System.Text.RegularExpressions.Regex(@"^L{1}[0-9]{1}_{1}B{1}_{1}[A-Z]{1}_{1}[0-9]{4}"), "/Images/Devices/"}, //Devices
            {new System.Text.RegularExpressions.Regex(@"^L{1}[0-9]{1}_{1}C{1}_{1}[A-Z]{1}_{1}[0-9]{4}"), "/Images/Sequences/"}, //Sequences
            {new System.Text.RegularExpressions.Regex(@"^L{1}[0-9]{1}_{1}A{1}_{1}[A-Z]{1}_{1}[0-9]{4}"), "/Images/Groups/"} //Groups
        };

        /// <summary>
        /// Created once in the constructor and handed to every group view model, so groups share
        /// one sorting and filtering setup.
        /// </summary>
        private readonly EquipmentResourceSorter m_EquipmentResourceSorter;
        private readonly EquipmentResourceFilters m_EquipmentResourceFilters;


        /// <summary>
        /// Services injected through the constructor; the logger is used only for unhandled device
        /// types, and the history and server services only for the measuring and metering view
        /// models.
        /// </summary>
        private readonly IProfileWrapperService m_ProfileWrapperService;
        private readonly ISizeService m_SizeService;
        private readonly ICachedResourceService m_CachedResourceService;
        private readonly IClockService m_ClockService;
        private readonly ILoggerService m_LoggerService;
        private readonly IHistoryWrapperService m_HistoryWrapperService;
        private readonly IServerWrapperService m_ServerWrapperService;
        private readonly IDeviceWrapperService m_DeviceWrapperService;
        private readonly IAutomationWrapperService m_AutomationWrapperService;

        #endregion
    }
}
