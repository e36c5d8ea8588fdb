/*
 * Base on/off action view model: it shows On and Off labels, tracks the device power state, and
 * sends SetTarget with a serialized true or false through DeviceService. Custom labels are read
 * from metadata only when a subclass has set CustomLabelOnMetadataKey or
 * CustomLabelOffMetadataKey. Otherwise, or when the stored label is empty or equal to its default
 * value, the getters return localized resources chosen by device type. Only the DeviceProperties
 * overload of ApplyProperties sets PowerState, and each change makes both switch commands re-query
 * CanExecute.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff
{
    using System.Collections.Generic;

    using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
    using Braroren.Domovea.Modules.Equipments.Models;
    using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
    using Braroren.Open.Common.CommunicationLayer.ContractsV2;
    using Localization;
    using Microsoft.Practices.Prism.Commands;

    using System;
    using System.Windows;
    using Braroren.Domovea.Business.HouseConfig.Models;
    using System.Globalization;
    using Braroren.Evtarix.Localization;

    public class OnOffActionViewModel : DeviceActionViewModelBase
    {
        #region Attributes

        /// <summary>
        /// Chooses the fallback labels: DEV_TYPE_INPUT_LED uses the push-button On/Off resources,
        /// and any other type uses the light resources.
        /// </summary>
        protected readonly DeviceType LightDeviceType;

        private String m_OffLabel;
        private String m_OnLabel;
        private bool m_PowerState;

        private DelegateCommand m_SwitchOffCommand;
        private DelegateCommand m_SwitchOnCommand;


        #endregion

        #region Constructors & Destructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OnOffActionViewModel"/> class.
        /// </summary>
        /// <param name="urn">The urn.</param>
        /// <param name="deviceType">Type of the device.</param>
        public OnOffActionViewModel(String urn, DeviceType deviceType)
            : this(urn, ActionType.OnOff, deviceType)
        { }

        #endregion

        /// <summary>
        /// Empty by default, which turns off custom label lookup in both ApplyProperties overloads;
        /// subclasses assign the metadata key names.
        /// </summary>
        protected String CustomLabelOffMetadataKey = String.Empty;
        protected String CustomLabelOnMetadataKey = String.Empty;

        /// <summary>
        /// A stored label equal to one of these values counts as unset. With the empty defaults
        /// this adds nothing beyond the IsNullOrEmpty check.
        /// </summary>
        protected String DefaultValueForCustomLabelOff = String.Empty;
        protected String DefaultValueForCustomLabelOn = String.Empty;

        protected OnOffActionViewModel(String urn, ActionType type, DeviceType deviceType)
            : base(urn, type)
        {
            this.LightDeviceType = deviceType;
        }

        // SwitchOffCommand property.
        public DelegateCommand SwitchOffCommand
        {
            // Each command is created on first read and then reused; CanExecute always returns
            // true for both.
            get { return m_SwitchOffCommand ?? (m_SwitchOffCommand = new DelegateCommand(this.SwitchOff, this.CanSwitchOff)); }
        }

        // SwitchOnCommand property.
        public DelegateCommand SwitchOnCommand
        {
            get { return m_SwitchOnCommand ?? (m_SwitchOnCommand = new DelegateCommand(this.SwitchOn, this.CanSwitchOn)); }
        }

        public String OnLabel
        {
            get
            {
                // Null, empty or the default value means there is no custom text, so the resource
                // for the current culture is returned. UpdateCulture re-raises this property for
                // that reason.
                if (String.IsNullOrEmpty(m_OnLabel) || m_OnLabel == DefaultValueForCustomLabelOn)
                {
                    if (this.LightDeviceType != DeviceType.DEV_TYPE_INPUT_LED)
                    {
                        return Evtarix.Localization.DevicesResources.ActionLightOn;
                    }
                    else
                    {
                        return Evtarix.Localization.DevicesResources.PBCustomButtonLabelON;
                    }
                }
                else
                {
                    return m_OnLabel;
                }
            }
            set
            {
                if (m_OnLabel == value)
                {
                    return;
                }

                m_OnLabel = value;
                RaisePropertyChanged(() => OnLabel);
            }
        }

        public String OffLabel
        {
            get
            {
                if (String.IsNullOrEmpty(m_OffLabel) || m_OffLabel == DefaultValueForCustomLabelOff)
                {
                    if (this.LightDeviceType != DeviceType.DEV_TYPE_INPUT_LED)
                    {
                        return DevicesResources.ActionLightOff;
                    }
                    else
                    {
                        return DevicesResources.PBCustomButtonLabelOFF;
                    }
                }
                else
                {
                    return m_OffLabel;
                }
            }
            set
            {
                if (m_OffLabel == value)
                {
                    return;
                }

                m_OffLabel = value;
                RaisePropertyChanged(() => OffLabel);
            }
        }
        public bool PowerState
        {
            get { return this.m_PowerState; }
            // Private, so only ApplyProperties in this class can change the state.
            private set
            {
                if (this.m_PowerState == value)
                {
                    return;
                }

                this.m_PowerState = value;
                this.RaisePropertyChanged(() => this.PowerState);


                // Both commands re-query CanExecute, so bound controls refresh with the new state.
                this.SwitchOffCommand.RaiseCanExecuteChanged();
                this.SwitchOnCommand.RaiseCanExecuteChanged();
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
        }

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            this.RaisePropertyChanged(() => OnLabel);
            this.RaisePropertyChanged(() => OffLabel);
        }
        private bool CanSwitchOn()
        {
            return true;
        }

        private void SwitchOn()
        {
            // Parameter index 0 holds true serialized by the shared serializer; no completion
            // callback is passed.
            this.DeviceService.SendDeviceActionAsync(this.Urn, "SetTarget", new Dictionary<int, string>() { { 0, ActionViewModelBase.Serializer.Serialize(true) } }, null, false);
        }

        private bool CanSwitchOff()
        {
            return true;
        }

        private void SwitchOff()
        {
            // Same call as SwitchOn, with false serialized as the target.
            this.DeviceService.SendDeviceActionAsync(this.Urn, "SetTarget", new Dictionary<int, string>() { { 0, ActionViewModelBase.Serializer.Serialize(false) } }, null, false);
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            if (properties == null)
            {
                return;
            }
            if (!String.IsNullOrEmpty(this.CustomLabelOnMetadataKey) && properties.Metadata.ContainsKey(CustomLabelOnMetadataKey))
            {
                // A null value is mapped to String.Empty, so the getter falls back to the
                // resource.
                this.OnLabel = String.IsNullOrEmpty(properties.Metadata[CustomLabelOnMetadataKey]) ? String.Empty : properties.Metadata[CustomLabelOnMetadataKey];
            }
            if (!String.IsNullOrEmpty(this.CustomLabelOffMetadataKey) && properties.Metadata.ContainsKey(CustomLabelOffMetadataKey))
            {
                this.OffLabel = String.IsNullOrEmpty(properties.Metadata[CustomLabelOffMetadataKey]) ? String.Empty : properties.Metadata[CustomLabelOffMetadataKey];
            }

            if (properties.Properties.ContainsKey("PowerState"))
            {
                int currentState;
                // Only 1 means on; any other integer sets it off, and text that does not parse
                // leaves the state as it was.
                if (Int32.TryParse(properties.Properties["PowerState"], out currentState))
                {
                    this.PowerState = currentState == 1;
                }
            }
        }

        /// <summary>
        /// Updates only the custom labels, since this overload reads no power state.
        /// </summary>
        public override void ApplyProperties(MetadataCollection metadata)
        {
            if (metadata == null)
            {
                return;
            }
            if (!String.IsNullOrEmpty(this.CustomLabelOnMetadataKey) && metadata.ContainsKey(CustomLabelOnMetadataKey))
            {
                this.OnLabel = String.IsNullOrEmpty(metadata[CustomLabelOnMetadataKey]) ? String.Empty : metadata[CustomLabelOnMetadataKey];
            }
            if (!String.IsNullOrEmpty(this.CustomLabelOffMetadataKey) && metadata.ContainsKey(CustomLabelOffMetadataKey))
            {
                this.OffLabel = String.IsNullOrEmpty(metadata[CustomLabelOffMetadataKey]) ? String.Empty : metadata[CustomLabelOffMetadataKey];
            }
        }
    }
}
