/*
 * Presents one scheduled run of an automation as a single line of text: its date and time followed
 * by the automation's name. The name is resolved once in the constructor from the instance's
 * PatternId. The date text is rebuilt on every read, so UpdateCulture only needs to raise a change
 * notice.
 */
using System.Globalization;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Open.Common.Scheduling;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Sequences
{
    public sealed class ScheduledTaskInstanceViewModel : BrarorenViewModelBase
    {
        #region attributes

        private readonly ScheduledTaskInstance m_ScheduledTaskInstanceInfos;
        private readonly string m_TaskName;
        private readonly IClockService m_ClockService;
        private readonly IAutomationWrapperService m_AutomationWrapperService;

        #endregion

        #region properties

        public ScheduledTaskInstance InstanceInfos { get { return this.m_ScheduledTaskInstanceInfos; } }

        /// <summary>
        /// Uses the trigger exception's user-set time when the run has one, otherwise the planned
        /// time, and joins it to the name with " - ".
        /// </summary>
        public string InstanceDescriptionString { get { return string.Format("{0} - {1}", this.m_ClockService.GetFormatedSmartDateAndTime(this.InstanceInfos.TriggerException == null ? this.InstanceInfos.ScheduledDateTime : this.InstanceInfos.TriggerException.UserDateTime, false), this.m_TaskName);} }
        
        #endregion

        #region constructor

        public ScheduledTaskInstanceViewModel(IClockService clockService, IAutomationWrapperService automationWrapperService, ScheduledTaskInstance instance)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");
            ThrowHelper.TryIfNullThrowArgumentNullException(automationWrapperService, "automationWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(instance, "instance");

            this.m_ScheduledTaskInstanceInfos = instance;
            this.m_AutomationWrapperService = automationWrapperService;
            this.m_ClockService = clockService;

            SimpleHouseObject loadedAutomationObject = this.m_AutomationWrapperService.GetAutomationFromTriggerId(this.InstanceInfos.PatternId);
            // When no automation matches PatternId, the name is empty and the text ends with " -
            // ".
            this.m_TaskName = loadedAutomationObject != null ? loadedAutomationObject.Name : string.Empty;
        }

        #endregion

        #region public method

        public void UpdateCulture(CultureInfo culture)
        {
            // The culture argument is not used; re-raising the notice makes bindings read the text
            // again, as formatted by the clock service.
            this.RaisePropertyChanged(() => this.InstanceDescriptionString);
        }
        #endregion
    }
}
