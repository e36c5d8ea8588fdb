/*
 * Extends the timer action with a ventilation boost speed that is edited in the same duration
 * dialog. Opening the setter copies both the duration and BoostSpeed into temporary values.
 * Applying sends the base timer configuration and then a separate SetBoostSpeed action carrying
 * the temporary speed. The speed list is shown through ShowListPicker and SpeedStringCollection,
 * and the string chosen from it maps back to a 1-based speed number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;

using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Timers
{
    public class TimerVentilationActionViewModel : TimerActionViewModel
    {
        #region Constructor **************************************************

        public TimerVentilationActionViewModel(string urn)
            : this(urn, ActionType.Timer)
        { }

        public TimerVentilationActionViewModel(string urn, ActionType type)
            : base(urn, type)
        { }

        #endregion

        #region Properties **************************************************

        public Int32 BoostSpeed
        {
            get { return m_BoostSpeed; }
            set
            {
                m_BoostSpeed = value;
                this.RaisePropertyChanged(() => this.BoostSpeed);
            }
        }

        public Int32 TemporaryBoostSpeed
        {
            get { return m_TemporaryBoostSpeed; }
            set
            {
                m_TemporaryBoostSpeed = value;
                this.RaisePropertyChanged(() => this.TemporaryBoostSpeed);
            }
        }

        public String FormatedBoostSpeedString
        {
            // Formats the temporary speed, not BoostSpeed, into the localized speed label.
            get { return string.Format(DevicesResources.VentilationSpeedLabel, TemporaryBoostSpeed.ToString()); }
            set
            {
                // Maps the chosen entry to a 1-based speed, so the first item gives 1 and a string
                // not in the collection gives -1 + 1 = 0; the field is written directly, so only
                // this property's change is announced.
                m_TemporaryBoostSpeed = m_SpeedStringCollection.IndexOf(value) + 1;
                this.RaisePropertyChanged(() => this.FormatedBoostSpeedString);
            }
        }

        public CollectionView SpeedStringCollection
        {
            get { return m_SpeedStringCollection; }
            set
            {
                m_SpeedStringCollection = value;
                this.RaisePropertyChanged(() => this.SpeedStringCollection);
            }
        }

        public override bool ShowListPicker
        {
            get { return true; }
        }

        #endregion

        #region Method **************************************************

        protected override void OpenTimeSetter()
        {
            TemporaryTimerDuration = TimerDuration;
            // Seeds the temporary speed alongside the duration, so the dialog edits copies and
            // Cancel leaves BoostSpeed as it was.
            TemporaryBoostSpeed = BoostSpeed;

            m_DialogId = DialogBoxService.ShowDialog(
                    "DurationSetterView",
                    DialogType.Ok,
                    SettingsResources.ProfileSettingsSettings,
                    this);
        }

        protected override void SendTimerValue()
        {
            // The timer configuration is sent first, and the speed then goes out as a second,
            // independent action.
            base.SendTimerValue();

            DeviceService.SendDeviceActionAsync(
                Urn,
                "SetBoostSpeed", 
                new Dictionary<int, string> { { 0, TemporaryBoostSpeed.ToString() } },
                result =>
                {
                    // The callback clears IsBusy without inspecting the result.
                    IsBusy = false;
                },
                true);
        }
        #endregion

        #region Fields

        private Int32 m_BoostSpeed;
        private Int32 m_TemporaryBoostSpeed;
        private CollectionView m_SpeedStringCollection;

        #endregion
    }
}
