/*
 * Lets the user arm or disarm an alarm zone. Both commands go through ExecuteSwitch. When no code
 * source is set (ClientSourceType.None) and security devices are not locked, it sends
 * "SetAlarmTarget" with an empty code right away. Otherwise it gives the requested state to a
 * CodeChooserViewModel and shows it in a keypad dialog, or shows an information message if devices
 * are locked. ApplyProperties reads the code settings from metadata and the armed flag from
 * "AlarmState"; metadata-only updates are ignored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Commands;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Security
{
    public class AlarmZoneActionViewModel : DeviceActionViewModelBase
    {
        #region Members

        /// <summary>
        /// Owned by this view model. It is built from the zone's URN and the security device name,
        /// and serves as the keypad dialog's data object.
        /// </summary>
        private readonly CodeChooserViewModel m_CodeChooser;

        /// <summary>
        /// Raw "Code" metadata text. The switch logic in this class does not read it.
        /// </summary>
        private string m_Code;

        /// <summary>
        /// Customize AlarmZoneCodeClientSource
        /// </summary>
        private ClientSourceType m_CodeClientSource;

        private bool m_IsOn;

        /// <summary>
        /// Present but unparsable metadata sets this to false.
        /// </summary>
        private bool m_UseServerGlobalCode;

        private DelegateCommand m_SwitchOffCommand;

        private DelegateCommand m_SwitchOnCommand;

        #endregion

        public AlarmZoneActionViewModel(string urn, string securityDeviceName) : base(urn, ActionType.AlarmZone)
        {
            m_CodeChooser = new CodeChooserViewModel(urn, true, securityDeviceName);
        }

        #region Commands

        public DelegateCommand SwitchOnCommand
        {
            get
            {
                // Created on first read and cached. CanSwitchOn returns true, so the command is
                // always enabled.
                return m_SwitchOnCommand ?? (m_SwitchOnCommand = new DelegateCommand(SwitchOn, CanSwitchOn));
            }
        }

        public DelegateCommand SwitchOffCommand
        {
            get
            {
                // Same as the on command, but routes to ExecuteSwitch(false).
                return m_SwitchOffCommand ?? (m_SwitchOffCommand = new DelegateCommand(SwitchOff, CanSwitchOff));
            }
        }

        #endregion

        #region Properties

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

        /// <summary>
        /// Gets or sets if alarm patrol is active
        /// </summary>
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

        #endregion

        #region Overrides of MementoViewModel

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            // The chooser is owned here, so its cleanup is chained from this one before the base
            // cleanup.
            if (m_CodeChooser != null)
            {
                m_CodeChooser.Cleanup();
            }
            base.Cleanup();
        }

        #endregion

        #region Overrides of DeviceActionViewModelBase

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            // Keeps the keypad dialog's text in the same culture as this view.
            m_CodeChooser.UpdateCulture(culture);
        }

        #endregion

        #region Private methods

        private bool CanSwitchOn()
        {
            return true;
        }

        private void SwitchOn()
        {
            ExecuteSwitch(true);
        }

        private bool CanSwitchOff()
        {
            return true;
        }

        private void SwitchOff()
        {
            ExecuteSwitch(false);
        }

        private void ExecuteSwitch(bool statusOn)
        {
            // For example, SwitchOn with CodeClientSource None and unlocked devices sends Code =
            // "" and Status = Serializer.Serialize(true) in one call, then returns without opening
            // any dialog.
            if (CodeClientSource == ClientSourceType.None && !DeviceService.SecurityDevicesLocked)
            {
                DeviceService.SendDeviceActionAsync(Urn, "SetAlarmTarget",
                                                    new Dictionary<int, string>
                                                        {
                                                            { (int) AlarmZoneParameter.Code, string.Empty },
                                                            { (int) AlarmZoneParameter.Status, Serializer.Serialize(statusOn)}
                                                        },
                                                    null, false);
                return;
            }
            // The requested on/off state is handed to the chooser before the dialog or message is
            // shown.
            m_CodeChooser.ToggleSwitchState(statusOn);
            ShowNumericKeypad();
        }

        private void ShowNumericKeypad()
        {
            // The lock is checked again here because ExecuteSwitch also reaches this method when
            // devices are locked; in that case only an information message appears.
            if (!DeviceService.SecurityDevicesLocked)
            {
                // Subscribes before showing the dialog. The lambda passed to ShowDialog
                // unsubscribes.
                m_CodeChooser.SubscribeToSecurityChanges();
                DialogBoxService.ShowDialog("AlarmZoneSwitchStateView", DialogType.None, string.Empty, m_CodeChooser,() => m_CodeChooser.UnsubscribeToSecurityChanges());
            }
            else
            {
                DialogBoxService.ShowInformation(DevicesResources.CategoryGroupSecurity, DevicesResources.SecurityDevicesLocked);
            }
        }

        #endregion

        #region Overrides of ActionViewModelBase

        public override void ApplyProperties(DeviceProperties properties)
        {
            ClientSourceType codeClientSoure;
            // Enum.TryParse accepts a member name or its number. An unparsable value keeps the
            // previous source.
            if (properties.Metadata.ContainsKey("CodeClientSource") && Enum.TryParse(properties.Metadata["CodeClientSource"], out codeClientSoure))
            {
                CodeClientSource = codeClientSoure;
            }

            if (properties.Metadata.ContainsKey("Code"))
            {
                Code = properties.Metadata["Code"];
            }

            if (properties.Metadata.ContainsKey("UseServerGlobalCode"))
            {
                bool useServerGlobalCode;
                // Unlike the other keys, a present but unparsable value is not skipped; it becomes
                // false.
                UseServerGlobalCode = Boolean.TryParse(properties.Metadata["UseServerGlobalCode"], out useServerGlobalCode) ? useServerGlobalCode : false;
            }
            if (properties.Properties.ContainsKey("AlarmState"))
            {
                // Reads the armed flag with the same Serializer the commands use to encode the
                // status they send.
                IsOn = Serializer.Deserialize<bool>(properties.Properties["AlarmState"]);
            }
        }

        public override void ApplyProperties(MetadataCollection metadata)
        {
            //Do Nothing, AlarmZone changes only use "read properties"
        }

        #endregion
    }
}
