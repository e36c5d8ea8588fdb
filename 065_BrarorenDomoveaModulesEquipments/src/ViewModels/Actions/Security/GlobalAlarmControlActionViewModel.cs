/*
 * Turns a security device's global alarm into a bindable view model. It holds the alarm-state
 * flags, the code-check settings and four fixed zone items, and only the active zones appear in
 * Zones. ApplyProperties copies flags from incoming device properties, forwards the same input to
 * every reference zone, and then rebuilds Zones from the zones whose IsActive is true. The switch
 * commands either send a "SetAlarmTarget" action directly with Code and the serialized on/off
 * flag, or pass the target state to a code chooser and open a keypad dialog. Cleanup empties
 * Zones, cleans the zones and the chooser, then runs the base cleanup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Notifications;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Security
{
    public class GlobalAlarmControlActionViewModel : DeviceActionViewModelBase
    {
        /// <summary>
        /// Code-entry view model shown as the content of the keypad dialog, built with the urn,
        /// true and the device name; ExecuteSwitch stores the target on/off state on it before the
        /// dialog opens.
        /// </summary>
        private readonly CodeChooserViewModel m_CodeChooser;
        /// <summary>
        /// Fixed list of four zones for groups 1 to 4; Zones is rebuilt from this list, so a zone
        /// that turns inactive keeps its state here and can reappear later.
        /// </summary>
        private readonly List<GlobalAlarmControlZoneItemActionViewModel> m_ReferenceZones;
        private readonly string m_SecurityDeviceName;
        /// <summary>
        /// Bound subset of m_ReferenceZones, in group order 1 to 4, holding only the zones that
        /// were active at the last ApplyProperties.
        /// </summary>
        private readonly ExtendedObservableCollection<GlobalAlarmControlZoneItemActionViewModel> m_Zones;
        /// <summary>
        /// Sent as parameter 0 of "SetAlarmTarget" when no code check applies; only the Code setter
        /// assigns it here.
        /// </summary>
        private string m_Code;
        /// <summary>
        /// While this is ClientSourceType.Unknown and security devices are unlocked, switching
        /// sends the action without asking for a code.
        /// </summary>
        private ClientSourceType m_CodeClientSource;
        private bool m_IsAlert;
        private bool m_IsAnormaly;
        private bool m_IsDiscretePreAlarm;
        private bool m_IsDoorOpened;
        private bool m_IsFireAlarm;
        private bool m_IsFullPreAlarmAlarm;
        private bool m_IsIntrusion;
        private bool m_IsIntrusionConfirmed;
        private bool m_IsSilentAlert;
        private bool m_IsTechnicalAlarm;
        private bool m_UseServerGlobalCode;
        private GlobalAlarmControlZoneItemActionViewModel m_SelectedZone;
        private NotificationListViewModel m_NotificationListViewModel;
        private DelegateCommand m_ShowNotificationCommand;
        private DelegateCommand m_SwitchOffCommand;
        private DelegateCommand m_SwitchOnCommand;

        public GlobalAlarmControlActionViewModel(string urn, string securityDeviceName)
            : base(urn, Models.ActionType.GlobalAlarmControl)
        {
            m_SecurityDeviceName = securityDeviceName;
            // Each zone gets its group number, the metadata key for its name "NAMEGn", its state
            // property "StateGn", its active-flag metadata "AlarmStateGn", and a default name
            // "NAMEGn", which the zone also uses as the resource key for its localized label.
            m_ReferenceZones = new List<GlobalAlarmControlZoneItemActionViewModel>()
                                   {
                                       new GlobalAlarmControlZoneItemActionViewModel(
                                           urn,
                                           m_SecurityDeviceName,
                                           1,
                                           "NAMEG1",
                                           "StateG1",
                                           "AlarmStateG1",
                                           "NAMEG1"),
                                       new GlobalAlarmControlZoneItemActionViewModel(
                                           urn,
                                           m_SecurityDeviceName,
                                           2,
                                           "NAMEG2",
                                           "StateG2",
                                           "AlarmStateG2",
                                           "NAMEG2"),
                                       new GlobalAlarmControlZoneItemActionViewModel(
                                           urn,
                                           m_SecurityDeviceName,
                                           3,
                                           "NAMEG3",
                                           "StateG3",
                                           "AlarmStateG3",
                                           "NAMEG3"),
                                       new GlobalAlarmControlZoneItemActionViewModel(
                                           urn,
                                           m_SecurityDeviceName,
                                           4,
                                           "NAMEG4",
                                           "StateG4",
                                           "AlarmStateG4",
                                           "NAMEG4"),
                                   };
            // Starts empty, so no zone is exposed until an ApplyProperties call has run.
            m_Zones = new ExtendedObservableCollection<GlobalAlarmControlZoneItemActionViewModel>();
            m_CodeChooser = new CodeChooserViewModel(urn, true, securityDeviceName);
            // Resolved from the service locator once, at construction; Cleanup drops this
            // reference.
            m_NotificationListViewModel = ServiceLocator.Current.GetInstance<NotificationListViewModel>();
        }

        #region Properties

        #region Commands

        public DelegateCommand SwitchOnCommand
        {
            get
            {
                // Created lazily on first access and then reused, so every binding shares one
                // command instance.
                return m_SwitchOnCommand ?? (m_SwitchOnCommand = new DelegateCommand(SwitchOn, CanSwitchOn));
            }
        }

        /// <summary>Obtenir la commande SwitchOff</summary>
        public DelegateCommand SwitchOffCommand
        {
            get
            {
                return m_SwitchOffCommand ?? (m_SwitchOffCommand = new DelegateCommand(SwitchOff, CanSwitchOff));
            }
        }

        /// <summary>Commande pour afficher la les notifications</summary>
        public DelegateCommand ShowNotificationsCommand
        {
            get
            {
                return m_ShowNotificationCommand ?? (m_ShowNotificationCommand = new DelegateCommand(ShowNotifications, CanShowNotifications));
            }
        }

        #endregion Commands

        /// <summary>Obtenir ou définir la valeur à utiliser pour vérifier le code</summary>
        public ClientSourceType CodeClientSource
        {
            get
            {
                return m_CodeClientSource;
            }

            set
            {
                // Equal values return early, so ApplyProperties pushes that repeat an unchanged
                // value raise no PropertyChanged.
                if (m_CodeClientSource == value)
                {
                    return;
                }

                m_CodeClientSource = value;
                RaisePropertyChanged(() => CodeClientSource);
            }
        }

        public NotificationListViewModel NotificationListViewModel
        {
            get
            {
                return m_NotificationListViewModel;
            }
        }

        /// <summary>Obtenir ou définir la valeur de l'alarme Code</summary>
        public string Code
        {
            get
            {
                return m_Code;
            }

            set
            {
                if (m_Code == value)
                {
                    return;
                }

                m_Code = value;
                RaisePropertyChanged(() => Code);
            }
        }

        /// <summary>Obtenir ou définir la valeur d'utilisation globale du code du serveur</summary>
        public bool UseServerGlobalCode
        {
            get
            {
                return m_UseServerGlobalCode;
            }

            set
            {
                if (m_UseServerGlobalCode == value)
                {
                    return;
                }

                m_UseServerGlobalCode = value;
                RaisePropertyChanged(() => UseServerGlobalCode);
            }
        }

        /// <summary>Obtenir le valeur la liste de Zones</summary>
        public ExtendedObservableCollection<GlobalAlarmControlZoneItemActionViewModel> Zones
        {
            get
            {
                return m_Zones;
            }
        }

        /// <summary>Obtenir ou définir la valeur d'état IsAlert</summary>
        public bool IsAlert
        {
            get
            {
                return m_IsAlert;
            }

            set
            {
                if (m_IsAlert == value)
                {
                    return;
                }

                m_IsAlert = value;
                RaisePropertyChanged(() => IsAlert);
            }
        }

        /// <summary>Obtenir ou définir la valeur d'état IsAnormaly</summary>
        public bool IsAnormaly
        {
            get
            {
                return m_IsAnormaly;
            }

            set
            {
                if (m_IsAnormaly == value)
                {
                    return;
                }

                m_IsAnormaly = value;
                RaisePropertyChanged(() => IsAnormaly);
            }
        }

        /// <summary>Obtenir ou définir la valeur d'état IsDiscretePreAlarm</summary>
        public bool IsDiscretePreAlarm
        {
            get
            {
                return m_IsDiscretePreAlarm;
            }

            set
            {
                if (m_IsDiscretePreAlarm == value)
                {
                    return;
                }

                m_IsDiscretePreAlarm = value;
                RaisePropertyChanged(() => IsDiscretePreAlarm);
            }
        }

        /// <summary>Obtenir ou définir la valeur d'état IsDoorOpened</summary>
        public bool IsDoorOpened
        {
            get
            {
                return m_IsDoorOpened;
            }

            set
            {
                if (m_IsDoorOpened == value)
                {
                    return;
                }

                m_IsDoorOpened = value;
                RaisePropertyChanged(() => IsDoorOpened);
            }
        }

        /// <summary>Obtenir ou définir la valeur d'état IsFireAlarm</summary>
        public bool IsFireAlarm
        {
            get
            {
                return m_IsFireAlarm;
            }

            set
            {
                if (m_IsFireAlarm == value)
                {
                    return;
                }

                m_IsFireAlarm = value;
                RaisePropertyChanged(() => IsFireAlarm);
            }
        }

        /// <summary>Obtenir ou définir la valeur d'état IsFullPreAlarmAlarm</summary>
        public bool IsFullPreAlarmAlarm
        {
            get
            {
                return m_IsFullPreAlarmAlarm;
            }

            set
            {
                if (m_IsFullPreAlarmAlarm == value)
                {
                    return;
                }

                m_IsFullPreAlarmAlarm = value;
                RaisePropertyChanged(() => IsFullPreAlarmAlarm);
            }
        }

        /// <summary>Obtenir ou définir la valeur d'état IsIntrusion</summary>
        public bool IsIntrusion
        {
            get
            {
                return m_IsIntrusion;
            }

            set
            {
                if (m_IsIntrusion == value)
                {
                    return;
                }

                m_IsIntrusion = value;
                RaisePropertyChanged(() => IsIntrusion);
            }
        }

        /// <summary>Obtenir ou définir la valeur d'état IsIntrusionConfirmed</summary>
        public bool IsIntrusionConfirmed
        {
            get
            {
                return m_IsIntrusionConfirmed;
            }

            set
            {
                if (m_IsIntrusionConfirmed == value)
                {
                    return;
                }

                m_IsIntrusionConfirmed = value;
                RaisePropertyChanged(() => IsIntrusionConfirmed);
            }
        }

        public bool IsSilentAlert
        {
            get
            {
                return m_IsSilentAlert;
            }

            set
            {
                if (m_IsSilentAlert == value)
                {
                    return;
                }

                m_IsSilentAlert = value;
                RaisePropertyChanged(() => IsSilentAlert);
            }
        }

        public bool IsTechnicalAlarm
        {
            get
            {
                return m_IsTechnicalAlarm;
            }

            set
            {
                if (m_IsTechnicalAlarm == value)
                {
                    return;
                }

                m_IsTechnicalAlarm = value;
                RaisePropertyChanged(() => IsTechnicalAlarm);
            }
        }

        public GlobalAlarmControlZoneItemActionViewModel SelectedZone
        {
            get
            {
                return m_SelectedZone;
            }

            set
            {
                if (m_SelectedZone == value)
                {
                    return;
                }

                m_SelectedZone = value;
                RaisePropertyChanged(() => SelectedZone);
                // A non-null selection marks that zone and clears IsSelected on every other
                // reference zone, including inactive zones missing from Zones; setting null leaves
                // all flags as they were.
                if (m_SelectedZone != null)
                {
                    m_SelectedZone.IsSelected = true;
                    // ToList copies the filtered zones into a list so that List.ForEach can be
                    // used on them.
                    m_ReferenceZones.Where(zone => zone != m_SelectedZone).ToList().ForEach(zone => { zone.IsSelected = false; });
                }
            }
        }

        #endregion Properties

        public override void Cleanup()
        {
            // Drops the located notification list, empties the bound collection, then cleans each
            // reference zone and the chooser before the base cleanup runs.
            m_NotificationListViewModel = null;
            m_Zones.Clear();
            CleanupReferenceZones();
            if (m_CodeChooser != null)
            {
                m_CodeChooser.Cleanup();
            }

            base.Cleanup();
        }

        private void CleanupReferenceZones()
        {
            // Guards against a null or empty list, so the loop runs only when zones exist.
            if (m_ReferenceZones != null && m_ReferenceZones.Count > 0)
            {
                foreach (var zone in m_ReferenceZones)
                {
                    zone.Cleanup();
                }
            }
        }

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            m_CodeChooser.UpdateCulture(culture);
            // Passed to every reference zone, not only the active ones; a zone's Name getter looks
            // up its default label through the resource manager.
            m_ReferenceZones.ForEach(z => z.UpdateCulture(culture));
        }

        /// <summary>SwitchOn command</summary>
        /// <returns>Can execute command</returns>
        private bool CanSwitchOn()
        {
            // Always true, so the command is never disabled; the keypad path and the lock check
            // happen at execution time instead.
            return true;
        }

        /// <summary>Switch on device.</summary>
        private void SwitchOn()
        {
            ExecuteSwitch(true);
        }

        /// <summary>SwitchOff command</summary>
        /// <returns>Can execute command</returns>
        private bool CanSwitchOff()
        {
            return true;
        }

        /// <summary>Switch off device.</summary>
        private void SwitchOff()
        {
            ExecuteSwitch(false);
        }

        private void ExecuteSwitch(bool statusOn)
        {
            // Example: with CodeClientSource Unknown and devices unlocked, SwitchOn sends
            // "SetAlarmTarget" with {0: Code, 1: serialized true}. Any other source, or a locked
            // state, takes the else branch, where ShowNumericKeypad either opens the dialog or
            // reports the lock.
            if (CodeClientSource == ClientSourceType.Unknown && !DeviceService.SecurityDevicesLocked)
            {
                DeviceService.SendDeviceActionAsync(
                    Urn,
                    "SetAlarmTarget",
                    new Dictionary<int, string>() { { 0, Code }, { 1, Serializer.Serialize(statusOn) } },
                    null,
                    false);
            }
            else
            {
                // The target state is stored on the chooser before the dialog opens, so the dialog
                // acts on the chosen on/off value. This also happens when devices are locked, even
                // though no dialog then opens.
                m_CodeChooser.ToggleSwitchState(statusOn);
                ShowNumericKeypad();
            }
        }

        private void ShowNumericKeypad()
        {
            // Reads the lock state again at this point; when locked, an information box replaces
            // the keypad.
            if (!DeviceService.SecurityDevicesLocked)
            {
                // Subscribes before the dialog is shown; the callback passed to ShowDialog
                // unsubscribes, which pairs each subscription with a release.
                m_CodeChooser.SubscribeToSecurityChanges();
                DialogBoxService.ShowDialog(
                    "AlarmZoneSwitchStateView",
                    DialogType.Information,
                    string.Empty,
                    m_CodeChooser,
                    () => { m_CodeChooser.UnsubscribeToSecurityChanges(); });
            }
            else
            {
                DialogBoxService.ShowInformation(DevicesResources.CategoryGroupSecurity, DevicesResources.SecurityDevicesLocked, null);
            }
        }

        private bool CanShowNotifications()
        {
            return true;
        }

        private void ShowNotifications()
        {
            // Produces the relative URI
            // "NotificationsView?notificationFilterType=SecurityNotification", which is then sent
            // as a navigation request for MainRegion.
            string uriString = string.Format("NotificationsView?notificationFilterType={0}", "SecurityNotification");
            NavigationService.SendNavigationRequest("MainRegion", new Uri(uriString, UriKind.Relative), false);
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            ClientSourceType clientSourceType;
            // CodeClientSource changes only when the key exists and parses as an enum name or
            // number; otherwise the previous value is kept.
            if (properties.Metadata.ContainsKey("CodeClientSource") && Enum.TryParse(properties.Metadata["CodeClientSource"], out clientSourceType))
            {
                CodeClientSource = clientSourceType;
            }

            if (properties.Metadata.ContainsKey("UseServerGlobalCode"))
            {
                bool useServerGlobalCode;
                // A present but unparsable value gives false, e.g. "yes" gives false and "True"
                // gives true; a missing key keeps the previous value.
                UseServerGlobalCode = bool.TryParse(properties.Metadata["UseServerGlobalCode"], out useServerGlobalCode) && useServerGlobalCode;
            }

            // Each flag is updated only when its key is present, so a partial property set leaves
            // the other flags unchanged.
            if (properties.Properties.ContainsKey("IsAlert"))
            {
                IsAlert = Serializer.Deserialize<bool>(properties.Properties["IsAlert"]);
            }

            // The incoming key "IsAnomaly" feeds the property IsAnormaly; the names differ, so
            // renaming either side breaks this mapping.
            if (properties.Properties.ContainsKey("IsAnomaly"))
            {
                IsAnormaly = Serializer.Deserialize<bool>(properties.Properties["IsAnomaly"]);
            }

            if (properties.Properties.ContainsKey("IsDiscretePreAlarm"))
            {
                IsDiscretePreAlarm = Serializer.Deserialize<bool>(properties.Properties["IsDiscretePreAlarm"]);
            }

            if (properties.Properties.ContainsKey("IsDoorOpened"))
            {
                IsDoorOpened = Serializer.Deserialize<bool>(properties.Properties["IsDoorOpened"]);
            }

            if (properties.Properties.ContainsKey("IsFireAlarm"))
            {
                IsFireAlarm = Serializer.Deserialize<bool>(properties.Properties["IsFireAlarm"]);
            }

            // The incoming key "IsFullPreAlarm" feeds IsFullPreAlarmAlarm.
            if (properties.Properties.ContainsKey("IsFullPreAlarm"))
            {
                IsFullPreAlarmAlarm = Serializer.Deserialize<bool>(properties.Properties["IsFullPreAlarm"]);
            }

            if (properties.Properties.ContainsKey("IsIntrusion"))
            {
                IsIntrusion = Serializer.Deserialize<bool>(properties.Properties["IsIntrusion"]);
            }

            if (properties.Properties.ContainsKey("IsIntrusionConfirmed"))
            {
                IsIntrusionConfirmed = Serializer.Deserialize<bool>(properties.Properties["IsIntrusionConfirmed"]);
            }

            if (properties.Properties.ContainsKey("IsSilentAlert"))
            {
                IsSilentAlert = Serializer.Deserialize<bool>(properties.Properties["IsSilentAlert"]);
            }

            if (properties.Properties.ContainsKey("IsTechnicalAlarm"))
            {
                IsTechnicalAlarm = Serializer.Deserialize<bool>(properties.Properties["IsTechnicalAlarm"]);
            }

            // The zones apply the properties first, so their IsActive values reflect this update
            // before Zones is rebuilt.
            m_ReferenceZones.ToList().ForEach(zone => zone.ApplyProperties(properties));
            m_Zones.Clear();
            // Example: AlarmStateG1 "true", AlarmStateG2 "false", AlarmStateG3 absent with G3
            // previously active, AlarmStateG4 "true" gives Zones = [G1, G3, G4], in reference
            // order.
            m_Zones.AddRange(m_ReferenceZones.Where(z => z.IsActive));
        }

        public override void ApplyProperties(MetadataCollection metadata)
        {
            // A null collection is ignored and leaves the zones and Zones untouched.
            if (metadata == null)
            {
                return;
            }

            // This overload changes only zone names and activity, then rebuilds Zones the same
            // way; the alarm flags and code settings are not touched.
            m_ReferenceZones.ToList().ForEach(zone => zone.ApplyProperties(metadata));
            m_Zones.Clear();
            m_Zones.AddRange(m_ReferenceZones.Where(z => z.IsActive));
        }
    }
}
