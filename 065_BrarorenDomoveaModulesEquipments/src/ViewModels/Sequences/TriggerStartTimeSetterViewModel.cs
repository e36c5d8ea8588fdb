/*
 * Backs a dialog that edits a trigger's start, either as a fixed time (EphemerisMode.NoEphemeride)
 * or as an hours and minutes offset used with any other EphemerisMode. The constructor keeps the
 * incoming mode, time and offsets as originals for IsChanged and seeds a TimeSetterViewModel and
 * an OffsetSetterViewModel. Changing SelectedEphemerisMode rebuilds the manager for the new mode.
 * Apply copies the edited value from the active manager into FixedTime or the offsets, Cancel only
 * sets IsCanceled, and both close the dialog through DialogBoxService with the same result.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Sequences
{
    using global::System;

    using Braroren.Domovea.Business.DialogService;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Infrastructure.Interfaces;
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Braroren.Domovea.Modules.Equipments.Models.Automation;

    using Microsoft.Practices.Prism.Commands;
    using System.Collections.Generic;

    using Braroren.Domovea.Helpers.Exceptions;
    using System.Linq.Expressions;

    public class TriggerStartTimeSetterViewModel : BrarorenViewModelBase
    {
        #region Fields
        private bool m_IsCanceled = false;
        private TimeSetterViewModel m_TimeManager;
        private OffsetSetterViewModel m_OffsetManager = new OffsetSetterViewModel();
        private EphemerisMode m_SelectedEphemerisMode;
        private TimeSpan m_FixedTime;
        /// <summary>
        /// Zero means no minimum; only the constructor that takes timeMin sets it.
        /// </summary>
        private TimeSpan m_MinimalTime;
        private int m_HoursOffset;
        private int m_MinutesOffset;
        private List<EphemerisMode> m_EphemerisModes = new List<EphemerisMode>();

        /// <summary>
        /// Constructor inputs kept for GetIsChangedValue; the similarly named m_HoursOffset and
        /// m_MinutesOffset hold the current values that Apply writes.
        /// </summary>
        private readonly EphemerisMode m_Mode;
        private readonly TimeSpan m_OriginalFixedTime;
        private readonly int m_hoursOffset;
        private readonly int m_minutesOffset;
        private DelegateCommand m_ApplyCommand;
        private DelegateCommand m_CancelCommand;
        private readonly IClockService m_ClockService;
        #endregion

        #region Constructors
        public TriggerStartTimeSetterViewModel(EphemerisMode mode, TimeSpan fixedTime, int hoursOffset, int minutesOffset, IClockService clockService)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, nameof(clockService));

            m_Mode = mode;
            m_hoursOffset = hoursOffset;
            m_minutesOffset = minutesOffset;
            m_ClockService = clockService;
            m_OriginalFixedTime = fixedTime;

            m_TimeManager = new TimeSetterViewModel(m_ClockService);

            if (mode == EphemerisMode.NoEphemeride)
            {
                FixedTime = fixedTime;
                HoursOffset = hoursOffset;
                MinutesOffset = minutesOffset;
            }
            else
            {
                // In ephemeris mode the incoming fixed time is not used for editing, and the time
                // editor starts at the next full hour: at 14:35 it gives 15:00:00.
                FixedTime = new TimeSpan(DateTime.Now.Hour + 1, 0, 0);
                HoursOffset = hoursOffset;
                MinutesOffset = minutesOffset;
            }
            TimeManager.OriginalTime = FixedTime;
            OffsetManager.OriginalTime = new TimeSpan(hoursOffset, minutesOffset, 0);

            // Offers every EphemerisMode member for selection.
            foreach (EphemerisMode mod in System.Enum.GetValues(typeof(EphemerisMode)))
            {
                EphemerisModes.Add(mod);
            }
            // Set last; it calls InitTimeManager only when mode differs from the field's default
            // value, and otherwise the managers built above stay. m_MinimalTime is still zero
            // here, so no minimum is applied yet.
            SelectedEphemerisMode = mode;
        }

        public TriggerStartTimeSetterViewModel(EphemerisMode mode, TimeSpan fixedTime, int hoursOffset, int minutesOffset, TimeSpan timeMin, IClockService clockService)
            : this(mode, fixedTime, hoursOffset, minutesOffset, clockService)
        {
            // The minimum is stored after the chained constructor and InitTimeManager runs again,
            // so in fixed-time mode the time editor is rebuilt with it.
            m_MinimalTime = timeMin;

            this.InitTimeManager();
        }
        #endregion

        #region Properties

        #region Public Properties
        public bool IsChanged
        {
            get
            {
                return GetIsChangedValue();
            }
        }

        public bool IsCanceled
        {
            get { return m_IsCanceled; }
            set { m_IsCanceled = value; }
        }

        /// <summary>
        /// Always the opposite of IsEphemeris; both follow SelectedEphemerisMode and are announced
        /// when it changes.
        /// </summary>
        public bool IsFixedTime
        {
            get
            {
                if (SelectedEphemerisMode == EphemerisMode.NoEphemeride)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsEphemeris
        {
            get
            {
                if (SelectedEphemerisMode == EphemerisMode.NoEphemeride)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// These plain setters raise no change notification, so bindings to them do not refresh.
        /// </summary>
        public TimeSpan FixedTime
        {
            get { return m_FixedTime; }
            set { m_FixedTime = value; }
        }

        public int HoursOffset
        {
            get { return m_HoursOffset; }
            set { m_HoursOffset = value; }
        }

        public int MinutesOffset
        {
            get { return m_MinutesOffset; }
            set { m_MinutesOffset = value; }
        }

        public TimeSetterViewModel TimeManager
        {
            get { return m_TimeManager; }
            set
            {
                if (m_TimeManager != value)
                {
                    m_TimeManager = value;
                    RaisePropertyChanged(() => TimeManager);
                }
            }
        }

        public OffsetSetterViewModel OffsetManager
        {
            get { return m_OffsetManager; }
            set
            {
                if (m_OffsetManager != value)
                {
                    m_OffsetManager = value;
                    RaisePropertyChanged(() => OffsetManager);
                }
            }
        }

        public List<EphemerisMode> EphemerisModes
        {
            get { return m_EphemerisModes; }
            set { m_EphemerisModes = value; }
        }

        public EphemerisMode SelectedEphemerisMode
        {
            get { return m_SelectedEphemerisMode; }
            set
            {
                if (m_SelectedEphemerisMode != value)
                {
                    m_SelectedEphemerisMode = value;
                    // Managers are rebuilt before the notifications so views reacting to
                    // IsFixedTime or IsEphemeris bind to the new instance; edits not yet applied
                    // to the replaced instance are dropped.
                    InitTimeManager();
                    RaisePropertyChanged(() => SelectedEphemerisMode);
                    RaisePropertyChanged(() => IsFixedTime);
                    RaisePropertyChanged(() => IsEphemeris);
                }
            }
        }

        public DelegateCommand ApplyCommand
        {
            // Created on first access; CanApply and CanCancel always return true, so both commands
            // stay enabled.
            get { return m_ApplyCommand ?? (m_ApplyCommand = new DelegateCommand(Apply, CanApply)); }
        }

        public DelegateCommand CancelCommand
        {
            get { return m_CancelCommand ?? (m_CancelCommand = new DelegateCommand(Cancel, CanCancel)); }
        }
        #endregion

        #endregion

        #region Functions

        #region Private Functions
        /// <summary>
        /// Replaces only the manager for the selected mode and leaves the other one in place. The
        /// new editor starts from the last applied FixedTime or offsets, and MinimalTime is set
        /// only when a nonzero minimum was supplied.
        /// </summary>
        private void InitTimeManager()
        {
            if (SelectedEphemerisMode == EphemerisMode.NoEphemeride)
            {
                if (m_MinimalTime != TimeSpan.Zero)
                {
                    TimeManager = new TimeSetterViewModel(m_ClockService)
                    {
                        OriginalTime = FixedTime,
                        MinimalTime = m_MinimalTime
                    };
                }
                else
                {
                    TimeManager = new TimeSetterViewModel(m_ClockService)
                    {
                        OriginalTime = FixedTime,
                    };
                }
            }
            else
            {
                OffsetManager = new OffsetSetterViewModel()
                {
                    OriginalTime = new TimeSpan(HoursOffset, MinutesOffset, 0)
                };
            }
        }

        private bool CanApply()
        {
            return true;
        }

        private bool CanCancel()
        {
            return true;
        }

        private void Apply()
        {
            if (SelectedEphemerisMode == EphemerisMode.NoEphemeride)
            {
                FixedTime = TimeManager.TimeToSet;
            }
            else
            {
                // Only the Hours and Minutes components of TimeToSet are kept; days and seconds
                // are dropped.
                HoursOffset = OffsetManager.TimeToSet.Hours;
                MinutesOffset = OffsetManager.TimeToSet.Minutes;
            }

            IsCanceled = false;
            // Closes with CustomDialogResult.Cancel, as Cancel does, so IsCanceled is what tells
            // the two outcomes apart.
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, CustomDialogResult.Cancel);
        }

        /// <summary>
        /// True when the mode differs from the original, when FixedTime differs from the original
        /// in fixed-time mode, or when either offset differs in any mode. Original offsets of 1 h
        /// 30 min with an applied 1 h 45 min give true. Only Apply writes these values, so edits
        /// not yet applied do not count.
        /// </summary>
        private bool GetIsChangedValue()
        {
            if (m_Mode != SelectedEphemerisMode)
            {
                return true;
            }
            if (SelectedEphemerisMode == EphemerisMode.NoEphemeride)
            {
                if (FixedTime != m_OriginalFixedTime)
                {
                    return true;
                }
            }
            if ((HoursOffset != m_hoursOffset) || (MinutesOffset != m_minutesOffset))
            {
                return true;
            }
            return false;
        }

        private void Cancel()
        {
            IsCanceled = true;
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, CustomDialogResult.Cancel);
        }
        #endregion

        #endregion


    }
}
