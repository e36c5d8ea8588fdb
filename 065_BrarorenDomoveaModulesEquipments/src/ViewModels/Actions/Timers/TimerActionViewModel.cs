/*
 * Backs a device timer action: it holds the timer's mode, its committed duration and a start
 * label, which the two ApplyProperties overloads fill from device metadata. SetTimerCommand copies
 * TimerDuration into TemporaryTimerDuration and opens a duration dialog, where
 * SetTemporaryTimerDurationCommand steps that copy by hours, minutes or seconds. ApplyCommand
 * sends the copy and the current Mode as a SetTimerConfiguration action and closes the dialog,
 * while CancelCommand closes it without sending anything. LaunchTimerCommand separately sends a
 * SetTimerState action with the start state. Subclasses can extend what the dialog edits and what
 * is sent through the two virtual methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.DialogService;
using TimerMode = Braroren.Open.Common.Enumerations.TimerMode;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Timers
{
    public class TimerActionViewModel : DeviceActionViewModelBase
    {
        #region Constructor **************************************************

        /// <summary>
        /// Both constructors pass the device URN to the base; this one fixes the action type to
        /// Timer.
        /// </summary>
        public TimerActionViewModel(string urn)
            : this(urn, ActionType.Timer)
        { }

        public TimerActionViewModel(string urn, ActionType type)
            : base(urn, type)
        { }

        #endregion

        #region Command ******************************************************

        public DelegateCommand ApplyCommand
        {
            get
            {
                // Each command is built on first read and cached in its field, so later CanExecute
                // refreshes reach the same instance the view obtained.
                return m_ApplyCommand ?? (m_ApplyCommand = new DelegateCommand(Apply, CanApply));
            }
        }

        public DelegateCommand CancelCommand
        {
            get
            {
                return m_CancelCommand ?? (m_CancelCommand = new DelegateCommand(Cancel));
            }
        }


        public DelegateCommand LaunchTimerCommand
        {
            get
            {
                return m_LaunchTimerCommand ?? (m_LaunchTimerCommand = new DelegateCommand(LaunchTimer, CanLaunchTimer));
            }
        }


        public DelegateCommand SetTimerCommand
        {
            get
            {
                return m_SetTimerCommand ?? (m_SetTimerCommand = new DelegateCommand(OpenTimeSetter, CanSetTimer));
            }
        }

        protected IProfileWrapperService ProfileService
        {
            get
            {
                // The service is resolved from the service locator on first access and then
                // reused.
                return m_ProfileService ?? (m_ProfileService = ServiceLocator.Current.GetInstance<IProfileWrapperService>());
            }
        }

        public bool CanEditTimer
        {
            // Editing is allowed only when the current profile permits sequence edition; the
            // profile is read again on every access.
            get { return ProfileService.CurrentProfile.IsSequenceEditionAllowed; }
        }

        public virtual bool ShowListPicker
        {
            // The base timer shows no list picker; the ventilation subclass overrides this to show
            // its speed list.
            get { return false; }
        }

        /// <summary>
        /// Current / Temporary demarrage time
        /// </summary>
        public TimeSpan TimerDuration
        {
            get
            {
                return m_TimerDuration;
            }
            set
            {
                // The notification is raised even when the value is unchanged, unlike the Mode
                // setter.
                m_TimerDuration = value;
                this.RaisePropertyChanged(() => this.TimerDuration);
            }
        }

        public TimeSpan TemporaryTimerDuration
        {
            get
            {
                return m_TemporaryTimerDuration;
            }

            set
            {
                // Besides the value itself, the three two-digit parts and the step command's
                // CanExecute are refreshed, because each of them is derived from this one field.
                m_TemporaryTimerDuration = value;
                this.RaisePropertyChanged(() => this.TemporaryTimerDuration);
                this.RaisePropertyChanged(() => this.TemporaryTimerDurationHours);
                this.RaisePropertyChanged(() => this.TemporaryTimerDurationMinutes);
                this.RaisePropertyChanged(() => this.TemporaryTimerDurationSecondes);
                this.SetTemporaryTimerDurationCommand.RaiseCanExecuteChanged();
            }
        }

        public string TemporaryTimerDurationHours
        {
            // Hours is the hour-of-day part (0 to 23), not TotalHours; the step guards stop
            // increments at 23:59:59, so for example 05:07:00 shows "05".
            get { return TemporaryTimerDuration.Hours.ToString("00"); }
        }

        public string TemporaryTimerDurationMinutes
        {
            get { return TemporaryTimerDuration.Minutes.ToString("00"); }
        }

        public string TemporaryTimerDurationSecondes
        {
            get { return TemporaryTimerDuration.Seconds.ToString("00"); }
        }

        public DelegateCommand<string> SetTemporaryTimerDurationCommand
        {
            get
            {
                return m_SetTemporaryTimerDurationCommand ?? (m_SetTemporaryTimerDurationCommand = new DelegateCommand<string>(SetTime, CanSetTime));
            }
        }

        /// <summary>
        /// Current / Temporary mode
        /// </summary>
        public TimerMode Mode
        {
            get
            {
                return m_Mode;
            }

            set
            {
                // An equal value returns early, so setting the same mode twice raises no
                // notifications.
                if (m_Mode == value) return;

                m_Mode = value;
                this.RaisePropertyChanged(() => this.Mode);
                // TimerIsActive is derived from Mode, so it is announced together with it.
                this.RaisePropertyChanged(() => this.TimerIsActive);
            }
        }

        public Boolean TimerIsActive
        {
            get { return Mode != TimerMode.Inactive; }
        }

        public string CustomLabelStart
        {
            get
            {
                // An empty value, or any of the four default resource keys, falls back to the
                // localized start label; any other text is returned unchanged as a custom label.
                if (string.IsNullOrEmpty(m_CustomLabelStart) ||
                    m_CustomLabelStart == DefaultBoCustomLabelStart ||
                    m_CustomLabelStart == DefaultBlCustomLabelStart ||
                    m_CustomLabelStart == DefaultDlCustomLabelStart ||
                    m_CustomLabelStart == DefaultRdCustomLabelStart)
                {
                    return DevicesResources.RDCustomLabelStart;
                }

                return m_CustomLabelStart;
            }

            set
            {
                if (m_CustomLabelStart == value) return;
                m_CustomLabelStart = value;
                this.RaisePropertyChanged(() => this.CustomLabelStart);
            }
        }

        /// <summary>
        /// Decides which step buttons are enabled; the parameter is lower-cased first, so "H+"
        /// works, and an empty or unknown parameter leaves the result false.
        /// </summary>
        private Boolean CanSetTime(String parameter)
        {
            Boolean res = false;
            if (!string.IsNullOrEmpty(parameter))
            {
                switch (parameter.ToLower())
                {
                    case "h+":
                        // Hour increments stop once the hour part reaches 23.
                        res = TemporaryTimerDuration.Hours < 23;
                        break;
                    case "h-":
                        // Allowed while the hour part is above 0; for example 01:20:00 steps down
                        // to 00:20:00.
                        res = TemporaryTimerDuration.Hours > 0;
                        break;
                    case "m+":
                        // Allowed up to 23:58:59, so one added minute gives at most 23:59:59.
                        res = TemporaryTimerDuration < OneMinuteToMidnight;
                        break;
                    case "m-":
                        // Allowed only above 00:01:00; 00:01:30 steps to 00:00:30, but exactly
                        // 00:01:00 cannot go lower by minutes.
                        res = TemporaryTimerDuration > OneMinuteFromMidnight;
                        break;
                    case "s+":
                        // Second increments stop at 23:59:59, the largest value below one day.
                        res = TemporaryTimerDuration < OneSecondToMidnight;
                        break;
                    case "s-":
                        // With no hours or minutes left, the seconds cannot drop below 1 (00:00:02
                        // may step to 00:00:01 but no further); otherwise a zero seconds part
                        // disables the button, so 00:01:00 cannot step down by seconds.
                        if (TemporaryTimerDuration.Hours == 0 && TemporaryTimerDuration.Minutes == 0)
                            res = TemporaryTimerDuration.Seconds > 1;
                        else
                            res = TemporaryTimerDuration.Seconds > 0;
                        break;
                }
            }
            return res;
        }

        /// <summary>
        /// Each step adds or subtracts one unit through the TemporaryTimerDuration setter, which
        /// also refreshes the digit properties and re-evaluates CanSetTime; TimeSpan arithmetic
        /// carries between units, so 00:00:59 plus one second gives 00:01:00.
        /// </summary>
        private void SetTime(String parameter)
        {
            if (!string.IsNullOrEmpty(parameter))
            {
                switch (parameter.ToLower())
                {
                    case "h+":
                        TemporaryTimerDuration = TemporaryTimerDuration.Add(TimeSpan.FromHours(1));
                        if (TemporaryTimerDuration < TimeSpan.Zero)
                        {
                            TemporaryTimerDuration = TimeSpan.Zero;
                        }
                        break;
                    case "h-":
                        TemporaryTimerDuration = TemporaryTimerDuration.Add(TimeSpan.FromHours(-1));
                        break;
                    case "m+":
                        TemporaryTimerDuration = TemporaryTimerDuration.Add(TimeSpan.FromMinutes(1));
                        if (TemporaryTimerDuration < TimeSpan.Zero)
                        {
                            TemporaryTimerDuration = TimeSpan.Zero;
                        }
                        break;
                    case "m-":
                        TemporaryTimerDuration = TemporaryTimerDuration.Add(TimeSpan.FromMinutes(-1));
                        break;
                    case "s+":
                        TemporaryTimerDuration = TemporaryTimerDuration.Add(TimeSpan.FromSeconds(1));
                        if (TemporaryTimerDuration < TimeSpan.Zero)
                        {
                            TemporaryTimerDuration = TimeSpan.Zero;
                        }
                        break;
                    case "s-":
                        TemporaryTimerDuration = TemporaryTimerDuration.Add(TimeSpan.FromSeconds(-1));
                        break;
                }
            }
        }
        private Boolean CanApply()
        {
            return true;
        }

        /// <summary>
        /// The edited duration is sent before the dialog whose id OpenTimeSetter stored is closed;
        /// TimerDuration itself is not assigned here.
        /// </summary>
        private void Apply()
        {
            this.SendTimerValue();
            DialogBoxService.CloseDialogById(m_DialogId, false);
        }


        private void Cancel()
        {
            // Closes the same dialog without sending; TemporaryTimerDuration is overwritten from
            // TimerDuration on the next open.
            DialogBoxService.CloseDialogById(m_DialogId, false);
        }

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);
            // The fallback label comes from a localized resource, so it is announced again after a
            // culture change.
            this.RaisePropertyChanged(() => this.CustomLabelStart);
        }

        private Boolean CanLaunchTimer()
        {
            return true;
        }

        private void LaunchTimer()
        {
            // Sends the start state as a serialized integer under argument key 0, with no
            // completion callback.
            DeviceService.SendDeviceActionAsync(
                Urn,
                "SetTimerState",
                new Dictionary<int, string> { { 0, Serializer.Serialize((int)TimerState.Start) } },
                null);
        }

        private Boolean CanSetTimer()
        {
            return true;
        }

        protected virtual void OpenTimeSetter()
        {
            // Seeds the editable copy from the committed duration, so the dialog starts from the
            // current value and the steps never touch TimerDuration.
            TemporaryTimerDuration = TimerDuration;

            // The returned id is kept so that Apply and Cancel close this exact dialog; this
            // instance is passed along with the view name.
            m_DialogId = DialogBoxService.ShowDialog(
                    "DurationSetterView",
                    DialogType.Ok,
                    SettingsResources.ProfileSettingsSettings,
                    this);
        }

        protected virtual void SendTimerValue()
        {
            // Argument 0 carries the serialized temporary duration and argument 1 the Mode
            // property as a decimal integer; for example, a mode whose value is 2 is sent as "2".
            DeviceService.SendDeviceActionAsync(
                Urn,
                "SetTimerConfiguration", new Dictionary<int, string>
                {
                    {0, Serializer.Serialize(TemporaryTimerDuration)},
                    {1, ((Int32)Mode).ToString("d")}
                },
                null);
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            // A null set is ignored and leaves every property as it was.
            if (properties == null)
                return;

            // Each value is assigned only when its key exists and parses, so a missing or
            // malformed entry keeps the previous value.
            TimerMode mode;
            if (properties.Metadata.ContainsKey("TimerActivation") && (Enum.TryParse(properties.Metadata["TimerActivation"], out mode)))
                Mode = mode;

            TimeSpan timeSpan;
            if (properties.Metadata.ContainsKey("TimerDuration") && (TimeSpan.TryParse(properties.Metadata["TimerDuration"], out timeSpan)))
                TimerDuration = timeSpan;

            if (properties.Metadata.ContainsKey("CustomLabelStart"))
                CustomLabelStart = properties.Metadata["CustomLabelStart"];
        }

        public override void ApplyProperties(MetadataCollection metadata)
        {
            if (metadata == null)
                return;

            // Unlike the DeviceProperties overload, parse results are not checked here: a value
            // that fails to parse assigns the type's default, TimeSpan.Zero for the duration and
            // default(TimerMode) for the mode, while unknown names are skipped.
            foreach (var metaDataProperty in metadata)
            {
                switch (metaDataProperty.Name)
                {
                    case "TimerActivation":
                        TimerMode mode;
                        Enum.TryParse(metaDataProperty.Value, out mode);
                        Mode = mode;
                        break;

                    case "TimerDuration":
                        TimeSpan timeSpan;
                        TimeSpan.TryParse(metaDataProperty.Value, out timeSpan);
                        TimerDuration = timeSpan;
                        break;
                    case "CustomLabelStart":
                        CustomLabelStart = metaDataProperty.Value;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Default resource keys that CustomLabelStart treats as meaning no custom label.
        /// </summary>
        private const string DefaultBoCustomLabelStart = "BOCustomLabelStart";
        private const string DefaultBlCustomLabelStart = "BLCustomLabelStart";
        private const string DefaultDlCustomLabelStart = "DLCustomLabelStart";
        private const string DefaultRdCustomLabelStart = "RDCustomLabelStart";

        /// <summary>
        /// Limits used by CanSetTime to bound the minute and second steps.
        /// </summary>
        private static readonly TimeSpan OneMinuteToMidnight = new TimeSpan(23, 59, 0);
        private static readonly TimeSpan OneMinuteFromMidnight = new TimeSpan(0, 1, 0);
        private static readonly TimeSpan OneSecondToMidnight = new TimeSpan(23, 59, 59);

        private DelegateCommand m_ApplyCommand;
        private DelegateCommand m_CancelCommand;
        private string m_CustomLabelStart;
        /// <summary>
        /// Protected so that the subclass's OpenTimeSetter can store its own dialog id for Apply
        /// and Cancel to use.
        /// </summary>
        protected Guid m_DialogId;
        private DelegateCommand m_LaunchTimerCommand;
        private TimerMode m_Mode;
        private DelegateCommand<string> m_SetTemporaryTimerDurationCommand;
        private DelegateCommand m_SetTimerCommand;
        /// <summary>
        /// Editable copy used by the dialog; it is sent to the device only on Apply.
        /// </summary>
        private TimeSpan m_TemporaryTimerDuration;
        private TimeSpan m_TimerDuration;
        private IProfileWrapperService m_ProfileService;

        #endregion
    }
}
