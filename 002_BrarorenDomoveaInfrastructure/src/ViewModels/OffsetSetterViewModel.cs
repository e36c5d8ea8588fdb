/*
 * Edits a signed time offset in steps of one hour or one minute inside a dialog. Setting
 * OriginalTime seeds TimeToSet, and every write to TimeToSet re-derives the sign flag, raises
 * change notices for the time and its text, and re-evaluates SetTimeCommand so the step buttons
 * follow the limits. Apply closes the dialog and keeps the edited value, while Close first
 * restores the original. SetGuid must be called with the dialog's id before either command runs,
 * otherwise both close calls pass Guid.Empty.
 */
using System;
using Braroren.Domovea.Infrastructure.Events;
using Braroren.Open.Common.Enumerations;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;

namespace Braroren.Domovea.Infrastructure.ViewModels
{
    public class OffsetSetterViewModel : BrarorenViewModelBase
    {
        #region Private Fields

        private TimeSpan m_TimeToSet;
        private TimeSpan m_OriginalTime;
        /// <summary>
        /// Three states: true for a positive offset, false for a negative one, null for a zero
        /// offset.
        /// </summary>
        public bool? m_IsPositivOffset;
        private DelegateCommand m_ApplyTimeSetterCommand;
        private DelegateCommand m_CloseTimeSetterCommand;
        private Guid m_DialogId = Guid.Empty;
        private DelegateCommand<string> m_SetTimeCommand = null;
        /// <summary>
        /// Upper bound for minute steps, 5 h 59 min; its negation is the lower bound.
        /// </summary>
        private static readonly TimeSpan MaxOffset = new TimeSpan(5, 59, 0);

        #endregion
        #region CTOR
        public OffsetSetterViewModel()
        {
        }
        #endregion
        #region Public Properties
        public bool? IsPositivOffset
        {
            get
            {
                return m_IsPositivOffset;
            }
            set
            {
                // Both the value and HasValue are compared, because GetValueOrDefault alone treats
                // null and false as equal; going from null to false still counts as a change and
                // raises the notice.
                if (m_IsPositivOffset.GetValueOrDefault() != value.GetValueOrDefault() || !(m_IsPositivOffset.HasValue== value.HasValue))
                {
                    m_IsPositivOffset = value;
                    RaisePropertyChanged(() => IsPositivOffset);

                }
            }
        }

        public string Sign
        {
            get 
            {
                // The sign character comes only from the flag, because the time text below is
                // formatted without one; zero yields no sign.
                if (IsPositivOffset != null && IsPositivOffset.Value == false)
                    return "-";
                else if (IsPositivOffset != null && IsPositivOffset.Value == true)
                    return "+";
                return "";
            } 
        }

        public TimeSpan OriginalTime
        {
            get
            {
                return m_OriginalTime;
            }
            set
            {
                m_OriginalTime = value;
                // Resetting the edited value here makes each edit start from the original, which
                // Close later restores.
                TimeToSet = m_OriginalTime;
            }
        }

        public TimeSpan TimeToSet
        {
            get
            {
                return m_TimeToSet;
            }
            set
            {
                m_TimeToSet = value;
                // The sign is updated before TimeToSetString is announced, so the refreshed text
                // already uses the new sign.
                InitOffsetSign();
                RaisePropertyChanged(()=> TimeToSet);
                RaisePropertyChanged(() => TimeToSetString);                
                SetTimeCommand.RaiseCanExecuteChanged();

            }
        }

        public string TimeToSetString
        {
            get
            {
                // TimeSpan custom formats "hh" and "mm" give the hour and minute components
                // without a sign, so -1 h 30 min is shown as "-01:30" using Sign.
                string strTime = String.Format("{0}{1}:{2}", Sign, m_TimeToSet.ToString("hh"), m_TimeToSet.ToString("mm"));
                return strTime;
            }
        }

        #endregion

        #region Commands

