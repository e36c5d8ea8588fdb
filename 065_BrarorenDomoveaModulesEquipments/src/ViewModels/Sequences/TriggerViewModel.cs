/*
 * Presents one scheduled trigger to the sequence editor. It either wraps an existing
 * ScheduledTrigger or, when none is given, offers defaults for a new one-shot trigger starting
 * today at the next whole hour. InitialiseTriggerData copies the trigger's dates, ephemeris
 * choice, offsets and recurrence into editable properties. The display strings (description, start
 * time label, end date) are built on demand from those properties through localized resources. The
 * description is cached and rebuilt after Refresh or a culture change clears it, and the culture
 * subscription made in the constructor stays until Cleanup is called.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows;

using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models.Automation;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.Scheduling;
using Microsoft.Practices.Prism;
using System.Linq;
using Microsoft.Practices.Prism.Events;


namespace Braroren.Domovea.Modules.Equipments.ViewModels.Sequences
{
    /// <summary>
    ///  Wrapper model of new trigger infos of sequence editor
    /// </summary>
    public class TriggerViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Maximum number of description characters ShortDescription keeps before it appends an
        /// ellipsis.
        /// </summary>
        private const int ShortDescSize = 45;

        #region attributs

        private ScheduledTrigger m_Infos;
        /// <summary>
        /// Cache for Description; a null or empty value makes the next read rebuild it through
        /// GetDescription.
        /// </summary>
        private string m_Description;

        /// <summary>
        /// Set through RecursivityType or directly by GetDescription; neither path raises a change
        /// notification, so bindings on RecursivityType or IsEndDateVisible are not told of a
        /// change.
        /// </summary>
        private RecursivityType m_RecursivityType;

        private DateTime m_StartDate;

        /// <summary>
        /// Holds the last label built by GenerateStartTimeLabel; StartTimeString rebuilds the label
        /// on each read instead of reading this field.
        /// </summary>
        private string m_StartTimeString = string.Empty;

        /// <summary>
        /// DateTime.MaxValue means the trigger has no end; GetEndDateString and GetDescription
        /// detect it by comparing short date strings.
        /// </summary>
        private DateTime m_EndDate = DateTime.MaxValue;

        /// <summary>
        /// Time of day used when no ephemeris is selected; FullStartDate adds it to the start date.
        /// </summary>
        private TimeSpan m_FixedTime;

        /// <summary>
        /// -1 means no ephemeris, 0 sunrise and 1 sunset, as translated by the EphemerisMode
        /// property.
        /// </summary>
        private int m_EphemerideMode = -1;

        /// <summary>
        /// Supplies the current time for new-trigger defaults and formats FixedTime for the start
        /// time label.
        /// </summary>
        private readonly IClockService m_ClockService;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerViewModel"/> class.
        /// </summary>
        /// <param name="triggerInfos">The trigger infos.</param>
        /// <param name="clockService">The clockService</param>
        /// <exception cref="ArgumentNullException">Thrown if any arguments is null</exception>
        public TriggerViewModel(ScheduledTrigger triggerInfos, IClockService clockService)
        {
            // Only the clock service is checked; a null trigger is allowed and stands for a
            // trigger being created.
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");

            m_ClockService = clockService;

            m_Infos = triggerInfos;

            // Must run after m_ClockService and m_Infos are assigned, since both the defaults and
            // the copied values depend on them.
            InitialiseTriggerData();

            // Event subscription
            EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
        }

        #region properties

        /// <summary>
        /// Gets the infos.
        /// </summary>
        /// <value>The infos.</value>
        public ScheduledTrigger Infos
        {
            get
            {
                return m_Infos;
            }
            set
            {
                m_Infos = value;
            }
        }

        /// <summary>
        /// Gets the short description.
        /// </summary>
        /// <value>The short description.</value>
        public string ShortDescription
        {
            get
            {
                // Example: a 60-character description returns its first 45 characters plus "...",
                // 48 characters in all.
                if (Description.Length <= ShortDescSize)
                {
                    return Description;
                }

                return string.Format("{0}...", Description.Substring(0, ShortDescSize));
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get
            {
                // Null and empty both count as not cached, which is how Refresh and
                // OnCultureInfoChangedEvent force a rebuild.
                if (string.IsNullOrEmpty(m_Description))
                {
                    m_Description = GetDescription();
                }

                return m_Description;
            }
        }

        /// <summary>
        /// Gets the full start date.
        /// </summary>
        /// <value>The full start date.</value>
        public DateTime FullStartDate
        {
            get
            {
                // Only a fixed-time trigger combines the date with FixedTime; with an ephemeris
                // the stored StartDate is returned unchanged. Example: StartDate at midnight with
                // FixedTime 07:30 gives the same day at 07:30.
                if (EphemerisMode == EphemerisMode.NoEphemeride)
                {
                    return StartDate.Date.Add(FixedTime);
                }

                return StartDate;
            }
        }

        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>The start date.</value>
        public DateTime StartDate
        {
            get
            {
                return m_StartDate;
            }
            set
            {
                // Equal values return early so no redundant PropertyChanged is raised.
                if (m_StartDate == value)
                {
                    return;
                }

                m_StartDate = value;

                RaisePropertyChanged(() => StartDate);
            }
        }

        /// <summary>
        /// Gets the start time string.
        /// </summary>
        /// <value>The start time string.</value>
        public string StartTimeString
        {
            get
            {
                // Rebuilt on every read, so the label follows the current EphemerideMode,
                // FixedTime and offsets.
                return GenerateStartTimeLabel();
            }
        }

        /// <summary>
        /// Gets the start date string.
        /// </summary>
        /// <value>The start date string.</value>
        public string StartDateString
        {
            get
            {
                return StartDate.ToLongDateString();
            }
        }

        /// <summary>
        /// Gets or sets the ephemeride mode.
        /// </summary>
        /// <value>The ephemeride mode.</value>
        public int EphemerideMode
        {
            get
            {
                return m_EphemerideMode;
            }
            set
            {
                // No equality check, so every assignment re-announces StartTimeString;
                // EphemerisMode, which also changes with this value, is not notified.
                m_EphemerideMode = value;

                RaisePropertyChanged(() => StartTimeString);
            }
        }

        /// <summary>
        /// Gets or sets the ephemeris mode.
        /// </summary>
        /// <value>The ephemeris mode.</value>
        public EphemerisMode EphemerisMode
        {
            get
            {
                // Any value other than 0 or 1 reads back as NoEphemeride.
                switch (EphemerideMode)
                {
                    case 0:
                        {
                            return EphemerisMode.Sunrise;
                        }

                    case 1:
                        {
                            return EphemerisMode.Sunset;
                        }

                    default:
                        {
                            return EphemerisMode.NoEphemeride;
                        }
                }
            }
            set
            {
                // Enum values not listed below leave EphemerideMode unchanged.
                switch (value)
                {
                    case EphemerisMode.NoEphemeride:
                        {
                            EphemerideMode = -1;
                            break;
                        }
                    case EphemerisMode.Sunrise:
                        {
                            EphemerideMode = 0;
                            break;
                        }
                    case EphemerisMode.Sunset:
                        {
                            EphemerideMode = 1;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Gets or sets the hours offset.
        /// </summary>
        /// <value>The hours offset.</value>
        public int HoursOffset { get; set; }

        /// <summary>
        /// Gets or sets the minutes offset.
        /// </summary>
        /// <value>The minutes offset.</value>
        public int MinutesOffset { get; set; }

        /// <summary>
        /// Gets or sets the fixed time.
        /// </summary>
        /// <value>The fixed time.</value>
        public TimeSpan FixedTime
        {
            get
            {
                return m_FixedTime;
            }
            set
            {
                // Only a real change re-announces StartTimeString, whose fixed-time label displays
                // this value.
                if (m_FixedTime != value)
                {
                    m_FixedTime = value;
                    RaisePropertyChanged(() => StartTimeString);
                }
            }
        }

        /// <summary>
        /// Gets the end date string.
        /// </summary>
        /// <value>The end date string.</value>
        public string EndDateString
        {
            get
            {
                return GetEndDateString();
            }
        }

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        /// <value>The end date.</value>
        public DateTime EndDate
        {
            get
            {
                return m_EndDate;
            }
            set
            {
                // A change notifies EndDateString, the formatted text, rather than EndDate itself.
                if (m_EndDate != value)
                {
                    m_EndDate = value;
                    RaisePropertyChanged(() => EndDateString);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [end date visibility].
        /// </summary>
        /// <value><c>true</c> if [end date visibility]; otherwise, <c>false</c>.</value>
        public bool IsEndDateVisible
        {
            get
            {
                // A one-shot trigger has no end date, so the end date is shown for every other
                // recurrence.
                return RecursivityType != RecursivityType.OneShot;
            }
        }

        /// <summary>
        /// Gets or sets the type of the recursivity.
        /// </summary>
        /// <value>The type of the recursivity.</value>
        public RecursivityType RecursivityType
        {
            get
            {
                return m_RecursivityType;
            }
            set
            {
                m_RecursivityType = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can be modified.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can be modified; otherwise, <c>false</c>.
        /// </value>
        public bool CanBeModified
        {
            get
            {
                // A null trigger, or one recurring by day, by week or once, is editable; any other
                // recurrence mode, such as monthly or yearly, is not.
                if (Infos != null && Infos.Recursivity != RecursivityMode.Day && Infos.Recursivity != RecursivityMode.OneShot && Infos.Recursivity != RecursivityMode.Week)
                {
                    return false;
                }

                return true;
            }
        }

        #endregion

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            // Event unsubscription
            EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(OnCultureInfoChangedEvent);
        }

        /// <summary>
        /// Forces the edition of data
        /// </summary>
        internal void Refresh()
        {
            // Clearing the cache first makes the Description notification below read a freshly
            // built string.
            m_Description = string.Empty;
            // Reloads the editable fields from Infos, which a caller may have replaced through its
            // setter.
            InitialiseTriggerData();
            RaisePropertyChanged(() => Description);
            RaisePropertyChanged(() => ShortDescription);
        }

        #region Trigger Data

        /// <summary>
        /// Assignments go through the properties so their notifications fire; the offsets and
        /// RecursivityType have plain setters and raise none.
        /// </summary>
        private void InitialiseTriggerData()
        {
            if (m_Infos == null)
            {
                m_Description = SequencesResources.TriggerEditionAdd;
                // New trigger defaults: today's date at the next whole hour, so 14:35 gives
                // FixedTime 15:00, with no end, one-shot recurrence and no ephemeris.
                StartDate = m_ClockService.CurrentTime.Date;
                FixedTime = new TimeSpan(m_ClockService.CurrentTime.Hour + 1, 0, 0);
                EndDate = DateTime.MaxValue;
                RecursivityType = RecursivityType.OneShot;
                EphemerideMode = -1;
            }
            else
            {
                StartDate = m_Infos.BeginDate;
                EndDate = m_Infos.EndDate;
                EphemerideMode = m_Infos.EphemerideMode;

                // With an ephemeris the start time comes from sunrise or sunset, so FixedTime only
                // gets a next-hour placeholder for the editor; otherwise it takes BeginDate's time
                // of day.
                if (EphemerideMode != -1)
                {
                    FixedTime = new TimeSpan(m_ClockService.CurrentTime.Hour + 1, 0, 0);
                } 
                else
                {
                    FixedTime = m_Infos.BeginDate.TimeOfDay;
                }

                HoursOffset = m_Infos.HourOffset;
                MinutesOffset = m_Infos.MinuteOffset;
                // Derived from the trigger's recurrence mode, step and days rather than copied.
                RecursivityType = GetRecursivityType();
            }

            // CanBeModified depends on Infos, so it is re-announced after each load.
            RaisePropertyChanged(() => CanBeModified);
        }

        #endregion

        #region Private method

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <returns>used.</returns>
        private string GetDescription()
        {
            // Reached only when the cache is empty; a new trigger gets the add-trigger text.
            if (m_Infos == null)
            {
                return SequencesResources.TriggerEditionAdd;
            }

            // Recomputed before the label because GetRecursivityLabel reads RecursivityType.
            m_RecursivityType = GetRecursivityType();

            var recu = GetRecursivityLabel();

            var resultString = string.Format(
                "{0}, {1} {2}",
                recu,
                SequencesResources.TriggerDescriptionDescriptionStartOn,
                m_Infos.BeginDate.ToShortDateString());

            // The format always inserts ", ", so index 0 exists even when the label is empty; only
            // the first character is capitalised.
            resultString = char.ToUpper(resultString[0]) + resultString.Substring(1);

            // Example result: "<Label>, <start on> <date> <time label>, <until> <end date>", where
            // the until part is left out when the end equals DateTime.MaxValue.
            if (m_Infos.EndDate.ToShortDateString() != DateTime.MaxValue.ToShortDateString())
            {

                var result = string.Format(", {0} {1}", SequencesResources.TriggerDescriptionDescriptionUntil, m_Infos.EndDate.ToShortDateString());
                return string.Format("{0} {1}{2}", resultString, StartTimeString, result);
            }

            return string.Format("{0} {1}", resultString, StartTimeString);
        }

        /// <summary>
        /// Gets the end date string.
        /// </summary>
        /// <returns>String build</returns>
        private string GetEndDateString()
        {
            // Compared as short date strings, so any end date falling on the same day as
            // DateTime.MaxValue counts as never ending.
            if (EndDate.ToShortDateString() == DateTime.MaxValue.ToShortDateString())
            {
                return SequencesResources.TriggerEditionNeverEnd;
            }

            return EndDate.ToLongDateString();
        }

        /// <summary>
        /// Generates the start time label.
        /// </summary>
        /// <returns>string built.</returns>
        private string GenerateStartTimeLabel()
        {
            // With no ephemeris, the FixedTime span is turned into a DateTime so the clock service
            // can format it as a time of day.
            if (EphemerideMode == -1)
            {
                m_StartTimeString = string.Format("{0} {1}", SequencesResources.TriggerDescriptionDescriptionAt, m_ClockService.GetFormatedShortTimeString(new DateTime(FixedTime.Ticks), false));
            }
            else
            {
                // Any value other than 0 is labelled as sunset here.
                string ephem = EphemerideMode == 0 ? SequencesResources.EphemerisMode_Sunrise : SequencesResources.EphemerisMode_Sunset;

                if (HoursOffset == 0 && MinutesOffset == 0)
                {
                    m_StartTimeString = string.Format("{0} {1}", SequencesResources.TriggerDescriptionDescriptionAt2, ephem);
                }
                else
                {
                    var sign = string.Empty;
                    // The sign comes from the hours when they are non-zero, otherwise from the
                    // minutes, and both magnitudes are printed unsigned. Example: HoursOffset -1,
                    // MinutesOffset 30 give "-1:30"; HoursOffset 0, MinutesOffset -15 give
                    // "-0:15".
                    if (HoursOffset != 0)
                    {
                        sign = HoursOffset > 0 ? "+" : "-";
                    }
                    else if (MinutesOffset != 0)
                    {
                        sign = MinutesOffset > 0 ? "+" : "-";
                    }

                    m_StartTimeString = string.Format(
                        "{0} {1} {2} {3}{4}:{5}",
                        SequencesResources.TriggerDescriptionDescriptionAt2,
                        ephem,
                        SequencesResources.TriggerDescriptionDescriptionWithOffset,
                        sign,
                        Math.Abs(HoursOffset).ToString(CultureInfo.InvariantCulture),
                        Math.Abs(MinutesOffset).ToString("00"));
                }
            }

            return m_StartTimeString;
        }

        /// <summary>
        /// Gets the type of the recursivity.
        /// </summary>
        /// <returns>recursivity type.</returns>
        private RecursivityType GetRecursivityType()
        {
            // Checks run in order: one-shot, day with step 1, day with step above 1, then week
            // with a single day. Anything left, including monthly, yearly or a day step below 1,
            // is Custom, and a null trigger counts as OneShot.
            if (Infos != null)
            {
                if (Infos.Recursivity == RecursivityMode.OneShot)
                {
                    return RecursivityType.OneShot;
                }

                if (Infos.Recursivity == RecursivityMode.Day && Infos.Step == 1)
                {
                    return RecursivityType.Daily;
                }

                if (Infos.Recursivity == RecursivityMode.Day && Infos.Step > 1)
                {
                    return RecursivityType.EveryNDays;
                }

                if (Infos.Recursivity == RecursivityMode.Week && Infos.Step == 1 && Infos.DaysOfWeek.Count == 1)
                {
                    return RecursivityType.Weekly;
                }

                // A multi-week step is EveryNWeeks only when its single day matches the start
                // date's weekday; otherwise it falls through to Custom.
                if (Infos.Recursivity == RecursivityMode.Week && Infos.Step > 1 && Infos.DaysOfWeek.Count == 1 && Infos.DaysOfWeek.First() == Infos.BeginDate.DayOfWeek)
                {
                    return RecursivityType.EveryNWeeks;
                }

                return RecursivityType.Custom;
            }

            return RecursivityType.OneShot;
        }

        /// <summary>
        /// Gets the recursivity label.
        /// </summary>
        /// <returns>label resource.</returns>
        private string GetRecursivityLabel()
        {
            // Monthly and yearly triggers get fixed labels; every other case starts from the
            // resource named after the RecursivityType value, such as RecursivityType_Daily.
            if (Infos != null && Infos.Recursivity == RecursivityMode.Month)
            {
                return SequencesResources.TriggerDescriptionPeriodicityMonthly;
            }

            if (Infos != null && Infos.Recursivity == RecursivityMode.Year)
            {
                return SequencesResources.TriggerDescriptionPeriodicityYearly;
            }

            var recu = LocalizationService.GetString("SequencesResources", string.Format("RecursivityType_{0}", RecursivityType));
            if (Infos != null)
            {
                // Returned at once, with Infos.Step inserted into the every-N-days pattern.
                if (RecursivityType == RecursivityType.EveryNDays)
                {
                    return string.Format(
                        LocalizationService.GetString("SequencesResources", "RecursivityType_EveryNDays"),
                        Infos.Step);
                }

                // A custom week pattern with a step above 1 starts from the every-N-weeks text
                // before its days are appended.
                if (RecursivityType == RecursivityType.EveryNWeeks || (RecursivityType == RecursivityType.Custom && Infos.Step > 1))
                {
                    recu = string.Format(LocalizationService.GetString("SequencesResources", "RecursivityType_EveryNWeeks"), Infos.Step);
                }

                if (RecursivityType == RecursivityType.Custom)
                {
                    var sb = new StringBuilder();

                    // Day names come from OthersResources keys WeekDay0 to WeekDay6 by DayOfWeek
                    // number, where Sunday is 0. Example: step 2 with Monday and Friday yields
                    // "<every 2 weeks>, <WeekDay1 text>, <WeekDay5 text>".
                    foreach (DayOfWeek week in Infos.DaysOfWeek)
                    {
                        sb.AppendFormat(sb.Length == 0 ? "{0}" : ", {0}", LocalizationService.GetString("OthersResources", string.Format("{0}{1}", "WeekDay", (int)week)));
                    }

                    recu = string.Format("{0}, {1}", recu, sb);
                }
            }

            return recu;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Event handler of the event CultureInfoChangedEvent
        /// </summary>
        /// <param name="culture">The new culture</param>
        public void OnCultureInfoChangedEvent(CultureInfo culture)
        {
            // Clearing the cached description to trigger a refresh of data
            m_Description = string.Empty;

            // Raise event for change in the relevant property
            RaisePropertyChanged(() => Description);
            // ShortDescription is derived from Description, so bindings to it need their own
            // notification.
            RaisePropertyChanged(() => ShortDescription);
        }

        #endregion
    }
}
