/*
 * Drives the shutter automation action of one device: it shows the automation controls and sends
 * on/off requests. ApplyProperties copies the sun-tracking usage, the weather-comfort flag and the
 * current sun-tracking state from device data into three properties. AutomationVisible derives its
 * value from those three fields. Activate and Desactivate both go through SetAutomation, which
 * marks the view model busy until the device call returns; both commands can execute only while it
 * is not busy.
 */
using Braroren.Evtarix.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;

namespace Braroren.Evtarix.Modules.Equipments.ViewModels.Actions.Shutter
{
    public class ShutterAutomationActionViewModel : DeviceActionViewModelBase
    {
        #region Constants

        /// <summary>
        /// Sentinel for "no sun-tracking state received yet"; while SunTrackingState still holds
        /// it, AutomationVisible stays false.
        /// </summary>
        private const string EMPTY_SUNTRACKING_STATE = "XXXX";

        #endregion

        #region Attributes

        bool m_WeatherComfortUsage;
        Front m_SunTrackingUsage;

        string m_SunTrackingState = EMPTY_SUNTRACKING_STATE;

        bool m_AutomationVisible;

        DelegateCommand m_ActivateCommand;
        DelegateCommand m_DesactivateCommand;

        #endregion

        #region Constructor
        public ShutterAutomationActionViewModel(string urn)
            : base(urn, ActionType.ShutterAutomation)
        {
        }
        #endregion

        #region Commands

        public DelegateCommand ActivateCommand
        {
            get { return m_ActivateCommand ?? (m_ActivateCommand = new DelegateCommand(Activate, CanActivate)); }
        }

        public DelegateCommand DesactivateCommand
        {
            get
            {
                return m_DesactivateCommand ?? (m_DesactivateCommand = new DelegateCommand(Desactivate, CanDesactivate));
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Only AutomationVisible is notified on change, because the visibility depends on this
        /// value.
        /// </summary>
        public string SunTrackingState
        {
            get
            {
                return m_SunTrackingState;
            }
            set
            {
                if (m_SunTrackingState == value)
                {
                    return;
                }

                m_SunTrackingState = value;
                RaisePropertyChanged(() => this.AutomationVisible);
            }
        }

        /// <summary>
        /// Unlike SunTrackingState, there is no equality check, so every assignment notifies
        /// AutomationVisible, even with the same value.
        /// </summary>
        public bool WeatherComfortUsage
        {
            get
            {
                return m_WeatherComfortUsage;
            }
            set
            {
                m_WeatherComfortUsage = value;
                RaisePropertyChanged(() => this.AutomationVisible);
            }
        }

        public Front SunTrackingUsage
        {
            get
            {
                return m_SunTrackingUsage;
            }

            set
            {
                m_SunTrackingUsage = value;
                RaisePropertyChanged(() => this.AutomationVisible);
            }

        }

        /// <summary>
        /// The getter ignores m_AutomationVisible and recomputes from the three inputs. Example:
        /// with a received state, WeatherComfortUsage false and SunTrackingUsage Front.No, the
        /// result is false; turning on either usage makes it true.
        /// </summary>
        public bool AutomationVisible
        {
            get
            {
                return (this.m_SunTrackingState != EMPTY_SUNTRACKING_STATE &&
                    (m_WeatherComfortUsage || m_SunTrackingUsage != Front.No));
            }
            set
            {
                m_AutomationVisible = value;
                RaisePropertyChanged(() => this.AutomationVisible);
            }
        }

        #endregion

        #region Override Functions

        /// <summary>
        /// Each key is applied only when present, so a partial update leaves the other values as
        /// they were.
        /// </summary>
        public override void ApplyProperties(DeviceProperties properties)
        {
            base.ApplyProperties(properties);


            Front sunTrackingUsage;

            // An unparsable UseSunTracking value is skipped silently, and the previous usage is
            // kept.
            if (properties.Metadata.ContainsKey("UseSunTracking") && Enum.TryParse(properties.Metadata["UseSunTracking"], out sunTrackingUsage))
            {
                this.SunTrackingUsage = sunTrackingUsage;
            }

            if (properties.Metadata.ContainsKey("UseWeatherComfort"))
            {
                // Boolean.Parse accepts only "true" or "false", ignoring case and surrounding
                // white space; any other text throws FormatException.
                this.WeatherComfortUsage = Boolean.Parse(properties.Metadata["UseWeatherComfort"]);
            }

            if (properties.Properties.ContainsKey("SunTrackingState"))
            {
                // The setter notifies AutomationVisible, so the controls appear once a state other
                // than the sentinel arrives.
                SunTrackingState = Serializer.Deserialize<string>(properties.Properties["SunTrackingState"]);
            }
        }

        /// <summary>
        /// House-configuration metadata has no effect on this view model; only device properties
        /// update it.
        /// </summary>
        public override void ApplyProperties(Braroren.Domovea.Business.HouseConfig.Models.MetadataCollection metadata)
        {
        }

        #endregion Override Functions

        #region Functions

        #region Activate

        private bool CanActivate()
        {
            return !IsBusy;
        }

        private void Activate()
        {
            SetAutomation(true);
        }

        #endregion

        #region Desactivate

        private bool CanDesactivate()
        {
            return !IsBusy;
        }

        private void Desactivate()
        {
            SetAutomation(false);
        }

        #endregion

        /// <summary>
        /// The device action takes one parameter at index 0, "1" to enable automation and "0" to
        /// disable it. IsBusy is cleared in the completion callback whatever the result, which lets
        /// both commands run again.
        /// </summary>
        private void SetAutomation(bool value)
        {
            this.IsBusy = true;
            string strValue = value ? "1" : "0";
            DeviceService.SendDeviceActionAsync(
                Urn,
                "SetShutterAutomationActivation",
                new Dictionary<int, string> { { 0, strValue } },
                (result) =>
                {
                    this.IsBusy = false;
                });
        }

        #endregion
    }
}