        public DelegateCommand ApplyTimeSetterCommand
        {
            get
            {
                return m_ApplyTimeSetterCommand ??
                       (m_ApplyTimeSetterCommand = new DelegateCommand(ApplyTimeSetter, CanApplyTimeSetter));
            }
        }

        private  bool CanApplyTimeSetter()
        {
            return true;
        }

        private  void ApplyTimeSetter()
        {
           // Closes without touching TimeToSet, so the edited value is kept.
           DialogBoxService.CloseDialogById(m_DialogId,false);
        }

        public DelegateCommand CloseTimeSetterCommand
        {
            get
            {
                return m_CloseTimeSetterCommand ??
                       (m_CloseTimeSetterCommand = new DelegateCommand(CloseTimeSetter, CanCloseTimeSetter));
            }
        }

        private  bool CanCloseTimeSetter()
        {
            return true;
        }

        private  void CloseTimeSetter()
        {
            // Restoring before closing leaves TimeToSet, and the flag and notices derived from it,
            // at the value the dialog opened with.
            TimeToSet = m_OriginalTime;
            DialogBoxService.CloseDialogById(m_DialogId,false);
        }
         
        public void SetGuid(Guid dialogId)
        {
            m_DialogId = dialogId;
        }


        public DelegateCommand<string> SetTimeCommand
        {
            get
            {
                return m_SetTimeCommand ??
                       (m_SetTimeCommand = new DelegateCommand<string>(SetTime, CanSetTime));
            }
        }

        private bool CanSetTime(string parameter)
        {
            bool canSet = false;
            if (!String.IsNullOrEmpty(parameter))
            {
                // Parameters are matched case-insensitively; an unknown or empty parameter leaves
                // the command disabled.
                switch (parameter.ToLower())
                {
                    case "h+":
                        // Only the whole-hour component is tested: at 4:30 Hours is 4, so one more
                        // hour is allowed and gives 5:30, which is still below MaxOffset; at 5:10
                        // the step is blocked.
                        canSet = m_TimeToSet.Hours < 5; // ShortTimespan lässt max 5 Stunden zu
                        break;
                    case "h-":
                        canSet = m_TimeToSet.Hours > -5; // ShortTimespan lässt max 5 Stunden zu
                        break;
                    case "m+":
                        // Allows the last minute step to reach exactly 5:59.
                        canSet = m_TimeToSet < MaxOffset;
                        break;
                    case "m-":
                        // Mirrors the upper bound, so minute steps stop at -5:59.
                        canSet = m_TimeToSet > -MaxOffset;
                        break;
                }
            }
            return canSet;
        }


        private void SetTime(string parameter)
        {
            // No bounds are checked here; the limits hold only because the command's CanSetTime
            // gates each call.
            if (!String.IsNullOrEmpty(parameter))
            {
                switch (parameter.ToLower())
                {
                    case "h+":
                        TimeToSet = m_TimeToSet.Add(TimeSpan.FromHours(1));
                        break;
                    case "h-":
                        TimeToSet = m_TimeToSet.Add(TimeSpan.FromHours(-1));
                        break;
                    case "m+":
                        TimeToSet = m_TimeToSet.Add(TimeSpan.FromMinutes(1));
                        break;
                    case "m-":
                        TimeToSet = m_TimeToSet.Add(TimeSpan.FromMinutes(-1));
                        break;
                }
            }
        }

        private void InitOffsetSign()
        {
            // TimeSpan components share the sign of the whole value, so a negative offset has
            // Hours and Minutes that are zero or negative, never positive. The extra flag
            // comparisons skip assignments that would not change anything.
            if (m_TimeToSet == TimeSpan.Zero)
            {
                IsPositivOffset = null;
            }
            else if (IsPositivOffset != false && (m_TimeToSet.Hours < 0 || m_TimeToSet.Minutes < 0))
                IsPositivOffset = false;
            else if (IsPositivOffset != true && (m_TimeToSet.Hours > 0 || m_TimeToSet.Minutes > 0))
                IsPositivOffset = true;
        }

        #endregion

    }
}
