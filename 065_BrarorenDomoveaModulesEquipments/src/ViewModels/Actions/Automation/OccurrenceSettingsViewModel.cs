namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Automation
{
    using Braroren.Domovea.Helpers.Exceptions;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Common.Scheduling;

    /// <summary>
    /// Settings of one occurrence of a time program, shown in the occurrence dialog: the trigger
    /// exception to send for it (a copy of the occurrence's own, or a new one at its scheduled
    /// time), which may be applied only while the occurrence is still to come.
    /// </summary>
    public class OccurrenceSettingsViewModel : BrarorenViewModelBase
    {
        private readonly AutomationInstanceViewModel m_Instance;
        private readonly IClockService m_ClockService;
        private readonly TriggerException m_TriggerException;

        public OccurrenceSettingsViewModel(AutomationInstanceViewModel instance, IClockService clockService)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(instance, "instance");
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");

            m_Instance = instance;
            m_ClockService = clockService;

            var infos = instance.InstanceInfos;
            var current = infos.TriggerException;
            m_TriggerException = current != null
                ? new TriggerException(current.Id, current.TriggerId, current.ExceptionDateTime, current.UserDateTime, current.ExceptionType)
                : new TriggerException(0, infos.PatternId, infos.ScheduledDateTime, infos.ScheduledDateTime, TriggerExceptionType.None);
        }

        /// <summary>
        /// Gets the trigger exception the dialog edits.
        /// </summary>
        public TriggerException TriggerException
        {
            get { return m_TriggerException; }
        }

        /// <summary>
        /// Gets whether the exception may be sent: the occurrence has not run yet and the exception
        /// differs from the one it already has.
        /// </summary>
        public bool IsAppliable
        {
            get
            {
                var infos = m_Instance.InstanceInfos;
                return infos.ScheduledDateTime > m_ClockService.CurrentTime && !m_TriggerException.Equals(infos.TriggerException);
            }
        }
    }
}
