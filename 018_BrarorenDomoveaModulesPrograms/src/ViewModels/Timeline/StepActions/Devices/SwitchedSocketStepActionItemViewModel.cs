using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions.Devices
{
    /// <summary>
    /// View model for step action on switched socket
    /// </summary>
    public class SwitchedSocketStepActionItemViewModel : DeviceStepActionItemViewModelBase
    {
        #region Fields
        private readonly OnOffActionViewModel m_OnOffAction;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SwitchedSocketStepActionItemViewModel" /> class.
        /// </summary>
        /// <param name="device">Device associated</param>
        /// <param name="stepAction">Step action description (load from XML)</param>
        /// <param name="launchDate">Launch date of the step action</param>
        /// <param name="timeProgrammationWrapperService">TimeProgrammationWrapperService</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="clockService">The clock service.</param>
        public SwitchedSocketStepActionItemViewModel(DeviceItem device, StepActionItem stepAction, DateTime launchDate, ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService)
            : base(device, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
            // Only the two on/off plug types are accepted; any other type throws at construction,
            // not when the description is first read.
            if (device.DeviceType != DeviceType.OnOffPlugin && device.DeviceType != DeviceType.OnOffPlugin50A) { throw new InvalidOperationException("Bad device type for a SwitchedSocketStepActionItemViewModel"); }
            // On and off labels come from the plug's metadata, so custom wording replaces the
            // shared resources.
            m_OnOffAction = new OnOffActionViewModel(device.Urn, device.DeviceType);
            m_OnOffAction.ApplyProperties(device.Metadatas);
        }

        /// <summary>
        /// Get the description of step action
        /// </summary>
        /// <returns>The description of step action</returns>
        protected override string GetDescription()
        {
            string description;
            switch (StepActionInfos.ActionName)
            {
                case "SetTarget":
                    // Only the exact string "1" means on; anything else shows the off label.
                    if (StepActionInfos.Parameters == "1") { description = m_OnOffAction.OnLabel; }
                    else { description = m_OnOffAction.OffLabel; }
                    break;

                default:
                    // Unknown action names use the general description from the base class.
                    description = base.GetDescription();
                    break;
            }

            return description;
        }
    }
}
