/*
 * Presents a priority device action. ApplyProperties reads the custom begin and end labels and
 * "PriorityMode" from metadata, and the numeric "PriorityState" from properties. Two commands send
 * "SetPriorityStateTarget" for the device's Urn. Each label falls back to a localized resource
 * when no custom text is set, and UpdateCulture re-raises both labels so the fallback follows a
 * language change. A metadata-only update refreshes the labels and the mode but never
 * PriorityState.
 */
using System.Collections.Generic;
using System.Globalization;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Commands;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Priority
{
    public class PriorityActionViewModel : DeviceActionViewModelBase
    {
        #region Members

        /// <summary>
        /// Raw custom label text. It may be empty or equal to the placeholder, in which case the
        /// getter substitutes a resource string.
        /// </summary>
        private string m_BeginPriorityLabel;
        private string m_EndPriorityLabel;

        /// <summary>
        /// Raw "PriorityMode" metadata text. SetPriorityOn compares it to "PRIORITYON" with an
        /// exact, case-sensitive match.
        /// </summary>
        private string m_PriorityMode;

        private PriorityState m_PriorityState;

        private DelegateCommand m_SetPriorityOffCommand;

        private DelegateCommand m_SetPriorityOnCommand;

        /// <summary>
        /// Metadata keys for the custom labels. They are protected fields, so a subclass can point
        /// them at other keys.
        /// </summary>
        protected string CustomLabelBeginPriorityMetadataKey = "CustomLabelBeginPriority";

        protected string CustomLabelEndPriorityMetadataKey = "CustomLabelEndPriority";

        /// <summary>
        /// Placeholder values that mean no custom text was entered. A label equal to one of these
        /// shows the localized default instead.
        /// </summary>
        protected string DefaultValueForCustomLabelBeginPriority = "PCustomLabelBeginPriority";

        protected string DefaultValueForCustomLabelEndPriority = "PCustomLabelEndPriority";

        #endregion

        #region Constructor

        /// <summary>
        /// The public entry fixes the action type to ActionType.Priority. The protected overload
        /// lets a subclass pass its own type.
        /// </summary>
        public PriorityActionViewModel(string urn)
            : this(urn, ActionType.Priority)
        {
        }

        protected PriorityActionViewModel(string urn, ActionType type)
            : base(urn, type)
        {
        }

        #endregion

        #region Commands

        public DelegateCommand SetPriorityOnCommand
        {
            get
            {
                // Created once on first read and reused afterward, so bindings keep the same
                // instance.
                return m_SetPriorityOffCommand ?? (m_SetPriorityOffCommand = new DelegateCommand(SetPriorityOn, CanSetPriorityOn));
            }
        }

        public DelegateCommand SetPriorityOffCommand
        {
            get
            {
                return m_SetPriorityOnCommand ?? (m_SetPriorityOnCommand = new DelegateCommand(SetPriorityOff, CanSetPriorityOff));
            }
        }

        #endregion

        #region Properties

        public string BeginPriorityLabel
        {
            get
            {
                // For example, a stored "PCustomLabelBeginPriority" or "" both yield
                // DevicesResources.StatePriorityBegin, while "Boiler first" is returned as is.
                if (string.IsNullOrEmpty(m_BeginPriorityLabel) || (m_BeginPriorityLabel == DefaultValueForCustomLabelBeginPriority))
                {
                    return DevicesResources.StatePriorityBegin;
                }
                return m_BeginPriorityLabel;
            }
            set
            {
                // Compares the raw stored value, not the getter's fallback. Setting the
                // placeholder over an empty value therefore still raises PropertyChanged, even
                // though the displayed text stays the same.
                if (m_BeginPriorityLabel == value)
                {
                    return;
                }
                m_BeginPriorityLabel = value;
                RaisePropertyChanged(() => BeginPriorityLabel);
            }
        }

        public string EndPriorityLabel
        {
            get
            {
                if (string.IsNullOrEmpty(m_EndPriorityLabel) || (m_EndPriorityLabel == DefaultValueForCustomLabelEndPriority))
                {
                    // Mirrors the begin label: an empty value or the end placeholder shows
                    // DevicesResources.StatePriorityEnd.
                    return DevicesResources.StatePriorityEnd;
                }
                return m_EndPriorityLabel;
            }
            set
            {
                if (m_EndPriorityLabel == value)
                {
                    return;
                }
                m_EndPriorityLabel = value;
                RaisePropertyChanged(() => EndPriorityLabel);
            }
        }


        public PriorityState PriorityState
        {
            get
            {
                return m_PriorityState;
            }
            // The setter is private, so only ApplyProperties changes the state.
            private set
            {
                if (m_PriorityState == value)
                {
                    return;
                }
                m_PriorityState = value;
                RaisePropertyChanged(() => PriorityState);

                // Both commands are re-queried so bound buttons refresh. Their CanExecute methods
                // return true regardless of the state.
                SetPriorityOffCommand.RaiseCanExecuteChanged();
                SetPriorityOnCommand.RaiseCanExecuteChanged();
            }
        }

        public string PriorityMode
        {
            get
            {
                return m_PriorityMode;
            }
            private set
            {
                if (m_PriorityMode == value)
                {
                    return;
                }
                m_PriorityMode = value;
                RaisePropertyChanged(() => PriorityMode);
            }
        }

        #endregion

        #region Overrides of ActionViewModelBase

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
        }

        #endregion

        #region Overrides of DeviceActionViewModelBase

        /// <summary>
        /// Calls base first, then re-raises both labels, because their getters may return a
        /// resource string that depends on the new culture.
        /// </summary>
        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            RaisePropertyChanged(() => BeginPriorityLabel);
            RaisePropertyChanged(() => EndPriorityLabel);
        }

        #endregion

        #region Private methods

        private bool CanSetPriorityOn()
        {
            return true;
        }

        private void SetPriorityOn()
        {
            // The target depends on PriorityMode: exactly "PRIORITYON" sends PriorityOn, and any
            // other value, including null, sends PriorityOff.
            var priorityState = PriorityMode == "PRIORITYON" ? PriorityState.PriorityOn : PriorityState.PriorityOff;
            DeviceService.SendDeviceActionAsync(Urn, "SetPriorityStateTarget", new Dictionary<int, string> { { (int)PriorityActions.State, Serializer.Serialize((int)priorityState) } });
        }

        private bool CanSetPriorityOff()
        {
            return true;
        }

        private void SetPriorityOff()
        {
            // Always sends PriorityState.Free, whatever the current mode or state.
            DeviceService.SendDeviceActionAsync(Urn, "SetPriorityStateTarget", new Dictionary<int, string> { { (int)PriorityActions.State, Serializer.Serialize((int)PriorityState.Free) } });
        }

        #endregion

        #region OverridenMethods

        public override void ApplyProperties(DeviceProperties properties)
        {
            // A null bag is ignored and nothing changes.
            if (properties == null) return;

            if (properties.Metadata.ContainsKey(CustomLabelBeginPriorityMetadataKey))
            {
                // A null or empty metadata value is stored as string.Empty, so the getter falls
                // back to the resource text.
                BeginPriorityLabel = string.IsNullOrEmpty(
                        properties.Metadata[CustomLabelBeginPriorityMetadataKey])
                                         ? string.Empty
                                         : properties.Metadata[CustomLabelBeginPriorityMetadataKey];
            }

            if (properties.Metadata.ContainsKey(CustomLabelEndPriorityMetadataKey))
            {
                EndPriorityLabel = string.IsNullOrEmpty(
                        properties.Metadata[CustomLabelEndPriorityMetadataKey])
                                       ? string.Empty
                                       : properties.Metadata[CustomLabelEndPriorityMetadataKey];
            }

            int priorityState;
            // Only a parsable integer updates the state. The cast accepts numbers that have no
            // named PriorityState member.
            if (properties.Properties.ContainsKey("PriorityState") && int.TryParse(properties.Properties["PriorityState"], out priorityState))
            {
                PriorityState = (PriorityState)priorityState;
            }

            if (properties.Metadata.ContainsKey("PriorityMode"))
            {
                PriorityMode = properties.Metadata["PriorityMode"];
            }
        }

        /// <summary>
        /// Handles labels and mode the same way as the DeviceProperties overload. Metadata carries
        /// no PriorityState, so the priority state and the commands' CanExecute are left as they
        /// were.
        /// </summary>
        public override void ApplyProperties(MetadataCollection metadata)
        {
            if (metadata == null) return;

            if (metadata.ContainsKey(CustomLabelBeginPriorityMetadataKey))
            {
                BeginPriorityLabel = string.IsNullOrEmpty(
                        metadata[CustomLabelBeginPriorityMetadataKey])
                                         ? string.Empty
                                         : metadata[CustomLabelBeginPriorityMetadataKey];
            }

            if (metadata.ContainsKey(CustomLabelEndPriorityMetadataKey))
            {
                EndPriorityLabel = string.IsNullOrEmpty(
                        metadata[CustomLabelEndPriorityMetadataKey])
                                       ? string.Empty
                                       : metadata[CustomLabelEndPriorityMetadataKey];
            }

            if (metadata.ContainsKey("PriorityMode"))
            {
                PriorityMode = metadata["PriorityMode"];
            }
        }

        #endregion
    }
}
