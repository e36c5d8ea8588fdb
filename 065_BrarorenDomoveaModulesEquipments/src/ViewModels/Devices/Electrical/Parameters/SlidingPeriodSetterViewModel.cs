using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Open.Common.BusinessLayer.XmlMeasureConfiguration;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Electrical.Parameters
{
    /// <summary>
    /// Dialog view model for choosing a sliding period in days. Slide and TemporaryDate always
    /// describe the same point: TemporaryDate is today minus Slide days.
    /// </summary>
    public class SlidingPeriodSetterViewModel : BrarorenViewModelBase
    {
        #region Constructors

        public SlidingPeriodSetterViewModel(int slide, bool alignDays, SlidingDaysType slidingDaysType)
        {
            // Starts canceled so that closing the dialog any way other than Apply leaves
            // IsCanceled true; only Apply clears it.
            IsCanceled = true;
            // AlignDays is set before Slide, so the rounding in its setter runs against the
            // initial zero slide and does not alter the caller's value.
            AlignDays = alignDays;
            Slide = slide;
            // Assigned last: for any type other than Custom, this replaces the slide and alignment
            // given above with that type's preset values.
            SelectedSlidingType = slidingDaysType;
        }

        #endregion

        #region Commands

        #region Public commands

        /// <summary>
        /// Gets the ApplyCommand.
        /// </summary>
        public DelegateCommand ApplyCommand
        {
            get { return m_ApplyCommand ?? (m_ApplyCommand = new DelegateCommand(Apply, CanApply)); }
        }

        /// <summary>
        /// Gets the CancelCommand.
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get { return m_CancelCommand ?? (m_CancelCommand = new DelegateCommand(Cancel, CanCancel)); }
        }

        /// <summary>
        /// Gets the SetDateCommand.
        /// </summary>
        public DelegateCommand<string> SetDateCommand
        {
            get { return m_SetDateCommand ?? (m_SetDateCommand = new DelegateCommand<string>(SetDate, CanSetDate)); }
        }

        #endregion

        #region internal commands

        private DelegateCommand m_ApplyCommand;
        private DelegateCommand m_CancelCommand;
        private DelegateCommand<string> m_SetDateCommand;

        #endregion

        #endregion

        #region public properties

        /// <summary>
        /// Gets a value indicating whether this instance is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                // The user may edit the period only in Custom mode; the presets fix both Slide and
                // AlignDays.
                return SelectedSlidingType == SlidingDaysType.Custom;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.
        /// </summary>
        public Visibility IsReadOnly
        {
            get
            {
                return SelectedSlidingType != SlidingDaysType.Custom ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the sliding days are aligned on a week, a month (28 days) or year (364 days).
        /// </summary>
        public bool AlignDays
        {
            get
            {
                return m_AlignDays;
            }
            set
            {
                if (m_AlignDays != value)
                {
                    m_AlignDays = value;
                    // When alignment is switched on, Slide is rounded up to the next whole week.
                    // For example, 10 days gives a remainder of 3 and becomes 14, while 14 stays
                    // 14.
                    int remain = Slide % 7;
                    if (AlignDays && remain != 0)
                    {
                        // Assigning through the property also moves TemporaryDate back by the
                        // added days.
                        Slide += 7 - remain;
                    }
                    RaisePropertyChanged(() => AlignDays);
                    // Step sizes in CanSetDate depend on AlignDays, so button enablement must be
                    // re-evaluated.
                    SetDateCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets the sliding days types list.
        /// </summary>
        public List<SlidingDaysType> SlidingDaysTypes
        {
            get
            {
                return m_SlidingDaysTypes;
            }
            set
            {
                m_SlidingDaysTypes = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the selected sliding.
        /// </summary>
        public SlidingDaysType SelectedSlidingType
        {
            get
            {
                return m_SelectedSlidingType;
            }
            set
            {
                if (m_SelectedSlidingType != value)
                {
                    m_SelectedSlidingType = value;
                    switch (m_SelectedSlidingType)
                    {
                        // Presets are whole weeks (7, 28, 364) when aligned, so stepping by 7, 28
                        // or 364 days keeps the slide a multiple of 7.
                        case SlidingDaysType.Day:
                            Slide = 1;
                            AlignDays = false;
                            break;
                        case SlidingDaysType.Week:
                            Slide = 7;
                            AlignDays = true;
                            break;
                        case SlidingDaysType.Month:
                            Slide = 28;
                            AlignDays = true;
                            break;
                        case SlidingDaysType.Year:
                            Slide = 364;
                            AlignDays = true;
                            break;
                        case SlidingDaysType.Custom:
                            break;
                    }

                    // Raised even for presets, because leaving Custom disables and hides the
                    // editing controls.
                    RaisePropertyChanged(() => IsEnabled);
                    RaisePropertyChanged(() => IsReadOnly);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is canceled.
        /// </summary>
        public bool IsCanceled { get; set; }

        /// <summary>
        /// Gets or sets the temporary date.
        /// </summary>
        public DateTime TemporaryDate
        {
            get
            {
                return m_TemporaryDate;
            }
            set
            {
                if (m_TemporaryDate != value)
                {
                    m_TemporaryDate = value;
                    //update the slide without raising the slide property (only the callers use the slide property)
                    m_Slide = Math.Abs((ClockService.CurrentTime.Date - m_TemporaryDate.Date).Days);
                    RaisePropertyChanged(() => TemporaryDate);
                    RaisePropertyChanged(() => TemporaryDateDay);
                    RaisePropertyChanged(() => TemporaryDateMonth);
                    RaisePropertyChanged(() => TemporaryDateYear);
                    // The slide changed through the field, so its change notifications are raised
                    // here by hand.
                    RaisePropertyChanged(() => Slide);
                    RaisePropertyChanged(() => SlideString);
                    SetDateCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets the temporary date day.
        /// </summary>
        public string TemporaryDateDay
        {
            get
            {
                return TemporaryDate.ToString("dd");
            }
        }

        /// <summary>
        /// Gets the temporary date month.
        /// </summary>
        public string TemporaryDateMonth
        {
            get
            {
                return TemporaryDate.ToString("MMM");
            }
        }

        /// <summary>
        /// Gets the temporary date year.
        /// </summary>
        public string TemporaryDateYear
        {
            get
            {
                return TemporaryDate.ToString("yyyy");
            }
        }

        /// <summary>
        /// Gets the slide.
        /// </summary>
        public int Slide
        {
            get
            {
                return m_Slide;
            }
            set
            {
                if (m_Slide != value)
                {
                    m_Slide = value;

                    //Update Temporary date without raising the TemporaryDate property
                    m_TemporaryDate = ClockService.CurrentTime.Date - TimeSpan.FromDays(m_Slide);
                    RaisePropertyChanged(() => Slide);
                    RaisePropertyChanged(() => SlideString);
                    RaisePropertyChanged(() => TemporaryDate);
                    RaisePropertyChanged(() => TemporaryDateDay);
                    RaisePropertyChanged(() => TemporaryDateMonth);
                    RaisePropertyChanged(() => TemporaryDateYear);
                }
            }
        }

        /// <summary>
        /// Gets the slide in string format.
        /// </summary>
        public string SlideString
        {
            get
            {
                // The day count uses the invariant culture; only the surrounding labels are
                // localized.
                return string.Format("{0} : {1} {2}", MeasuringResources.Interval, Slide.ToString(CultureInfo.InvariantCulture), MeasuringResources.Days);
            }
        }

        /// <summary>
        /// Gets the clock service.
        /// </summary>
        private IClockService ClockService
        {
            get
            {
                return m_ClockService ?? (m_ClockService = ServiceLocator.Current.GetInstance<IClockService>());
            }
        }

        #endregion

        #region Public methods

        #region CanSetDate 

        /// <summary>
        /// Determines whether this instance [can set date] the specified parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        /// <c>true</c> if this instance [can set date] the specified parameter; otherwise, <c>false</c>.
        /// </returns>
        private bool CanSetDate(string parameter)
        {
            bool result = false;

            if (!string.IsNullOrEmpty(parameter))
            {
                string arg = parameter.ToLower();
                switch (arg)
                {
                    case "d+":
                        // A forward step is allowed only if the result stays strictly before
                        // today, so the period is always at least one day.
                        result = (TemporaryDate.AddDays(AlignDays ? 7 : 1).Date < ClockService.CurrentTime.Date);
                        break;
                    case "d-":
                        // Backward steps are never limited.
                        result = true;
                        break;
                    case "m+":
                        // Aligned mode steps a fixed 28 days rather than a calendar month, keeping
                        // the slide a multiple of 7.
                        result = (AlignDays ? TemporaryDate.AddDays(28) : TemporaryDate.AddMonths(1)).Date < ClockService.CurrentTime.Date;
                        break;
                    case "m-":
                        result = true;
                        break;
                    case "y+":
                        result = (AlignDays ? TemporaryDate.AddDays(364) : TemporaryDate.AddYears(1)).Date < ClockService.CurrentTime.Date;
                        break;
                    case "y-":
                        result = true;
                        break;
                }
            }

            return result;
        }

        #endregion

        #region SetDate

        /// <summary>
        /// Sets the date.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void SetDate(string parameter)
        {
            // A null or unknown parameter resets the date to yesterday, through the today check
            // below.
            DateTime newDate = ClockService.CurrentTime.Date;
            if (!string.IsNullOrEmpty(parameter))
            {
                string arg = parameter.ToLower();
                switch (arg)
                {
                    case "d+":
                        newDate = TemporaryDate.AddDays(AlignDays ? 7 : 1);
                        break;
                    case "d-":
                        newDate = TemporaryDate.AddDays(AlignDays ? -7 : -1);
                        break;
                    case "m+":
                        newDate = AlignDays ? TemporaryDate.AddDays(28) : TemporaryDate.AddMonths(1);
                        break;
                    case "m-":
                        newDate = AlignDays ? TemporaryDate.AddDays(-28) : TemporaryDate.AddMonths(-1);
                        break;
                    case "y+":
                        newDate = AlignDays ? TemporaryDate.AddDays(364) : TemporaryDate.AddYears(1);
                        break;
                    case "y-":
                        newDate = AlignDays ? TemporaryDate.AddDays(-364) : TemporaryDate.AddYears(-1);
                        break;
                }

            }

            // A zero-day period is never allowed; landing on today moves the date back to
            // yesterday.
            if (newDate == ClockService.CurrentTime.Date)
            {
                newDate = newDate.AddDays(-1);
            }

            // Going through the property updates Slide and the command state together.
            TemporaryDate = newDate;
        }

        #endregion

        #region Apply (DelegateCommand)

        /// <summary>
        /// Determines whether this instance can apply.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can apply; otherwise, <c>false</c>.
        /// </returns>
        private bool CanApply()
        {
            return true;
        }

        /// <summary>
        /// Applies the new value.
        /// </summary>
        private void Apply()
        {
            IsCanceled = false;
            // Apply and Cancel close the dialog the same way; callers must read IsCanceled, not
            // the dialog result.
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, CustomDialogResult.OK);
        }

        #endregion

        #region Cancel (DelegateCommand)

        /// <summary>
        /// Determines whether this instance can cancel.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can cancel; otherwise, <c>false</c>.
        /// </returns>
        private bool CanCancel()
        {
            return true;
        }

        /// <summary>
        /// Cancels the new value selection.
        /// </summary>
        private void Cancel()
        {
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, CustomDialogResult.OK);
        }

        #endregion

        #endregion

        #region Private fields

        private DateTime m_TemporaryDate;
        private int m_Slide;
        private bool m_AlignDays;
        private SlidingDaysType m_SelectedSlidingType;
        List<SlidingDaysType> m_SlidingDaysTypes = new List<SlidingDaysType>(((SlidingDaysType[])Enum.GetValues(typeof(SlidingDaysType))).Cast<SlidingDaysType>());

        #endregion

        #region Private properties

        /// <summary>
        /// internal object to access clock service (only use the get accessor to have an initialized object)
        /// </summary>
        private IClockService m_ClockService;
        #endregion
    }
}
