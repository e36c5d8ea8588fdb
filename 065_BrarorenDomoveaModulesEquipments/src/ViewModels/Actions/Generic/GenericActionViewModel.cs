/*
 * Shows a dialog for a generic device datapoint, lets the user enter a new value and sends it to
 * the device. ApplyProperties reads the unit, access mode, data format and round mode from
 * metadata. SetEditWriteValueModeCommand uses the data format to pick a time setter, a text input
 * or a numeric pad. The numeric pad's bounds come from GetMinValue and GetMaxValue. When the
 * dialog closes without being canceled, SendWriteValue sends the entered string as a "WriteValue"
 * action. Two flags gate the command: m_PopUpId is non-empty while a dialog is open, and IsBusy is
 * set while a send is in flight.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Infrastructure.ViewModels.Setters;
using Braroren.Domovea.Business.Inputs;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Braroren.Domovea.Business.DialogService;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Generic
{
    /// <summary>
    /// Every instance is created with ActionType.Generic. All datapoint-specific behaviour comes
    /// from the fields that ApplyProperties fills.
    /// </summary>
    public class GenericActionViewModel : DeviceActionViewModelBase
    {
        private string m_Unit;
        private ReadWriteMode m_AccessMode;
        private DatapointType m_DataFormat;
        private RoundMode m_RoundMode;
        private DelegateCommand m_SetEditWriteValueModeCommand;
        /// <summary>
        /// Holds the id returned by DialogBoxService.ShowDialog while a dialog is open, and
        /// Guid.Empty otherwise. This stops a second dialog from being opened over the first.
        /// </summary>
        private Guid m_PopUpId = Guid.Empty;

        public GenericActionViewModel(string urn)
            : base(urn, ActionType.Generic)
        {

        }

        public string Unit
        {
            get
            {
                return m_Unit;
            }
            set
            {
                if (m_Unit == value) { return; }
                m_Unit = value;
                // Only an actual change raises PropertyChanged, so assigning the same unit twice
                // is silent.
                RaisePropertyChanged(() => Unit);
            }
        }

        public bool HasWriteCapability 
        {
            get
            {
                // Any access mode other than Read counts as writable.
                return m_AccessMode != ReadWriteMode.Read;
            }
        }

        #region Services
        /// <summary>
        /// m_ClockService
        /// </summary>
        private static IClockService m_ClockService;

        /// <summary>
        /// ClockService
        /// </summary>
        protected static IClockService ClockService
        {
            // The clock service is resolved once from the ServiceLocator on first access. It is
            // then cached in a static field that all instances share.
            get
            {
                if (m_ClockService == null)
                {
                    m_ClockService = ServiceLocator.Current.GetInstance<IClockService>();
                }
                return m_ClockService;
            }
        }
        #endregion

        #region ValueCommand
        /// <summary>
        /// SetEditWriteValueModeCommand
        /// </summary>
        public DelegateCommand SetEditWriteValueModeCommand
        {
            get 
            {
                // The command is created lazily. CanSetEditWriteValueMode is its CanExecute
                // predicate.
                return m_SetEditWriteValueModeCommand ?? 
                    (m_SetEditWriteValueModeCommand = new DelegateCommand(SetEditWriteValueMode, CanSetEditWriteValueMode));
            }
        }

        /// <summary>
        /// CanSetEditWriteValueMode
        /// </summary>
        /// <returns></returns>
        private bool CanSetEditWriteValueMode()
        {
            // The command is enabled only for a writable datapoint, with no dialog already open,
            // while no send is pending.
            return m_AccessMode != ReadWriteMode.Read && m_PopUpId == Guid.Empty && !IsBusy;
        }

        /// <summary>
        /// SetEditWriteValueMode
        /// </summary>
        private void SetEditWriteValueMode()
        {
            // Repeats the access and popup checks, so executing the command directly cannot open a
            // dialog on a read-only datapoint or stack a second dialog.
            if (m_AccessMode == ReadWriteMode.Read || m_PopUpId != Guid.Empty)
            {
                return;
            }

            if (m_DataFormat == DatapointType.Datetime)
            {
                var vm = new TimeSetterViewModel(ClockService);
                // The close callback clears m_PopUpId before sending, which lets the command open
                // a new dialog afterwards. A canceled dialog sends nothing.
                m_PopUpId = DialogBoxService.ShowDialog("FullTimeSetterView",
                                                       DialogType.AlertOk,
                                                       DevicesResources.ActionSendValue,
                                                       vm,
                                                       () => { m_PopUpId = Guid.Empty; 
                                                           if(!vm.IsCanceled) 
                                                           { 
                                                               SendWriteValue(String.Format("{0:HH:mm:ss}", vm.FullTimeToSetString)); 
                                                           }
                                                           return;
                                                       });
                // The dialog id exists only once ShowDialog has returned, so it is handed to the
                // time setter afterwards.
                vm.SetGuid(m_PopUpId);
            }
            else if (m_DataFormat == DatapointType.String)
            {
                // The argument is the maximum length: a KNX string datapoint (DPT 16) carries 14 characters.
                var vm = new TextInputViewModel(14);
                // String values use a plain Ok dialog, whereas the time setter and numeric pad use
                // AlertOk.
                m_PopUpId = DialogBoxService.ShowDialog("TextInputView",
                                                       DialogType.Ok,
                                                       DevicesResources.ActionSendValue,
                                                       vm,
                                                       () => { m_PopUpId = Guid.Empty; if (!vm.IsCanceled) { SendWriteValue(vm.ValueString); } 
                                                           return;
                                                       });
            }
            else
            {
                double maxValue;
                double minValue;
                // For example, Int8 gives a pad limited to -128..127, and a format with no entry
                // in either table gets 0..Double.MaxValue.
                maxValue = GetMaxValue(m_DataFormat);
                minValue = GetMinValue(m_DataFormat);

                NumericPadViewModel vm = null;
                // Each group of formats maps to a NumericPadMode. All pads start at 0 and use the
                // round mode and unit taken from metadata.
                switch (m_DataFormat)
                {
                    case DatapointType.EnergyRate:
                    case DatapointType.Atm:
                        vm = new NumericPadViewModel(NumericPadMode.Default, 0, minValue, maxValue, m_RoundMode, m_Unit);
                        break;

                    case DatapointType.StateControl:
                    case DatapointType.Counter:
                    case DatapointType.Kelvin:
                    case DatapointType.Heating:
                    case DatapointType.Percentage:
                        vm = new NumericPadViewModel(NumericPadMode.Inactive, 0, minValue, maxValue, m_RoundMode, m_Unit);
                        break;

                    case DatapointType.Int8:
                    case DatapointType.Int16:
                    case DatapointType.Frequency:
                        vm = new NumericPadViewModel(NumericPadMode.Relativ, 0, minValue, maxValue, m_RoundMode, m_Unit);
                        break;

                    // For a data format not listed here, no pad is created, no dialog opens and
                    // m_PopUpId stays empty.
                    default:
                        break;
                }

                if (vm != null)
                {
                    // Besides clearing the popup id and sending the value, this callback
                    // re-evaluates the command so it is enabled again once the pad closes.
                    System.Action closeAction = () =>
                    {
                        m_PopUpId = Guid.Empty;
                        if (!vm.IsCanceled) { SendWriteValue(vm.ValueString); }
                        SetEditWriteValueModeCommand.RaiseCanExecuteChanged();
                    };
                    m_PopUpId = DialogBoxService.ShowDialog("NumericPadView",
                        DialogType.AlertOk,
                        DevicesResources.ActionSendValue,
                        vm,
                        closeAction);
                }
            }
        }

        /// <summary>
        /// Gets the min value.
        /// </summary>
        /// <param name="dataFormat">The data format.</param>
        /// <returns></returns>
        private static double GetMinValue(DatapointType dataFormat)
        {
            // Formats without a case keep a lower bound of 0.
            double minValue = 0;

            switch (dataFormat)
            {
                case DatapointType.Int8:
                    // Gives -128, and the matching maximum is 127.
                    minValue = -Math.Pow(2, 7);
                    break;
                case DatapointType.Int16:
                    minValue = -Math.Pow(2, 15);
                    break;
                case DatapointType.EnergyRate:
                    // Gives -671088.64. The matching maximum is (67108864 - 32768) / 100 =
                    // 670760.96, so the range is not symmetric.
                    minValue = -(Math.Pow(2, 26) / 100);
                    break;
                case DatapointType.Frequency:
                    minValue = -Math.Pow(2, 31);
                    break;
                case DatapointType.Atm:
                    minValue = -2.14748e+09;
                    break;
            }

            return minValue;
        }

        /// <summary>
        /// Gets the max value.
        /// </summary>
        /// <param name="dataFormat">The data format.</param>
        /// <returns></returns>
        private static double GetMaxValue(DatapointType dataFormat)
        {
            // Formats without a case are unbounded above.
            double maxValue = Double.MaxValue;

            switch (dataFormat)
            {
                case DatapointType.StateControl:
                    // Gives 255.
                    maxValue = Math.Pow(2, 8) - 1;
                    break;
                case DatapointType.Heating:
                    maxValue = 360;
                    break;
                case DatapointType.Percentage:
                    maxValue = 100;
                    break;
                case DatapointType.Int8:
                    maxValue = Math.Pow(2, 7) - 1;
                    break;
                case DatapointType.Counter:
                    // Gives 65535.
                    maxValue = Math.Pow(2, 16) - 1;
                    break;
                case DatapointType.Int16:
                    maxValue = Math.Pow(2, 15) - 1;
                    break;
                case DatapointType.EnergyRate:
                    maxValue = ((Math.Pow(2, 26) - Math.Pow(2, 15)) / 100);
                    break;
                case DatapointType.Kelvin:
                    // Gives 4294967295.
                    maxValue = Math.Pow(2, 32) - 1;
                    break;
                case DatapointType.Frequency:
                    maxValue = Math.Pow(2, 31) - 1;
                    break;
                case DatapointType.Atm:
                    maxValue = 2.14748e+09;
                    break;
            }

            return maxValue;
        }
   

        /// <summary>
        /// SendWriteValue
        /// </summary>
        /// <param name="valueToSend"></param>
        private void SendWriteValue(string valueToSend)
        {
            // Read-only datapoints never send, even if called directly.
            if (m_AccessMode == ReadWriteMode.Read) { return; }
            // Setting IsBusy disables the command until the device reply callback clears it.
            IsBusy = true;
            if (!String.IsNullOrEmpty(valueToSend))
            {
                // For these two formats a comma in the entered text becomes a dot, so "12,5" is
                // sent as "12.5". Null or empty values skip the replacement but are still sent.
                if (m_DataFormat == DatapointType.EnergyRate || m_DataFormat == DatapointType.Atm)
                {
                    valueToSend = valueToSend.Replace(",", ".");
                }
            }
            // The value is passed as argument index 0 of the "WriteValue" action. The callback
            // clears IsBusy whatever the result is.
            DeviceService.SendDeviceActionAsync(Urn, "WriteValue",
                                                        new Dictionary<int, string>()
                                                            {
                                                                { 0, valueToSend }
                                                            },
                                                        (result) => { IsBusy = false; },
                                                        true);
        }

        #endregion
        #region IDevice
        /// <summary>
        /// A null argument is ignored. Each missing or unparsable key leaves the earlier value of
        /// its field unchanged. Fields are written directly, so no PropertyChanged is raised for
        /// Unit here.
        /// </summary>
        public override void ApplyProperties(DeviceProperties properties)
        {
            if (properties == null) { return; }
            // The "ReadState" entry is stored in m_Unit. A "Unit" entry, when present, then
            // replaces it.
            if (properties.Metadata.ContainsKey("ReadState"))
            {
                m_Unit = properties.Metadata["ReadState"];
            }
            if (properties.Metadata.ContainsKey("Unit"))
            {
                m_Unit = properties.Metadata["Unit"];
            }
            ReadWriteMode rwMode;
            // Enum.TryParse is used so that an unknown mode string is ignored instead of throwing.
            if (properties.Metadata.ContainsKey("ReadWriteMode") && Enum.TryParse<ReadWriteMode>(properties.Metadata["ReadWriteMode"], out rwMode))
            {
                m_AccessMode = rwMode;
            }
            DatapointType dpType;
            if (properties.Metadata.ContainsKey("DataFormat") && Enum.TryParse<DatapointType>(properties.Metadata["DataFormat"], out dpType))
            {
                m_DataFormat = dpType;
            }
            RoundMode roundMode;
            if (properties.Metadata.ContainsKey("RoundMode") && Enum.TryParse<RoundMode>(properties.Metadata["RoundMode"], out roundMode))
            {
                m_RoundMode = roundMode;
            }
            // A new access mode can change whether the command may run, so its enabled state is
            // refreshed.
            SetEditWriteValueModeCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Does the same as the DeviceProperties overload for a house-config metadata collection,
        /// but without the "ReadState" key.
        /// </summary>
        public override void ApplyProperties(Braroren.Domovea.Business.HouseConfig.Models.MetadataCollection metadata)
        {
            // A null collection is ignored and all current settings are kept.
            if (metadata == null) { return; }

            if (metadata.ContainsKey("Unit"))
            {
                m_Unit = metadata["Unit"];
            }
            ReadWriteMode rwMode;
            if (metadata.ContainsKey("ReadWriteMode") && Enum.TryParse<ReadWriteMode>(metadata["ReadWriteMode"], out rwMode))
            {
                m_AccessMode = rwMode;
            }
            DatapointType dpType;
            if (metadata.ContainsKey("DataFormat") && Enum.TryParse<DatapointType>(metadata["DataFormat"], out dpType))
            {
                m_DataFormat = dpType;
            }
            RoundMode roundMode;
            if (metadata.ContainsKey("RoundMode") && Enum.TryParse<RoundMode>(metadata["RoundMode"], out roundMode))
            {
                m_RoundMode = roundMode;
            }
            // Refreshes the command after any change to the access mode.
            SetEditWriteValueModeCommand.RaiseCanExecuteChanged();
        }

        #endregion IDevice

        /// <summary>
        /// OnIsBusyChanged
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            // A pending send disables the command, and its completion enables it again.
            SetEditWriteValueModeCommand.RaiseCanExecuteChanged();
        }
    }
}
