/*
 * Presents a ventilation device as an on/off action with added speed selection, boost start and
 * boost speed, and sends each choice to the device through DeviceService by action name. Device
 * state arrives through the two ApplyProperties overloads. These read the custom boost label,
 * maximum speed, boost speed and current speed, then pass the same data on to the owned
 * TimerVentilationActionViewModel. The maximum speed drives three derived outputs: the speed label
 * list given to the timer, SpeedIsActive, and the opacity flags for layouts sized for two to six
 * speeds. Cleanup releases the timer, and every later timer step is skipped by its null check.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Hvac
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Data;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
    using Braroren.Open.Common.CommunicationLayer.ContractsV2;
    using Braroren.Domovea.Modules.Equipments.Models;
    using Localization;
    using Microsoft.Practices.Prism.Commands;
    using OnOff;
    using System.Windows;
    using Actions.Timers;
    using Braroren.Domovea.Business.HouseConfig.Models;
    using System.Globalization;
    using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
    using Braroren.Evtarix.Localization;

    /// <summary>
    /// Inherits the On/Off labels, the power state and the switch commands, and adds speed and
    /// boost handling for the same Urn.
    /// </summary>
    public class VentilationActionViewModel : OnOffActionViewModel
    {
        #region Attributes
        /// <summary>
        /// A stored boost label equal to this key counts as unset, so CustomStartBoostLabel falls
        /// back to the localized resource.
        /// </summary>
        private const String DefaultCustomLabelStart = "CLBoostTimerLabelStart";

        private Guid? m_PopUpId;

        /// <summary>
        /// Owned timer view model built in the constructor. It receives the speed labels, the boost
        /// speed and every property update, and Cleanup sets it to null.
        /// </summary>
        private TimerVentilationActionViewModel m_TimerVentilationAction;



        private String m_CustomStartBoostLabel;
        private Int32 m_MaximumSpeed;
        private Int32 m_BoostSpeed;
        private Int32 m_SelectedVentilationSpeed;

        /// <summary>
        /// Each of these holds 1 only when the maximum speed equals its number, and 0 otherwise;
        /// see ComputeVentilationCommandOpacity.
        /// </summary>
        private Int32 m_VentilationCommandOpacitySpeedMax2;
        private Int32 m_VentilationCommandOpacitySpeedMax3;
        private Int32 m_VentilationCommandOpacitySpeedMax4;
        private Int32 m_VentilationCommandOpacitySpeedMax5;
        private Int32 m_VentilationCommandOpacitySpeedMax6;

        private DelegateCommand m_StartBoostCommand;
        private DelegateCommand m_OpenBoostParametersCommand;

        private DelegateCommand m_SetVentilationSpeedCommand;
        private DelegateCommand m_SetVentilationBoostSpeedCommand;

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VentilationActionViewModel"/> class.
        /// </summary>
        /// <param name="urn">The urn.</param>
        public VentilationActionViewModel(String urn)
            : this(urn, ActionType.Ventilation)
        { }

        /// <summary>
        /// Passes DEV_TYPE_THERMIC_BLIND as the device type, which is not DEV_TYPE_INPUT_LED, so
        /// the inherited On/Off labels fall back to the light resources. The timer is built with
        /// the same Urn and action type.
        /// </summary>
        protected VentilationActionViewModel(String urn, ActionType type)
            : base(urn, type, DeviceType.DEV_TYPE_THERMIC_BLIND)
        {
            this.m_TimerVentilationAction = new TimerVentilationActionViewModel(Urn,type);
        }
        #endregion

        /// <summary>
        /// Builds one label per speed from 1 to m_MaximumSpeed using the localized format. For a
        /// maximum of 3, the list holds the format applied to "1", "2" and "3", and a maximum of
        /// zero or less gives an empty list. Each call wraps the list in a new CollectionView that
        /// replaces the timer's previous one.
        /// </summary>
        private void FillSpeedStringCollection()
        {
            IList<String> comfortAmbianceOptions = new List<String>();
            for (Int32 i = 1; i <= m_MaximumSpeed; i++)
            {
                String tempSpeedString = String.Format(DevicesResources.VentilationSpeedLabel, i.ToString());

                comfortAmbianceOptions.Add(tempSpeedString);
            }

            // Skipped after Cleanup, when the timer is null.
            if (this.m_TimerVentilationAction != null)
            {
                this.m_TimerVentilationAction.SpeedStringCollection = new CollectionView(comfortAmbianceOptions);
            }
        }

        public String CustomStartBoostLabel
        {
            get
            {
                // Null, empty or the default key all mean no custom label, so the resource for the
                // current culture is shown instead.
                if (String.IsNullOrEmpty(m_CustomStartBoostLabel) || m_CustomStartBoostLabel == DefaultCustomLabelStart)
                {
                    return DevicesResources.CLBoostTimerLabelStart;
                }
                else
                {
                    return this.m_CustomStartBoostLabel;
                }
            }
            set
            {
                if (this.m_CustomStartBoostLabel == value)
                {
                    return;
                }

                this.m_CustomStartBoostLabel = value;

                this.RaisePropertyChanged(() => CustomStartBoostLabel);
            }
        }

        public Int32 MaximumSpeed
        {
            get { return m_MaximumSpeed; }
            set
            {
                if (m_MaximumSpeed == value)
                {
                    return;
                }
                m_MaximumSpeed = value;

                // Rebuilds the speed labels before notifying, so bindings that react to
                // MaximumSpeed see the new list. SpeedIsActive is raised as well because it
                // derives from this value.
                FillSpeedStringCollection();

                this.RaisePropertyChanged(() => MaximumSpeed);
                this.RaisePropertyChanged(() => SpeedIsActive);
            }
        }

        public Boolean SpeedIsActive
        {
            // True for two or more speeds; a single-speed device, or one with an unset maximum of
            // 0, has no speed choice.
            get { return this.MaximumSpeed > 1; }
        }

        public Int32 BoostSpeed
        {
            get { return m_BoostSpeed; }
            set
            {
                // There is no equality check here, so every set pushes the value to the timer and
                // raises the change, even when the value is unchanged.
                m_BoostSpeed = value;
                if (m_TimerVentilationAction != null)
                {
                    m_TimerVentilationAction.BoostSpeed = m_BoostSpeed;
                }
                this.RaisePropertyChanged(() => BoostSpeed);
            }
        }

        public Int32 SelectedVentilationSpeed
        {
            get { return m_SelectedVentilationSpeed; }
            set
            {
                if (m_SelectedVentilationSpeed == value)
                {
                    return;
                }
                m_SelectedVentilationSpeed = value;
                this.RaisePropertyChanged(() => SelectedVentilationSpeed);

                // Each real change, whether from the view or from ApplyProperties, sends
                // SetVentilationSpeed with the new value. Setting the same value returns early and
                // sends nothing.
                this.SetVentilationSpeedCommand.Execute();
            }
        }

        public Int32 VentilationCommandOpacitySpeedMax2
        {
            get { return m_VentilationCommandOpacitySpeedMax2; }
            set
            {
                m_VentilationCommandOpacitySpeedMax2 = value;
                this.RaisePropertyChanged(() => VentilationCommandOpacitySpeedMax2);
            }
        }

        public Int32 VentilationCommandOpacitySpeedMax3
        {
            get { return m_VentilationCommandOpacitySpeedMax3; }
            set
            {
                m_VentilationCommandOpacitySpeedMax3 = value;
                this.RaisePropertyChanged(() => VentilationCommandOpacitySpeedMax3);
            }
        }

        public Int32 VentilationCommandOpacitySpeedMax4
        {
            get { return m_VentilationCommandOpacitySpeedMax4; }
            set
            {
                m_VentilationCommandOpacitySpeedMax4 = value;
                this.RaisePropertyChanged(() => VentilationCommandOpacitySpeedMax4);
            }
        }

        public Int32 VentilationCommandOpacitySpeedMax5
        {
            get { return m_VentilationCommandOpacitySpeedMax5; }
            set
            {
                m_VentilationCommandOpacitySpeedMax5 = value;
                this.RaisePropertyChanged(() => VentilationCommandOpacitySpeedMax5);
            }
        }

        public Int32 VentilationCommandOpacitySpeedMax6
        {
            get { return m_VentilationCommandOpacitySpeedMax6; }
            set
            {
                m_VentilationCommandOpacitySpeedMax6 = value;
                this.RaisePropertyChanged(() => VentilationCommandOpacitySpeedMax6);
            }
        }

        public TimerVentilationActionViewModel TimerVentilationAction
        {
            get { return m_TimerVentilationAction; }
            set
            {
                // Replacing the timer changes which instance later receives labels, the boost
                // speed and property updates.
                m_TimerVentilationAction = value;
                this.RaisePropertyChanged(() => TimerVentilationAction);
            }
        }


        public DelegateCommand StartBoostCommand
        {
            // Each command is created on first read and then reused, so bindings keep the same
            // instance; its CanExecute always returns true.
            get { return m_StartBoostCommand ?? (m_StartBoostCommand = new DelegateCommand(() => StartBoost(), () => CanStartBoost())); }
        }

        public DelegateCommand OpenBoostParametersCommand
        {
            get { return m_OpenBoostParametersCommand ?? (m_OpenBoostParametersCommand = new DelegateCommand(() => OpenBoostParameters(), () => CanOpenBoostParameters())); }
        }

        public DelegateCommand SetVentilationSpeedCommand
        {
            get { return m_SetVentilationSpeedCommand ?? (m_SetVentilationSpeedCommand = new DelegateCommand(() => SetVentilationSpeed(), () => CanSetVentilationSpeed())); }
        }

        public DelegateCommand SetVentilationBoostSpeedCommand
        {
            get { return m_SetVentilationBoostSpeedCommand ?? (m_SetVentilationBoostSpeedCommand = new DelegateCommand(SetVentilationBoostSpeed, CanSetVentilationBoostSpeed)); }
        }

        /// <summary>
        /// Cleans up the base first, then the timer, and drops the reference so later updates skip
        /// the timer.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            if (this.m_TimerVentilationAction != null)
            {
                this.m_TimerVentilationAction.Cleanup();
                this.m_TimerVentilationAction = null;
            }
        }

        #region Methods
        /// <summary>
        /// Zeroes all five flags, then sets only the one matching m_MaximumSpeed to 1; a maximum of
        /// 4 gives 0,0,1,0,0 for Max2 to Max6. Values outside 2 to 6 leave every flag at 0. Each
        /// assignment raises a change because these setters have no equality check.
        /// </summary>
        private void ComputeVentilationCommandOpacity()
        {
            this.VentilationCommandOpacitySpeedMax2 = 0;
            this.VentilationCommandOpacitySpeedMax3 = 0;
            this.VentilationCommandOpacitySpeedMax4 = 0;
            this.VentilationCommandOpacitySpeedMax5 = 0;
            this.VentilationCommandOpacitySpeedMax6 = 0;

            switch (m_MaximumSpeed)
            {
                case 2:
                    this.VentilationCommandOpacitySpeedMax2 = 1;
                    break;

                case 3:
                    this.VentilationCommandOpacitySpeedMax3 = 1;
                    break;

                case 4:
                    this.VentilationCommandOpacitySpeedMax4 = 1;
                    break;

                case 5:
                    this.VentilationCommandOpacitySpeedMax5 = 1;
                    break;

                case 6:
                    this.VentilationCommandOpacitySpeedMax6 = 1;
                    break;
            }
        }

        // Start boost command methods.
        private Boolean CanStartBoost()
        {
            return true;
        }

        private void StartBoost()
        {
            // Sends StartBoost with no parameters and no completion callback.
            this.DeviceService.SendDeviceActionAsync(this.Urn, "StartBoost", null, null, false);
        }

        // Open boost parameters command methods.
        private Boolean CanOpenBoostParameters()
        {
            return true;
        }

        private void OpenBoostParameters()
        {
        }

        // Ventilation speed command methods.
        private Boolean CanSetVentilationSpeed()
        {
            return true;
        }

        private void SetVentilationSpeed()
        {
            // Parameter index 0 carries the selected speed as text, and the callback passed with
            // the call sets IsBusy to false.
            this.DeviceService.SendDeviceActionAsync(this.Urn, "SetVentilationSpeed", new Dictionary<int, string> { { 0, this.m_SelectedVentilationSpeed.ToString() } }, result => { this.IsBusy = false; }, true);
        }

        // Ventilation boost speed command methods.
        private Boolean CanSetVentilationBoostSpeed()
        {
            return true;
        }

        private void SetVentilationBoostSpeed()
        {
            // Same pattern as SetVentilationSpeed, sending the current BoostSpeed under the
            // SetBoostSpeed action name.
            this.DeviceService.SendDeviceActionAsync(this.Urn, "SetBoostSpeed", new Dictionary<int, string> { { 0, this.BoostSpeed.ToString() } }, result => { this.IsBusy = false; }, true);
        }

        #endregion

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);

            // CustomStartBoostLabel may come from a resource, so it is re-raised to pick up the
            // new culture.
            this.RaisePropertyChanged(() => CustomStartBoostLabel);
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            if (properties == null)
            {
                return;
            }

            base.ApplyProperties(properties);

            // Each key is optional; a missing key, or a value that does not parse as Int32, leaves
            // the current value as it was.
            if (properties.Metadata.ContainsKey("BoostTimerLabelStart"))
            {
                this.CustomStartBoostLabel = properties.Metadata["BoostTimerLabelStart"];
            }

            Int32 maximumSpeed;
            if (properties.Metadata.ContainsKey("MaximumSpeed") && Int32.TryParse(properties.Metadata["MaximumSpeed"], out maximumSpeed))
            {
                this.MaximumSpeed = maximumSpeed;

                // The opacity flags are recomputed even when MaximumSpeed did not change, because
                // the setter's early return only skips the label rebuild.
                this.ComputeVentilationCommandOpacity();
            }

            Int32 boostSpeed;
            if (properties.Metadata.ContainsKey("BoostSpeed") && Int32.TryParse(properties.Metadata["BoostSpeed"], out boostSpeed))
            {
                this.BoostSpeed = boostSpeed;
            }

            int currentSpeed;
            // The current speed comes from the live Properties rather than Metadata. Because it
            // goes through the setter, a differing value is also sent to the device as
            // SetVentilationSpeed.
            if (properties.Properties.ContainsKey("VentilationSpeed") && Int32.TryParse(properties.Properties["VentilationSpeed"], out currentSpeed))
            {
                this.SelectedVentilationSpeed = currentSpeed;
            }

            if (this.m_TimerVentilationAction != null)
            {
                // The timer receives the same properties last, after the speed labels and boost
                // speed have already been pushed to it.
                this.m_TimerVentilationAction.ApplyProperties(properties);
            }
        }

        public override void ApplyProperties(MetadataCollection metadata)
        {
            // Follows the same steps as the DeviceProperties overload, but reads every value, the
            // current speed included, from the metadata collection.
            base.ApplyProperties(metadata);

            if (metadata.ContainsKey("BoostTimerLabelStart"))
            {
                this.CustomStartBoostLabel = metadata["BoostTimerLabelStart"];
            }

            Int32 maximumSpeed;
            if (metadata.ContainsKey("MaximumSpeed") && Int32.TryParse(metadata["MaximumSpeed"], out maximumSpeed))
            {
                this.MaximumSpeed = maximumSpeed;

                this.ComputeVentilationCommandOpacity();
            }

            Int32 boostSpeed;
            if (metadata.ContainsKey("BoostSpeed") && Int32.TryParse(metadata["BoostSpeed"], out boostSpeed))
            {
                this.BoostSpeed = boostSpeed;
            }

            int currentSpeed;
            if (metadata.ContainsKey("VentilationSpeed") && Int32.TryParse(metadata["VentilationSpeed"], out currentSpeed))
            {
                this.SelectedVentilationSpeed = currentSpeed;
            }

            if (this.m_TimerVentilationAction != null)
            {
                this.m_TimerVentilationAction.ApplyProperties(metadata);
            }
        }
    }
}
