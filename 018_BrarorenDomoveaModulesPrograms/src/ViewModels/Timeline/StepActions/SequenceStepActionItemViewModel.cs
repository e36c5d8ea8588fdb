using System;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Evtarix.Business.HouseConfig.Models;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions
{
    /// <summary>
    /// Wrapper for a SequenceStepActionItem to suit ViewModel needs
    /// </summary>
    public class SequenceStepActionItemViewModel : StepActionViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SequenceStepActionItemViewModel" /> class.
        /// </summary>
        /// <param name="sequenceItem">Sequence associated</param>
        /// <param name="stepAction">Step action description (load from XML)</param>
        /// <param name="launchDate">Launch date of the step action</param>
        /// <param name="timeProgrammationWrapperService">TimeProgrammationWrapperService</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="clockService">The clock service.</param>
        public SequenceStepActionItemViewModel(SequenceItem sequenceItem, StepActionItem stepAction, DateTime launchDate, ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService)
            : base(sequenceItem, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
            // Sequences are always placed in the Sequence category.
            this.Category = DeviceCategory.Sequence;
        }

        /// <summary>
        /// Get the description of step action
        /// </summary>
        /// <returns>The description of step action</returns>
        protected override string GetDescription()
        {
            string description;
            // The action names are sequence states: Running is shown as launch, Paused as pause
            // and Finished as stop.
            switch (StepActionInfos.ActionName)
            {
                case "Running":
                    description = SequencesResources.SequenceActionLaunch;
                    break;

                case "Paused":
                    description = SequencesResources.SequenceActionPause;
                    break;

                case "Finished":
                    description = SequencesResources.SequenceActionStop;
                    break;

                default:
                    // Any other state name falls back to the base description.
                    description = base.GetDescription();
                    break;
            }

            return description;
        }
    }
}
