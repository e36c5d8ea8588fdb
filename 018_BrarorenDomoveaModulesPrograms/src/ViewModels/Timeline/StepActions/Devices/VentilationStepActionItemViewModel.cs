/*
 * Builds the timeline text for a ventilation step action on an air-extraction device. The
 * constructor rejects other device types and creates an OnOffActionViewModel for the on/off
 * labels. It also reads an optional custom boost start label from the device metadata.
 * GetDescription handles on/off, speed and boost-start actions. Any branch that leaves the text
 * empty falls back to the base description.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions.Devices
{
    /// <summary>
    /// View model for step action on ventilation
    /// </summary>
    public class VentilationStepActionItemViewModel : DeviceStepActionItemViewModelBase
    {
        #region Fields
        /// <summary>
        /// A stored custom label equal to this value is treated as not customized, so the localized
        /// default is shown instead.
        /// </summary>
        private const string DEFAULT_CUSTOM_LABEL_START = "CLBoostTimerLabelStart";

        private readonly OnOffActionViewModel m_OnOffAction;
        /// <summary>
        /// This stays null when the metadata has no "BoostTimerLabelStart" entry.
        /// </summary>
        private readonly string m_CustomStartBoostLabel;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="VentilationStepActionItemViewModel" /> class.
        /// </summary>
        /// <param name="device">Device associated</param>
        /// <param name="stepAction">Step action description (load from XML)</param>
        /// <param name="launchDate">Launch date of the step action</param>
        /// <param name="timeProgrammationWrapperService">TimeProgrammationWrapperService</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="clockService">The clock service.</param>
        public VentilationStepActionItemViewModel(DeviceItem device, StepActionItem stepAction, DateTime launchDate, ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService)
            : base(device, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
            // The constructor throws for every device type other than AirExtraction, so an
            // instance always wraps that type.
            if (device.DeviceType != DeviceType.AirExtraction) { throw new InvalidOperationException("Bad device type for a VentilationStepActionItemViewModel"); }
            m_OnOffAction = new OnOffActionViewModel(device.Urn, device.DeviceType);
            // The device metadata is applied so that the OnLabel and OffLabel read in
            // GetDescription reflect this device.
            m_OnOffAction.ApplyProperties(device.Metadatas);

            // The entry is read only when the key exists; otherwise the field keeps its null
            // default.
            if (device.Metadatas.ContainsKey("BoostTimerLabelStart"))
            {
                m_CustomStartBoostLabel = device.Metadatas["BoostTimerLabelStart"];
            }
        }

        /// <summary>
        /// Get the description of step action
        /// </summary>
        /// <returns>The description of step action</returns>
        protected override string GetDescription()
        {
            // This starts empty so that an unknown action, or a speed with an empty parameter,
            // reaches the base description.
            string actionDescription = string.Empty;

            switch (StepActionInfos.ActionName)
            {
                case "SetTarget":
                    if (StepActionInfos.Parameters == "1") { actionDescription = m_OnOffAction.OnLabel; }
                    else { actionDescription = m_OnOffAction.OffLabel; }
                    break;

                case "SetVentilationSpeed":
                    // A null or empty speed leaves the text empty. Any other value is inserted as
                    // stored, so "2" becomes the speed text with 2.
                    if (!string.IsNullOrEmpty(StepActionInfos.Parameters)) actionDescription = string.Format(DevicesResources.ActionVentilationSetSpeed, StepActionInfos.Parameters);
                    break;

                case "StartBoost":
                    // A missing label, or one equal to DEFAULT_CUSTOM_LABEL_START, falls back to
                    // the localized text lower-cased with the current culture. Any other label is
                    // shown exactly as stored.
                    if (string.IsNullOrEmpty(m_CustomStartBoostLabel) || m_CustomStartBoostLabel == DEFAULT_CUSTOM_LABEL_START)
                    {
                        actionDescription = DevicesResources.CLBoostTimerLabelStart.ToLower();
                    }
                    else
                    {
                        actionDescription = m_CustomStartBoostLabel;
                    }
                    break;
            }

            // An empty result from any branch delegates to the base description.
            return string.IsNullOrEmpty(actionDescription) ? base.GetDescription() : actionDescription;
        }
    }
}
