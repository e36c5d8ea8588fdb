/*
 * Drives the weather-comfort action of a shutter device that has up to four fronts.
 * ApplyProperties loads the sun-tracking state of each front, the number of fronts and the custom
 * front names from device data, and front names fall back to localized defaults. The partial
 * sun-tracking command builds one FrontViewModel per front from these values, hides the fronts
 * beyond the count and opens a selection dialog bound to this object. On apply, the differences
 * between the dialog selection and the current states are encoded as a four-character command and
 * sent to the device. Presence and absence are sent as a separate device action.
 */
using Braroren.Evtarix.Business;
using Braroren.Evtarix.Infrastructure;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Actions.Shutter
{
    public class WeatherComfort531ActionViewModel : DeviceActionViewModelBase
    {
        #region Attibutes

        /// <summary>
        /// Set only from the NumberOfFronts metadata; it decides how many fronts the dialog shows
        /// and whether partial sun tracking is offered.
        /// </summary>
        int m_NumbersOfFront = 0;
        string m_FrontName1;
        string m_FrontName2;
        string m_FrontName3;
        string m_FrontName4;
        /// <summary>
        /// Set in the constructor to the same key strings that the FrontNameN getters treat as "no
        /// custom name".
        /// </summary>
        protected string m_DefaultValueForCustomFrontName1 = string.Empty;
        protected string m_DefaultValueForCustomFrontName2 = string.Empty;
        protected string m_DefaultValueForCustomFrontName3 = string.Empty;
        protected string m_DefaultValueForCustomFrontName4 = string.Empty;
        DelegateCommand<string> m_SetPresenceAbsenceCommand;
        DelegateCommand<string> m_SetSunTrackingOnFrontCommand;
        DelegateCommand m_SetSunTrackingPartialCommand;
        private DelegateCommand<FrontViewModel> m_SelectFrontCommand;
        private DelegateCommand m_ApplyPartialCommand;
        private DelegateCommand m_CancelPartialCommand;
        /// <summary>
        /// Identifies the open front-selection dialog, so that apply and cancel can close it.
        /// </summary>
        private Guid m_DialogId = Guid.Empty;
        /// <summary>
        /// Current sun-tracking state of each front as reported by the device; PartialApply
        /// compares the dialog selection against these.
        /// </summary>
        private bool m_STFront1;
        private bool m_STFront2;
        private bool m_STFront3;
        private bool m_STFront4;
        private bool m_PartialSunTrackingVisible;
        /// <summary>
        /// Rebuilt each time the partial dialog opens, with entries 0 to 3 matching fronts 1 to 4;
        /// the name setters and UpdateFrontsVisibility index into it by that position.
        /// </summary>
        private List<FrontViewModel> m_Fronts;

        #endregion

        public WeatherComfort531ActionViewModel(string urn)
            : base(urn, ActionType.WeatherComfort531)
        {
            m_DefaultValueForCustomFrontName1 = "CLFrontName1";
            m_DefaultValueForCustomFrontName2 = "CLFrontName2";
            m_DefaultValueForCustomFrontName3 = "CLFrontName3";
            m_DefaultValueForCustomFrontName4 = "CLFrontName4";
        }

        #region Command

        #region SetPresenceAbsenceCommand
        public DelegateCommand<string> SetPresenceAbsenceCommand
        {
            get { return m_SetPresenceAbsenceCommand ?? (m_SetPresenceAbsenceCommand = new DelegateCommand<string>(SetPresenceAbsence, CanSetPresenceAbsence)); }
        }

        #endregion

        #region SetPartialSunTrackingCommand

        public DelegateCommand SetSunTrackingPartialCommand
        {
            get { return m_SetSunTrackingPartialCommand ?? (m_SetSunTrackingPartialCommand = new DelegateCommand(SetPartialSunTracking, CanSetPartialSunTracking)); }
        }

        #endregion

        #region SelectDisableFrontCommand

        /// <summary>
        /// Toggles the selection of the clicked front inside the dialog; nothing is sent until
        /// ApplyProperties' counterpart, PartialApply, runs.
        /// </summary>
        public DelegateCommand<FrontViewModel> SelectFrontCommand
        {
            get { return m_SelectFrontCommand ?? (m_SelectFrontCommand = new DelegateCommand<FrontViewModel>(front => front.Selected = !front.Selected)); }
        }

        #endregion

        #region ApplyPartialCommand

        private bool CanPartialApply()
        {
            return true;
        }

        public DelegateCommand ApplyPartialCommand
        {
            get { return m_ApplyPartialCommand ?? (m_ApplyPartialCommand = new DelegateCommand(PartialApply, CanPartialApply)); }
        }

        #endregion

        #region CancelPartialCommand

        private bool CanPartialCancel()
        {
            return true;
        }

        public DelegateCommand CancelPartialCommand
        {
            get { return m_CancelPartialCommand ?? (m_CancelPartialCommand = new DelegateCommand(PartialCancel, CanPartialCancel)); }
        }

        #endregion

        #endregion

        #region Properties

        public bool STFront1
        {
            get
            {
                return m_STFront1;
            }

            set
            {
                if (m_STFront1 == value)
                {
                    return;
                }

                m_STFront1 = value;
                RaisePropertyChanged(() => this.STFront1);
            }
        }

        public bool STFront2
        {
            get
            {
                return m_STFront2;
            }

            set
            {
                if (m_STFront2 == value)
                {
                    return;
                }

                m_STFront2 = value;
                RaisePropertyChanged(() => this.STFront2);
            }
        }

        public bool STFront3
        {
            get
            {
                return m_STFront3;
            }

            set
            {
                if (m_STFront3 == value)
                {
                    return;
                }

                m_STFront3 = value;
                RaisePropertyChanged(() => this.STFront3);
            }
        }

        public bool STFront4
        {
            get
            {
                return m_STFront4;
            }

            set
            {
                if (m_STFront4 == value)
                {
                    return;
                }

                m_STFront4 = value;
                RaisePropertyChanged(() => this.STFront4);
            }
        }

        /// <summary>
        /// The list passed in replaces the stored one and change is raised for Fronts.
        /// </summary>
        public List<FrontViewModel> Fronts
        {
            get
            {
                return m_Fronts;
            }

            set
            {
                if (m_Fronts == null)
                {
                    m_Fronts = new List<FrontViewModel>
                                   {
                                       new FrontViewModel(this.Front1Name, this.STFront1),
                                       new FrontViewModel(this.Front2Name, this.STFront2),
                                       new FrontViewModel(this.Front3Name, this.STFront3),
                                       new FrontViewModel(this.Front4Name, this.STFront4)
                                   };
                }

                m_Fronts = value;
                RaisePropertyChanged(() => this.Fronts);
            }
        }

        /// <summary>
        /// Read-only access to the key strings set in the constructor.
        /// </summary>
        public string DefaultValueForCustomFrontName1
        {
            get { return m_DefaultValueForCustomFrontName1; }
        }

        public string DefaultValueForCustomFrontName2
        {
            get { return m_DefaultValueForCustomFrontName2; }
        }

        public string DefaultValueForCustomFrontName3
        {
            get { return m_DefaultValueForCustomFrontName3; }
        }

        public string DefaultValueForCustomFrontName4
        {
            get { return m_DefaultValueForCustomFrontName4; }
        }
        #endregion Properties

        #region Functions

        /// <summary>
        /// A change reapplies front visibility to any existing list and refreshes
        /// PartialSunTrackingVisible, which depends on the count.
        /// </summary>
        public int NumbersOfFront
        {
            get
            {
                return m_NumbersOfFront;
            }
            set
            {
                if (m_NumbersOfFront == value)
                {
                    return;
                }
                m_NumbersOfFront = value;
                UpdateFrontsVisibility();
                RaisePropertyChanged(() => this.PartialSunTrackingVisible);
            }
        }

        /// <summary>
        /// The getter returns the localized default when no name is stored or when the stored name
        /// is the default key itself, so the key never reaches the UI through this property.
        /// </summary>
        public string Front1Name
        {
            get
            {
                if (string.IsNullOrEmpty(m_FrontName1) || m_FrontName1.Equals("CLFrontName1"))
                {
                    return DevicesResources.CLFrontName1;
                }
                return m_FrontName1;
            }
            set
            {
                if (m_FrontName1 == value)
                {
                    return;
                }
                m_FrontName1 = value;
                RaisePropertyChanged(() => this.Front1Name);

                // Keeps an open dialog in step: the matching entry's description follows the new
                // name, and an empty name shows the localized default.
                if (Fronts != null)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        Fronts[0].Description = DevicesResources.CLFrontName1;
                    }
                    else
                    {
                        Fronts[0].Description = value;
                    }

                    RaisePropertyChanged(() => this.Fronts);
                }
            }
        }
        public string Front2Name
        {
            get
            {
                if (string.IsNullOrEmpty(m_FrontName2) || m_FrontName2.Equals("CLFrontName2"))
                {
                    return DevicesResources.CLFrontName2;
                }
                return m_FrontName2;
            }
            set
            {
                if (m_FrontName2 == value)
                {
                    return;
                }
                m_FrontName2 = value;
                RaisePropertyChanged(() => this.Front2Name);

                if (Fronts != null)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        Fronts[1].Description = DevicesResources.CLFrontName2;
                    }
                    else
                    {
                        Fronts[1].Description = value;
                    }

                    RaisePropertyChanged(() => this.Fronts);
                }
            }
        }
        public string Front3Name
        {
            get
            {
                if (string.IsNullOrEmpty(m_FrontName3) || m_FrontName3.Equals("CLFrontName3"))
                {
                    return DevicesResources.CLFrontName3;
                }
                return m_FrontName3;
            }
            set
            {
                if (m_FrontName3 == value)
                {
                    return;
                }
                m_FrontName3 = value;
                RaisePropertyChanged(() => this.Front3Name);

                if (Fronts != null)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        Fronts[2].Description = DevicesResources.CLFrontName3;
                    }
                    else
                    {
                        Fronts[2].Description = value;
                    }

                    RaisePropertyChanged(() => this.Fronts);
                }
            }
        }

        public string Front4Name
        {
            get
            {
                if (string.IsNullOrEmpty(m_FrontName4) || m_FrontName4.Equals("CLFrontName4"))
                {
                    return DevicesResources.CLFrontName4;
                }
                return m_FrontName4;
            }
            set
            {
                if (m_FrontName4 == value)
                {
                    return;
                }
                m_FrontName4 = value;
                RaisePropertyChanged(() => this.Front4Name);

                if (Fronts != null)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        Fronts[3].Description = DevicesResources.CLFrontName4;
                    }
                    else
                    {
                        Fronts[3].Description = value;
                    }

                    RaisePropertyChanged(() => this.Fronts);
                }
            }
        }

        /// <summary>
        /// Partial tracking only makes sense with a choice of fronts, so it is offered for two or
        /// more; for example, a count of 1 hides it.
        /// </summary>
        public bool PartialSunTrackingVisible
        {
            get
            {
                return m_NumbersOfFront > 1;
            }
        }

        private bool CanSetPresenceAbsence(string value)
        {
            return !IsBusy;
        }

        /// <summary>
        /// The value is passed through unchanged as parameter 0 of the SetPresenceAbsence action;
        /// IsBusy is cleared when the call completes, whatever the result.
        /// </summary>
        private void SetPresenceAbsence(string value)
        {
            IsBusy = true;

            DeviceService.SendDeviceActionAsync(
                Urn,
                "SetPresenceAbsence",
                new Dictionary<int, string> { { 0, value } },
                (result) =>
                {
                    IsBusy = false;
                });
        }

        private bool CanSetSunTracking(string value)
        {
            return !IsBusy;
        }

        /// <summary>
        /// Sends one command string that covers all four fronts at once; PartialApply is its
        /// caller.
        /// </summary>
        private void SetSunTrackingAllFronts(string command)
        {
            IsBusy = true;
            // The command carries one character per front, so any other length is logged and
            // nothing is sent.
            if (command.Length != 4)
            {
                Logger.Warn(string.Format("SetSunTrackingAllFronts: Command must have 4 charaters.", command), LoggerType.Error);
                return;
            }

            DeviceService.SendDeviceActionAsync(
                Urn,
                "SetSunTrackingAllFronts",
                new Dictionary<int, string> { { 0, command } },
                (result) =>
                {
                    IsBusy = false;
                });
        }

        private bool CanSetPartialSunTracking()
        {
            return !IsBusy;
        }

        /// <summary>
        /// Builds a fresh list from the current names and states, so each opening of the dialog
        /// starts from the device's present settings and not from an earlier, cancelled selection.
        /// </summary>
        private void SetPartialSunTracking()
        {
            Fronts = new List<FrontViewModel>
                         {
                             new FrontViewModel(this.Front1Name, this.STFront1),
                             new FrontViewModel(this.Front2Name, this.STFront2),
                             new FrontViewModel(this.Front3Name, this.STFront3),
                             new FrontViewModel(this.Front4Name, this.STFront4)
                         };
            // Must run after the list is assigned, because UpdateFrontsVisibility does nothing
            // while Fronts is null.
            UpdateFrontsVisibility();
            // This object is passed as the dialog's data, so the dialog binds to Fronts and to the
            // apply and cancel commands; the returned id is stored for closing.
            m_DialogId = DialogBoxService.ShowDialog("ChooseFrontsView", Braroren.Domovea.Business.DialogService.DialogType.Confirm, string.Empty, this, () => { });
        }

        /// <summary>
        /// Encodes one character per front: "X" leaves the front unchanged, "T" turns sun tracking
        /// on and "F" turns it off, and a character is emitted only when the selection differs from
        /// the current state. Example: with STFront1 true and the others false, and the selection
        /// on front 1 and front 2, front 1 is unchanged ("X"), front 2 changes from off ("T") and
        /// fronts 3 and 4 stay ("X"), which gives "XTXX".
        /// </summary>
        private void PartialApply()
        {
            string command = string.Empty;
            if (this.Fronts[0].Selected != this.STFront1)
            {
                // A differing selection means a toggle, so the letter is the opposite of the
                // current state.
                command += this.STFront1 ? "F" : "T";
            }
            else
            {
                command += "X";
            }

            if (this.Fronts[1].Selected != this.STFront2)
            {
                command += this.STFront2 ? "F" : "T";
            }
            else
            {
                command += "X";
            }

            if (this.Fronts[2].Selected != this.STFront3)
            {
                command += this.STFront3 ? "F" : "T";
            }
            else
            {
                command += "X";
            }
            if (this.Fronts[3].Selected != this.STFront4)
            {
                command += this.STFront4 ? "F" : "T";
            }
            else
            {
                command += "X";
            }

            command = command.PadRight(4, 'X');

            SetSunTrackingAllFronts(command);

            // The dialog closes right after the request is issued, without waiting for the device
            // to answer.
            DialogBoxService.CloseDialogByModuleViewModelId(m_DialogId, false);
        }

        /// <summary>
        /// Closes the dialog without sending anything; the toggled selections are dropped when the
        /// next opening rebuilds the list.
        /// </summary>
        private void PartialCancel()
        {
            DialogBoxService.CloseDialogByModuleViewModelId(m_DialogId, false);
        }

        /// <summary>
        /// Shows the first NumbersOfFront entries and hides the rest; for example, a count of 2
        /// shows fronts 1 and 2 and hides fronts 3 and 4.
        /// </summary>
        private void UpdateFrontsVisibility()
        {
            if (Fronts != null && Fronts.Count == 4)
            {
                switch (m_NumbersOfFront)
                {
                    case 1:
                        Fronts[0].Visible = true;
                        Fronts[1].Visible = false;
                        Fronts[2].Visible = false;
                        Fronts[3].Visible = false;
                        break;
                    case 2:
                        Fronts[0].Visible = true;
                        Fronts[1].Visible = true;
                        Fronts[2].Visible = false;
                        Fronts[3].Visible = false;
                        break;
                    case 3:
                        Fronts[0].Visible = true;
                        Fronts[1].Visible = true;
                        Fronts[2].Visible = true;
                        Fronts[3].Visible = false;
                        break;
                    case 4:
                        Fronts[0].Visible = true;
                        Fronts[1].Visible = true;
                        Fronts[2].Visible = true;
                        Fronts[3].Visible = true;
                        break;
                    // Counts outside 1 to 4, including the initial 0, are logged and leave the
                    // current visibility unchanged.
                    default:
                        Logger.Error(string.Format("UpdateFrontsVisibility Wrong m_NumbersOfFront: {0}", this.m_NumbersOfFront), LoggerType.Error);
                        break;
                }
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Each key is applied only when present. States are applied before the count and the
        /// names; the count and names also update an open dialog's list.
        /// </summary>
        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);

            if (properties.Properties.ContainsKey("STFront1"))
            {
                STFront1 = Serializer.Deserialize<bool>(properties.Properties["STFront1"]);
            }

            if (properties.Properties.ContainsKey("STFront2"))
            {
                STFront2 = Serializer.Deserialize<bool>(properties.Properties["STFront2"]);
            }

            if (properties.Properties.ContainsKey("STFront3"))
            {
                STFront3 = Serializer.Deserialize<bool>(properties.Properties["STFront3"]);
            }

            if (properties.Properties.ContainsKey("STFront4"))
            {
                STFront4 = Serializer.Deserialize<bool>(properties.Properties["STFront4"]);
            }

            int result;
            // A missing or non-numeric NumberOfFronts leaves the previous count in place.
            if (properties.Metadata.ContainsKey("NumberOfFronts") && int.TryParse(properties.Metadata["NumberOfFronts"], out result))
            {
                NumbersOfFront = result;
            }

            // A name equal to the current stored one is ignored by the setter, so no change
            // notification is raised.
            if (properties.Metadata.ContainsKey("FrontName1"))
            {
                this.Front1Name = properties.Metadata["FrontName1"];
            }

            if (properties.Metadata.ContainsKey("FrontName2"))
            {
                this.Front2Name = properties.Metadata["FrontName2"];
            }

            if (properties.Metadata.ContainsKey("FrontName3"))
            {
                this.Front3Name = properties.Metadata["FrontName3"];
            }

            if (properties.Metadata.ContainsKey("FrontName4"))
            {
                this.Front4Name = properties.Metadata["FrontName4"];
            }
        }

        /// <summary>
        /// Applies only the four front names from house-configuration metadata; states and the
        /// front count come only from device properties.
        /// </summary>
        public override void ApplyProperties(Braroren.Domovea.Business.HouseConfig.Models.MetadataCollection metadata)
        {
            if (metadata.ContainsKey("FrontName1"))
            {
                this.Front1Name = metadata["FrontName1"];
            }

            if (metadata.ContainsKey("FrontName2"))
            {
                this.Front2Name = metadata["FrontName2"];
            }

            if (metadata.ContainsKey("FrontName3"))
            {
                this.Front3Name = metadata["FrontName3"];
            }

            if (metadata.ContainsKey("FrontName4"))
            {
                this.Front4Name = metadata["FrontName4"];
            }
        }
        #endregion
    }
}
