/*
 * Describes step actions for generic devices. It formats the written value together with a unit
 * taken from a GenericActionViewModel that is configured from the device metadata. Only the
 * "WriteValue" action name produces text.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Generic;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions.Devices
{
    public class GenericActionItemViewModel : DeviceStepActionItemViewModelBase
    {
        private readonly GenericActionViewModel m_GenericAction;

        public GenericActionItemViewModel(DeviceItem device, StepActionItem stepAction, DateTime launchDate,
            ITimeProgrammationWrapperService timeProgrammationWrapperService,
            IDeviceWrapperService deviceWrapperService, IClockService clockService)
            : base(device, stepAction, launchDate, timeProgrammationWrapperService, deviceWrapperService, clockService)
        {
            m_GenericAction = new GenericActionViewModel(device.Urn);
            // The unit used in GetDescription comes from this configured action.
            m_GenericAction.ApplyProperties(device.Metadatas);
        }

        protected override string GetDescription()
        {
            // Unlike the other device view models, there is no fallback to the base text, so any
            // other action name returns this empty string.
            string description = string.Empty;

            switch (StepActionInfos.ActionName)
            {
                case "WriteValue":
                    // The step's Parameters value is passed as format argument 0 and the unit as
                    // argument 1 to the localized template.
                    description = string.Format(DevicesResources.ActionSendGenericValue, StepActionInfos.Parameters, m_GenericAction.Unit);
                    break;
            }

            return description;
        }
    }
}
