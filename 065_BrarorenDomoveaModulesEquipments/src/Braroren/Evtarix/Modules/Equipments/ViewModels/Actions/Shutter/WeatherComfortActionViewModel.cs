/*
 * Backs the weather-comfort action panel for a shutter device: it holds per-front sun-tracking
 * flags, a front count and front display names, which ApplyProperties fills from device properties
 * and metadata. The weather-comfort and sun-tracking commands send their value straight to the
 * device through DeviceService and set IsBusy until the reply callback runs. Partial sun tracking
 * opens a "ChooseFrontsView" dialog bound to this object and seeded with a fresh four-entry Fronts
 * list. The user toggles fronts there, and ApplyPartialCommand turns the changes against the
 * current flags into a four-letter command, sends it, then closes the dialog by its stored id.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Evtarix.Infrastructure;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Business.DialogService;
using Braroren.Evtarix.Modules.Equipments.ViewModels;
using Braroren.Evtarix.Business.HouseConfig.Models;
using Braroren.Domovea.Business.HouseConfig.Models;

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Actions.Shutter
{
    public class WeatherComfortActionViewModel : DeviceActionViewModelBase
    {
        #region Fields
        /// <summary>
        /// Count of fronts reported by the device metadata; it drives which Fronts entries are
        /// visible and whether partial sun tracking is offered.
        /// </summary>
        private Int32 m_NumbersOfFront;
        private String m_FrontName1;
        private String m_FrontName2;
        private String m_FrontName3;
        private String m_FrontName4;
        private DelegateCommand<String> m_SetWeatherComfortCommand;
        private DelegateCommand<String> m_SetSunTrackingCommand;
        private DelegateCommand<String> m_SetSunTrackingOnFrontCommand;
        private DelegateCommand m_SetSunTrackingPartialCommand;
        private DelegateCommand<FrontViewModel> m_SelectFrontCommand;
        private DelegateCommand m_ApplyPartialCommand, m_CancelPartialCommand;
        private Boolean m_STFront1, m_STFront2, m_STFront3, m_STFront4;
        private Boolean m_PartialSunTrackingVisible;
        /// <summary>
        /// Placeholder keys set in the constructor; a stored front name equal to its placeholder is
        /// treated like an empty one, and the localized default is shown instead.
        /// </summary>
        protected String m_DefaultValueForCustomFrontName1 = string.Empty;
        protected String m_DefaultValueForCustomFrontName2 = string.Empty;
        protected String m_DefaultValueForCustomFrontName3 = string.Empty;
        protected String m_DefaultValueForCustomFrontName4 = string.Empty;
        /// <summary>
        /// Id returned by ShowDialog for the front-selection dialog, kept so that apply, cancel and
        /// a change to one front can close that same dialog.
        /// </summary>
        private Guid m_DialogId = Guid.Empty;
        /// <summary>
        /// Null until SetPartialSunTracking first builds the four-entry list; the name setters and
        /// UpdateFrontsVisibility check for null and do nothing until then.
        /// </summary>
        private List<FrontViewModel> m_Fronts = null;
        #endregion

        #region CTOR
        public WeatherComfortActionViewModel(String urn)
            : base(urn, ActionType.WeatherComfort)
        {
            m_DefaultValueForCustomFrontName1 = "CLFrontName1";
            m_DefaultValueForCustomFrontName2 = "CLFrontName2";
            m_DefaultValueForCustomFrontName3 = "CLFrontName3";
            m_DefaultValueForCustomFrontName4 = "CLFrontName4";
        }
        #endregion

        #region Commands
        /// <summary>
        /// The command objects are created lazily on first read and then reused, so every binding
        /// shares one instance.
        /// </summary>
        public DelegateCommand<String> SetWeatherComfortCommand
        {
            get
            {
                // The string parameter comes from the view and is sent unchanged as argument 0 of
                // the device action.
                return m_SetWeatherComfortCommand ?? (m_SetWeatherComfortCommand = new DelegateCommand<string>(SetWeatherComfort, CanSetWeatherComfort));
            }
        }

        public DelegateCommand<String> SetSunTrackingCommand
        {
            get
            {
                return m_SetSunTrackingCommand ?? (m_SetSunTrackingCommand = new DelegateCommand<string>(SetSunTracking, CanSetSunTracking));
            }
        }

        public DelegateCommand SetSunTrackingPartialCommand
        {
            get
            {
                return m_SetSunTrackingPartialCommand ?? (m_SetSunTrackingPartialCommand = new DelegateCommand(SetPartialSunTracking, CanSetPartialSunTracking));
            }
        }

        /// <summary>
        /// Flips the Selected flag of the front the view passes in; no device call is made until
        /// ApplyPartialCommand runs.
        /// </summary>
        public DelegateCommand<FrontViewModel> SelectFrontCommand
        {
            get
            {
                return m_SelectFrontCommand ?? (m_SelectFrontCommand = new DelegateCommand<FrontViewModel>((front) =>
                {
                    front.Selected = !front.Selected;
                }));
            }
        }

        private bool CanPartialApply()
        {
            return true;
        }

        private bool CanPartialCancel()
        {
            return true;
        }

        public DelegateCommand ApplyPartialCommand
        {
            get { return m_ApplyPartialCommand ?? (m_ApplyPartialCommand = new DelegateCommand(PartialApply, CanPartialApply)); }
        }

        public DelegateCommand CancelPartialCommand
        {
            get { return m_CancelPartialCommand ?? (m_CancelPartialCommand = new DelegateCommand(PartialCancel, CanPartialCancel)); }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Current sun-tracking state of front 1 as reported by the device; PartialApply compares
        /// each dialog selection against these four flags to decide what to send.
        /// </summary>
        public Boolean STFront1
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

        public Boolean STFront2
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

        public Boolean STFront3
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

        public Boolean STFront4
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
                    m_Fronts = new List<FrontViewModel>()
                    {
                        new FrontViewModel(this.Front1Name, this.STFront1),
                        new FrontViewModel(this.Front2Name, this.STFront2),
                        new FrontViewModel(this.Front3Name, this.STFront3),
                        new FrontViewModel(this.Front4Name, this.STFront4)
                    };
                }

                // Whatever was built above, the value passed in is what is stored and announced.
                m_Fronts = value;
                RaisePropertyChanged(() => this.Fronts);
            }
        }

        public String DefaultValueForCustomFrontName1
        {
            get { return m_DefaultValueForCustomFrontName1; }
        }

        public String DefaultValueForCustomFrontName2
        {
            get { return m_DefaultValueForCustomFrontName2; }
        }

        public String DefaultValueForCustomFrontName3
        {
            get { return m_DefaultValueForCustomFrontName3; }
        }

        public String DefaultValueForCustomFrontName4
        {
            get { return m_DefaultValueForCustomFrontName4; }
        }

        /// <summary>
        /// Setting a new count refreshes front visibility in an open dialog and raises
        /// PartialSunTrackingVisible, which depends on this count; an equal value does nothing.
        /// </summary>
        public Int32 NumbersOfFront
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
                this.UpdateFrontsVisibility();
                this.RaisePropertyChanged(() => this.PartialSunTrackingVisible);
            }
        }

        public String Front1Name
        {
            // Falls back to the localized name when nothing is stored or the stored text is still
            // the placeholder key, so the view never shows the raw key or an empty label.
            get
            {
                if (string.IsNullOrEmpty(m_FrontName1) ||
                    m_FrontName1.Equals(m_DefaultValueForCustomFrontName1))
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

                // The raw value is stored, so the getter can still detect the placeholder key
                // later.
                m_FrontName1 = value;
                RaisePropertyChanged(() => this.Front1Name);

                // Keeps the open dialog's first entry in step with the new name; the entry takes
                // the given text, or the localized default when it is null or empty.
                if (this.Fronts != null)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        this.Fronts[0].Description = DevicesResources.CLFrontName1;
                    }
                    else
                    {
                        this.Fronts[0].Description = value;
                    }

                    this.RaisePropertyChanged(() => this.Fronts);
                }
            }
        }

        public String Front2Name
        {
            get
            {
                if (string.IsNullOrEmpty(m_FrontName2) ||
                    m_FrontName2.Equals(m_DefaultValueForCustomFrontName2))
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
                if (this.Fronts != null)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        this.Fronts[1].Description = DevicesResources.CLFrontName2;
                    }
                    else
                    {
                        this.Fronts[1].Description = value;
                    }

                    this.RaisePropertyChanged(() => this.Fronts);
                }
            }
        }

        public String Front3Name
        {
            get
            {
                if (string.IsNullOrEmpty(m_FrontName3) ||
                    m_FrontName3.Equals(m_DefaultValueForCustomFrontName3))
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
                if (this.Fronts != null)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        this.Fronts[2].Description = DevicesResources.CLFrontName3;
                    }
                    else
                    {
                        this.Fronts[2].Description = value;
                    }

                    this.RaisePropertyChanged(() => this.Fronts);
                }
            }
        }

        public String Front4Name
        {
            get
            {
                if (string.IsNullOrEmpty(m_FrontName4) ||
                    m_FrontName4.Equals(m_DefaultValueForCustomFrontName4))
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
                if (this.Fronts != null)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        this.Fronts[3].Description = DevicesResources.CLFrontName4;
                    }
                    else
                    {
                        this.Fronts[3].Description = value;
                    }

                    this.RaisePropertyChanged(() => this.Fronts);
                }
            }
        }

        /// <summary>
        /// True only with two or more fronts; with zero or one front, choosing fronts individually
        /// is not offered.
        /// </summary>
        public Boolean PartialSunTrackingVisible
        { 
            get
            {
                return this.m_NumbersOfFront > 1;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each Can method here reports the command as not executable while IsBusy is set, which is
        /// raised while a device action is pending.
        /// </summary>
        private Boolean CanSetWeatherComfort(String value)
        {
            return !IsBusy;
        }

        private void SetWeatherComfort(String value)
        {
            IsBusy = true;
            // The value goes as argument 0 of the action; the callback clears IsBusy whatever the
            // result holds.
            DeviceService.SendDeviceActionAsync(Urn, "SetWeatherComfort", new Dictionary<int, string> { { 0, value } }, (result) =>
            {
                IsBusy = false;
            }, true);
        }

        private Boolean CanSetSunTracking(String value)
        {
            return !IsBusy;
        }

        private void SetSunTracking(String value)
        {
            IsBusy = true;
            DeviceService.SendDeviceActionAsync(Urn, "SetSunTracking", new Dictionary<int, string> { { 0, value } }, (result) =>
            {
                IsBusy = false;
            }, true);
        }

        /// <summary>
        /// Sends one combined sun-tracking command for all fronts; only a command of exactly four
        /// characters is sent, any other length is logged as a warning and nothing goes to the
        /// device.
        /// </summary>
        private void SetSunTrackingAllFronts(String command)
        {
            IsBusy = true;
            if (command.Length != 4)
            {
                this.Logger.Warn(string.Format("SetSunTrackingAllFronts: Command must have 4 charaters."), LoggerType.Applicative);
                return;
            }

            DeviceService.SendDeviceActionAsync(Urn, "SetSunTrackingAllFronts", new Dictionary<int, string> { { 0, command } }, (result) =>
            {
                IsBusy = false;
            }, true);
        }

        private Boolean CanSetPartialSunTracking()
        {
            return !IsBusy;
        }

        /// <summary>
        /// A new list is built on every opening, built from each front's current name and
        /// sun-tracking flag, so the dialog starts from the latest device state rather than from
        /// earlier selections.
        /// </summary>
        private void SetPartialSunTracking()
        {
            this.Fronts = new List<FrontViewModel>()
                    {
                        new FrontViewModel(this.Front1Name, this.STFront1),
                        new FrontViewModel(this.Front2Name, this.STFront2),
                        new FrontViewModel(this.Front3Name, this.STFront3),
                        new FrontViewModel(this.Front4Name, this.STFront4)
                    };

            // Must run after Fronts is assigned, because UpdateFrontsVisibility skips its work
            // unless a four-entry list exists.
            this.UpdateFrontsVisibility();

            // The dialog is bound to this object, so its buttons reach ApplyPartialCommand and
            // CancelPartialCommand; the returned id is kept for closing it.
            m_DialogId = this.DialogBoxService.ShowDialog("ChooseFrontsView", DialogType.OkCancel, string.Empty, this, () =>
            {
            });
        }

        /// <summary>
        /// Builds one letter per front: "X" when the selection matches the current flag, otherwise
        /// "T" when the front is off and was selected (turn on) or "F" when it is on and was
        /// deselected (turn off). Example: flags true,false,true,false with selections
        /// true,true,false,false give "XTFX".
        /// </summary>
        private void PartialApply()
        {
            string command = string.Empty;

            // F1
            if (Fronts[0].Selected != this.STFront1)
            {
                command += (this.STFront1 ? "F" : "T");
            }
            else
            {
                command += "X";
            }

            // F2
            if (Fronts[1].Selected != this.STFront2)
            {
                command += (this.STFront2 ? "F" : "T");
            }
            else
            {
                command += "X";
            }

            // F3
            if (Fronts[2].Selected != this.STFront3)
            {
                command += (this.STFront3 ? "F" : "T");
            }
            else
            {
                command += "X";
            }

            // F4
            if (Fronts[3].Selected != this.STFront4)
            {
                command += (this.STFront4 ? "F" : "T");
            }
            else
            {
                command += "X";
            }

            // Keeps the command at least four characters long, the length SetSunTrackingAllFronts
            // requires before sending.
            command = command.PadRight(4, 'X');

            this.SetSunTrackingAllFronts(command);
            // The dialog closes right after the send is started, without waiting for the device
            // reply.
            this.DialogBoxService.CloseDialogByModuleViewModelId(m_DialogId);
        }

        private void PartialCancel()
        {
            this.DialogBoxService.CloseDialogByModuleViewModelId(m_DialogId);
        }

        /// <summary>
        /// Shows the first N of the four entries for a count N of 2, 3 or 4; runs only once the
        /// dialog list exists.
        /// </summary>
        private void UpdateFrontsVisibility()
        {
            if (this.Fronts != null && this.Fronts.Count == 4)
            {
                switch (this.m_NumbersOfFront)
                {
                    case 1:
                        // With a single front there is nothing to choose, so an open selection
                        // dialog is closed instead of changing visibility.
                        this.DialogBoxService.CloseDialogByModuleViewModelId(m_DialogId);
                        return;
                    case 2:
                        this.Fronts[0].Visible = true;
                        this.Fronts[1].Visible = true;
                        this.Fronts[2].Visible = false;
                        this.Fronts[3].Visible = false;
                        return;
                    case 3:
                        this.Fronts[0].Visible = true;
                        this.Fronts[1].Visible = true;
                        this.Fronts[2].Visible = true;
                        this.Fronts[3].Visible = false;
                        return;
                    case 4:
                        this.Fronts[0].Visible = true;
                        this.Fronts[1].Visible = true;
                        this.Fronts[2].Visible = true;
                        this.Fronts[3].Visible = true;
                        return;
                    default:
                        // Any other count, including 0, is logged as an error and leaves the
                        // entries' visibility unchanged.
                        this.Logger.Error(string.Format("UpdateFrontsVisibility Wrong m_NumbersOfFront: {0}", m_NumbersOfFront), LoggerType.Applicative);
                        break;
                }
            }
        }

        /// <summary>
        /// Base properties are applied first; each key is optional and only keys present change
        /// state, so a partial update leaves the other values untouched.
        /// </summary>
        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);
            
            if (properties.Properties.ContainsKey("STFront1"))
            {
                STFront1 = Serializer.Deserialize<Boolean>(properties.Properties["STFront1"]);
            }

            if (properties.Properties.ContainsKey("STFront2"))
            {
                STFront2 = Serializer.Deserialize<Boolean>(properties.Properties["STFront2"]);
            }

            if (properties.Properties.ContainsKey("STFront3"))
            {
                STFront3 = Serializer.Deserialize<Boolean>(properties.Properties["STFront3"]);
            }

            if (properties.Properties.ContainsKey("STFront4"))
            {
                STFront4 = Serializer.Deserialize<Boolean>(properties.Properties["STFront4"]);
            }

            // A missing or non-numeric "NumberOfFronts" entry leaves the current count as it is.
            Int32 numberOfFronts = 0;
            if (properties.Metadata.ContainsKey("NumberOfFronts") && Int32.TryParse(properties.Metadata["NumberOfFronts"], out numberOfFronts))
            {
                // Applied after the sun-tracking flags and before the names; an open dialog may
                // update its visibility or close here.
                this.NumbersOfFront = numberOfFronts;
            }

            // Names pass through the FrontName setters, which also update the matching Fronts
            // entries when the dialog list exists.
            if (properties.Metadata.ContainsKey("FrontName1"))
            {
                Front1Name = properties.Metadata["FrontName1"];
            }

            if (properties.Metadata.ContainsKey("FrontName2"))
            {
                Front2Name = properties.Metadata["FrontName2"];
            }

            if (properties.Metadata.ContainsKey("FrontName3"))
            {
                Front3Name = properties.Metadata["FrontName3"];
            }

            if (properties.Metadata.ContainsKey("FrontName4"))
            {
                Front4Name = properties.Metadata["FrontName4"];
            }
        }

        /// <summary>
        /// Metadata-only update: refreshes just the four front names and does not call the base
        /// implementation, so flags and front count keep their current values.
        /// </summary>
        public override void ApplyProperties(MetadataCollection metadata)
        {
            if (metadata.ContainsKey("FrontName1"))
            {
                Front1Name = metadata["FrontName1"];
            }

            if (metadata.ContainsKey("FrontName2"))
            {
                Front2Name = metadata["FrontName2"];
            }

            if (metadata.ContainsKey("FrontName3"))
            {
                Front3Name = metadata["FrontName3"];
            }

            if (metadata.ContainsKey("FrontName4"))
            {
                Front4Name = metadata["FrontName4"];
            }
        }
        #endregion
    }
}
