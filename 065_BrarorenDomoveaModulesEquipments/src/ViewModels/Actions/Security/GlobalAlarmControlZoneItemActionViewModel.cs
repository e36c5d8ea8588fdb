/*
 * Represents one alarm group of the global alarm as a selectable, switchable item. The keys that
 * hold its name, its on state and its active flag come from the constructor, so one class serves
 * every group. ApplyProperties reads those keys from device properties or from metadata. The
 * switch commands either send "SetAlarmGroupTarget" with a one-entry map from the zone id to the
 * target state, or route through a code chooser keypad dialog. Name falls back to a localized
 * resource while it is unset or equals the default name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Commands;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Security
{
    public class GlobalAlarmControlZoneItemActionViewModel : DeviceActionViewModelBase
    {
        private readonly CodeChooserViewModel m_CodeChooser;
        /// <summary>
        /// Metadata key whose "true"/"false" value sets the inherited IsActive, which the global
        /// alarm view model uses to filter its Zones.
        /// </summary>
        private readonly string m_IsActiveMetadataName;
        private readonly string m_ZoneNameMetadataName;
        private readonly int m_ZoneId;
        /// <summary>
        /// Property key whose serialized boolean becomes IsOn.
        /// </summary>
        private readonly string m_ZoneStatePropertyName;
        private bool m_IsSelected;
        private string m_Name;
        private bool m_IsOn;
        /// <summary>
        /// Serves both as the raw value that counts as "no custom name" and as the resource key for
        /// the localized label.
        /// </summary>
        private readonly string m_DefaultName;
        private ClientSourceType m_CodeClientSource;
        private DelegateCommand m_SwitchOffCommand;
        private DelegateCommand m_SwitchOnCommand;

        public GlobalAlarmControlZoneItemActionViewModel(
            string urn,
            string securityDeviceName,
            int zoneId,
            string zoneNameMetadataName,
            string zoneStatePropertyName,
            string isActiveMetadataName,
            string defaultName)
            : base(urn, Models.ActionType.GlobalAlarmControlZone)
        {
            m_ZoneId = zoneId;
            m_ZoneStatePropertyName = zoneStatePropertyName;
            m_ZoneNameMetadataName = zoneNameMetadataName;
            m_IsActiveMetadataName = isActiveMetadataName;
            m_DefaultName = defaultName;
            // m_Name is still null here, so the chooser receives the localized default label for
            // the culture current at construction; later custom names reach it through the Name
            // setter.
            m_CodeChooser = new CodeChooserViewModel(urn, true, securityDeviceName, Name, zoneId);
        }

        #region Properties

        #region Commands

        public DelegateCommand SwitchOnCommand
        {
            get
            {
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

        #endregion Commands

        /// <summary>Get or sets the value of Name</summary>
        public string Name
        {
            get
            {
                // Example: m_Name null or "NAMEG1" with default "NAMEG1" returns the resource
                // string for "NAMEG1", which is null when no such resource exists; m_Name "Garage"
                // returns "Garage".
                if (string.IsNullOrEmpty(m_Name) || m_Name == m_DefaultName)
                {
                    return DevicesResources.ResourceManager.GetString(m_DefaultName); // Localized value for default name
                }

                return m_Name;
            }

            set
            {
                if (m_Name == value)
                {
                    return;
                }

                m_Name = value;
                // The chooser receives only custom names; a default name leaves its ZoneName as it
                // was.
                if (m_Name != m_DefaultName) // Do not allow the update of the name if it is equal to the default name
                {
                    m_CodeChooser.ZoneName = value;
                }

                // Raised even when the chooser was not updated, because the Name getter now yields
                // a different value.
                RaisePropertyChanged(() => Name);
            }
        }

        /// <summary>Obtenir ou définir la valeur d'état Is On</summary>
        public bool IsOn
        {
            get
            {
                return m_IsOn;
            }

            set
            {
                if (m_IsOn == value)
                {
                    return;
                }

                m_IsOn = value;
                RaisePropertyChanged(() => IsOn);
            }
        }

        public bool IsSelected
        {
            get
            {
                return m_IsSelected;
            }

            set
            {
                if (m_IsSelected == value)
                {
                    return;
                }

                m_IsSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public int ZoneId
        {
            get
            {
                return m_ZoneId;
            }
        }

        /// <summary>Obtenir ou définir la valeur à utiliser pour vérifier le code</summary>
        public ClientSourceType CodeClientSource
        {
            get
            {
                return m_CodeClientSource;
            }

            set
            {
                if (m_CodeClientSource == value)
                {
                    return;
                }

                m_CodeClientSource = value;
                RaisePropertyChanged(() => CodeClientSource);
            }
        }

        #endregion Properties

        public override void Cleanup()
        {
            if (m_CodeChooser != null)
            {
                m_CodeChooser.Cleanup();
            }

            base.Cleanup();
        }

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            m_CodeChooser.UpdateCulture(culture);
        }

        /// <summary>SwitchOn command</summary>
        /// <returns>Can execute command</returns>
        private bool CanSwitchOn()
        {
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
            // Same decision as the global alarm: with ClientSourceType.Unknown and no lock, the
            // action is sent directly; otherwise the keypad path runs and the lock is checked
            // again there.
            if (CodeClientSource == ClientSourceType.Unknown && !DeviceService.SecurityDevicesLocked)
            {
                // Sends an empty code and a map keyed by this zone's id, e.g. zone 3 switched off
                // sends {3: false}.
                DeviceService.SendAlarmGroupTargetDeviceActionAsync(
                    Urn,
                    "SetAlarmGroupTarget",
                    string.Empty,
                    new Dictionary<int, bool>() { { m_ZoneId, statusOn } },
                    null,
                    false);
            }
            else
            {
                // The target state is stored before ShowNumericKeypad runs, so the dialog acts on
                // it; this happens even when the lock then blocks the dialog.
                m_CodeChooser.ToggleSwitchState(statusOn);
                ShowNumericKeypad();
            }
        }

        private void ShowNumericKeypad()
        {
            if (!DeviceService.SecurityDevicesLocked)
            {
                // Subscribed just before the dialog opens; the callback passed to ShowDialog
                // unsubscribes.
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

        public override void ApplyProperties(DeviceProperties properties)
        {
            // Base handling runs first, then the zone-specific keys; each field changes only when
            // its key is present.
            base.ApplyProperties(properties);

            ClientSourceType clientSourceType;
            if (properties.Metadata.ContainsKey("CodeClientSource") && Enum.TryParse(properties.Metadata["CodeClientSource"], out clientSourceType))
            {
                CodeClientSource = clientSourceType;
            }

            if (properties.Metadata.ContainsKey(m_ZoneNameMetadataName))
            {
                // Goes through the Name setter, so a custom name also updates the chooser's
                // ZoneName.
                Name = properties.Metadata[m_ZoneNameMetadataName];
            }

            if (properties.Properties.ContainsKey(m_ZoneStatePropertyName))
            {
                // The boolean is deserialized from the zone's state property, e.g. "StateG2" for
                // group 2.
                IsOn = Serializer.Deserialize<bool>(properties.Properties[m_ZoneStatePropertyName]);
            }

            if (properties.Metadata.ContainsKey(m_IsActiveMetadataName))
            {
                bool isActive;
                // A present but unparsable value gives false; a missing key keeps the previous
                // IsActive.
                IsActive = bool.TryParse(properties.Metadata[m_IsActiveMetadataName], out isActive) && isActive;
            }
        }

        /// <summary>
        /// Metadata-only update: only the name and activity can change, while IsOn and
        /// CodeClientSource keep their values.
        /// </summary>
        public override void ApplyProperties(MetadataCollection metadata)
        {
            if (metadata == null)
            {
                return;
            }

            if (metadata.ContainsKey(m_ZoneNameMetadataName))
            {
                Name = metadata[m_ZoneNameMetadataName];
            }

            if (metadata.ContainsKey(m_IsActiveMetadataName))
            {
                bool isActive;
                IsActive = bool.TryParse(metadata[m_IsActiveMetadataName], out isActive) && isActive;
            }
        }
    }
}
