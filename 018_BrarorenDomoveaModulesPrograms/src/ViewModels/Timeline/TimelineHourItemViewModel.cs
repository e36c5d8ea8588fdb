namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline
{
    using System;

    using Braroren.Domovea.Helpers.Exceptions;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Infrastructure.Interfaces;
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Microsoft.Practices.Prism.Commands;

    /// <summary>
    /// This class represent the view model of a timeline item
    /// </summary>
    public class TimelineHourItemViewModel : BrarorenViewModelBase
    {
        #region variable

        /// <summary>
        /// The program view model
        /// </summary>
        private DayTimelineViewModel m_Program;

        /// <summary>
        /// Indicate if this item is selected
        /// </summary>
        private bool m_IsSelected;

        /// <summary>
        /// TimeString to display
        /// </summary>
        private string m_TimeString;

        /// <summary>
        /// The time date of this item
        /// </summary>
        private readonly DateTime m_TimeDate;

        /// <summary>
        /// Indicate that this hour has a step
        /// </summary>
        private bool m_HasStep;

        /// <summary>
        /// Select hour command
        /// </summary>
        private DelegateCommand m_SelectHourCommand;

        /// <summary>
        /// The clock service
        /// </summary>
        private readonly IClockService m_ClockService;

        #endregion
        
        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="TimelineHourItemViewModel"/> class.
        /// </summary>
        /// <param name="program">The program.</param>
        /// <param name="time">The time.</param>
        /// <param name="clockService">The clock service.</param>
        public TimelineHourItemViewModel(DayTimelineViewModel program, TimeSpan time, IClockService clockService)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(program, "program");
            ThrowHelper.TryIfNullThrowArgumentNullException(program, "clockService");

            this.m_Program = program;
            m_ClockService = clockService;
            this.Time = time;

            // Only the hour and minute of Time are kept, added to DateTime's default value, so a
            // time of 14:30 becomes 14:30 on day one and seconds and whole days are dropped.
            this.m_TimeDate = new DateTime().AddHours(Time.Hours).AddMinutes(Time.Minutes);
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the time of this item
        /// </summary>
        public TimeSpan Time { get; set; }

        /// <summary>
        /// String in hour format
        /// </summary>
        public string HourTimeString
        {
            get
            {
                if (string.IsNullOrEmpty(m_TimeString))
                {

                    // The formatted string is built once and cached; the clock service decides the
                    // user's hour format, such as 12 or 24 hour display.
                    m_TimeString = m_ClockService.GetFormatedHourString(m_TimeDate);
                }

                return m_TimeString;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has steps.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has steps; otherwise, <c>false</c>.
        /// </value>
        public bool HasSteps
        {

            get { return this.m_HasStep; }

            set
            {
                // Returning early when the value is unchanged avoids needless notifications and
                // command re-evaluation.
                if (m_HasStep == value)
                {

                    return;

                }

                this.m_HasStep = value;

                this.RaisePropertyChanged(() => this.HasSteps);
                // The command's availability depends on HasSteps, so the view must be told to
                // query CanSelectHour again whenever HasSteps changes.
                SelectHourCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected
        {
            get
            {
                return this.m_IsSelected;
            }

            set
            {
                // Notifying only on a real change keeps repeated selection updates from raising
                // redundant events.
                if (this.m_IsSelected == value)
                {
                    return;
                }

                this.m_IsSelected = value;
                this.RaisePropertyChanged(() => this.IsSelected);
            }
        }

        /// <summary>
        /// Gets or sets the program.
        /// </summary>
        /// <value>
        /// The program.
        /// </value>
        public DayTimelineViewModel Program
        {
            get
            {
                return this.m_Program;
            }

            set
            {
                this.m_Program = value;
            }
        }

        /// <summary>
        /// Gets the select hour command.
        /// </summary>
        /// <value>
        /// The select hour command.
        /// </value>
        public DelegateCommand SelectHourCommand
        {
            get
            {
                // The command is created on first access and reused, so every binding shares the
                // same instance and receives its CanExecuteChanged events.
                return this.m_SelectHourCommand ?? (m_SelectHourCommand = new DelegateCommand(SelecteHour, CanSelectHour));
            }
        }

        #endregion

        #region Command

        /// <summary>
        /// Determines whether this instance can select hour.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance can select hour; otherwise, <c>false</c>.
        /// </returns>
        private bool CanSelectHour()
        {
            return this.HasSteps;
        }

        /// <summary>
        /// Selects the hour.
        /// </summary>
        private void SelecteHour()
        {
            // The check is repeated here because Execute can be called directly without going
            // through CanExecute, and an hour with no steps must never become the selected hour.
            if (CanSelectHour())
            {
                // The day timeline holds the selected hour, so selecting here replaces whatever
                // hour was selected before.
                m_Program.SelectedHour = this;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates the culture.
        /// </summary>
        /// <param name="cultureInfo">The culture info.</param>
        public void UpdateCulture(System.Globalization.CultureInfo cultureInfo)
        {
            // Clearing the cache makes the next read of HourTimeString format the hour again with
            // the current clock settings instead of returning the old text.
            m_TimeString = null;

            // Bindings re-read the property only after this notification, and that read rebuilds
            // the string.
            this.RaisePropertyChanged(() => this.HourTimeString);
        }

        #endregion
    }
}
