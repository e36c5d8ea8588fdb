/*
 * Base state for a chart series tied to one device: visibility, display mode, main or reference
 * role, vertical range, and the period being shown. RefreshData stores the period mode and
 * reference date, then announces IsDayMode and PeriodString. Derived classes compute the
 * OfficialMininumValue/OfficialMaximumValue fields, copy them into MinimumValue/MaximumValue, and
 * call UpdateComputedValues to announce the labels. PeriodString and the static GetXValueString
 * turn the date and period mode into header text and per-point axis tokens. Setters for mode and
 * visibility raise their own notification and then call empty virtual hooks that derived classes
 * can override.
 */
using System;
using System.Globalization;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Modules.Equipments.Models.Measuring;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.Series.Common
{
    public abstract class MultiViewSeriesViewModelBase : BrarorenViewModelBase
    {
        private int m_SeriesIndex;
        private string m_DeviceName;
        private readonly string m_DeviceUrn;
        private DateTime m_CurrentDate;
        private SeriesViewMode m_SeriesViewMode;
        private SeriesTypeMode m_SeriesTypeMode;
        private PeriodViewMode m_PeriodViewMode;
        private double m_MinimumValue;
        private double m_MaximumValue;
        /// <summary>
        /// Range computed from data before fallbacks are applied; NaN means no usable data was
        /// found.
        /// </summary>
        protected double OfficialMininumValue;
        protected double OfficialMaximumValue;
        private DelegateCommand m_ToggleViewCommand;

        protected IHistoryWrapperService m_HistoryService;
        protected readonly IServerWrapperService m_ServerWrapperService;
        protected readonly IClockService ClockService;


        protected MultiViewSeriesViewModelBase(string deviceUrn, string deviceName, IHistoryWrapperService historyService, IServerWrapperService serverWrapperService, IClockService clockService)
        {
            // An empty URN is rejected as well as a null one, both with ArgumentNullException;
            // deviceName is not checked and may be null.
            if (string.IsNullOrEmpty(deviceUrn))
            {
                throw new ArgumentNullException("deviceUrn");
            }

            // Each service goes through a ThrowHelper check together with its parameter name.
            ThrowHelper.TryIfNullThrowArgumentNullException(historyService, "historyService");
            ThrowHelper.TryIfNullThrowArgumentNullException(serverWrapperService, "serverWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");

            m_DeviceName = deviceName;
            m_DeviceUrn = deviceUrn;
            m_ServerWrapperService = serverWrapperService;
            m_HistoryService = historyService;
            ClockService = clockService;

        }
        


        #region Properties
        /// <summary>
        /// Series start out visible; the toggle command flips this through IsVisible.
        /// </summary>
        private bool m_IsVisible = true;

        public DelegateCommand ToggleVisibilityStateCommand
        {
            // Created on first read and reused afterwards. CanToggleVisibility always returns
            // true, so the command is enabled whatever CanBeHidden holds.
            get { return m_ToggleViewCommand ?? (m_ToggleViewCommand = new DelegateCommand(ToggleVisibilityState, CanToggleVisibility)); }
        }

        private bool m_CanBeHidden = true;
        public bool CanBeHidden
        {
            get
            {
                return m_CanBeHidden;
            }
            set
            {
                if (m_CanBeHidden == value)
                {
                    return;
                }
                m_CanBeHidden = value;
                RaisePropertyChanged(() => CanBeHidden);
            }
        }

        public double MinimumValue
        {
            get
            {
                return m_MinimumValue;
            }
            set
            {
                // The comparison is exact, and NaN never equals NaN, so assigning NaN repeatedly
                // raises the notification each time.
                if (m_MinimumValue == value)
                {
                    return;
                }
                m_MinimumValue = value;
                RaisePropertyChanged(() => MinimumValue);
            }
        }

        public double MaximumValue
        {
            get
            {
                return m_MaximumValue;
            }
            set
            {
                if (m_MaximumValue == value)
                {
                    return;
                }
                m_MaximumValue = value;
                RaisePropertyChanged(() => MaximumValue);
            }
        }

        public bool IsEmpty
        {
            // True only for the exact range Minimum 0 and Maximum 1. It reads the fields directly
            // and raises no notification of its own.
            get { return m_MaximumValue == 1 && m_MinimumValue == 0; }
        }

        public string MinimumValueString
        {
            get { return GetMinimumValueString(); }
        }

        public string MaximumValueString
        {
            get { return GetMaximumValueString(); }
        }

        /// <summary>
        /// Derived from SeriesTypeMode with no notification of its own. UpdateComputedValues
        /// announces IsDefaultSeries again, but not this property.
        /// </summary>
        public bool IsReferenceSeries
        {
            get
            {
                return m_SeriesTypeMode == SeriesTypeMode.Reference;
            }
        }

        public bool IsDefaultSeries
        {
            get
            {
                return m_SeriesTypeMode == SeriesTypeMode.Main;
            }
        }

        public bool IsDayMode
        {
            get
            {
                // Both Day and DayLive count as day mode; RefreshData announces this name when the
                // period changes.
                return PeriodViewMode == PeriodViewMode.Day || PeriodViewMode == PeriodViewMode.DayLive;
            }
        }

        public bool IsMinMaxVisible
        {
            get
            {
                // Combines IsVisible and SeriesViewMode. Those setters announce only their own
                // names before calling their hooks.
                return IsVisible && SeriesViewMode == SeriesViewMode.RangeBarSeries;
            }
        }

        public bool IsClassicSerieVisible
        {
            get
            {
                return IsVisible && SeriesViewMode == SeriesViewMode.LineSeries;
            }
        }

        public SeriesViewMode SeriesViewMode
        {
            get
            {
                return m_SeriesViewMode;
            }
            set
            {
                if (m_SeriesViewMode == value)
                {
                    return;
                }
                m_SeriesViewMode = value;
                RaisePropertyChanged(() => SeriesViewMode);
                // The hook runs after the notification, so overrides see the new mode.
                OnSeriesModeChanged();
            }
        }

        public SeriesTypeMode SeriesTypeMode
        {
            get
            {
                return m_SeriesTypeMode;
            }
            set
            {
                if (m_SeriesTypeMode == value)
                {
                    return;
                }
                m_SeriesTypeMode = value;
                RaisePropertyChanged(() => SeriesTypeMode);
                OnSeriesTypeModeChanged();
            }
        }

        public int SeriesIndex
        {
            get
            {
                return m_SeriesIndex;
            }
            set
            {
                if (m_SeriesIndex == value)
                {
                    return;
                }
                m_SeriesIndex = value;
                RaisePropertyChanged(() => SeriesIndex);
            }
        }

        /// <summary>
        /// Unlike DeviceUrn, the name can change after construction; UpdateComputedValues announces
        /// it again.
        /// </summary>
        public string DeviceName
        {
            get
            {
                return m_DeviceName;
            }
            set
            {
                if (m_DeviceName == value)
                {
                    return;
                }
                m_DeviceName = value;
                RaisePropertyChanged(() => DeviceName);
            }
        }
        
        /// <summary>
        /// This is the date PeriodString is built from. Setting it here does not announce
        /// PeriodString; RefreshData does.
        /// </summary>
        public DateTime CurrentDate
        {
            get
            {
                return m_CurrentDate;
            }
            set
            {
                if (m_CurrentDate == value)
                {
                    return;
                }
                m_CurrentDate = value;
                RaisePropertyChanged(() => CurrentDate);
            }
        }

        public bool IsVisible
        {
            get
            {
                return m_IsVisible;
            }
            set
            {
                if (m_IsVisible == value)
                {
                    return;
                }
                m_IsVisible = value;
                RaisePropertyChanged(() => IsVisible);
                // The hook runs after the notification and receives the new state.
                OnVisibilityChanged(value);
            }
        }

        public string DeviceUrn
        {
            get
            {
                return m_DeviceUrn;
            }
        }

        public string PeriodString
        {
            get
            {
                string periodString = string.Empty;

                switch (m_PeriodViewMode)
                {
                    case PeriodViewMode.Day:
                    case PeriodViewMode.DayLive:
                        // Day views use the current culture's long date pattern.
                        periodString = string.Format("{0:D}", m_CurrentDate);
                        break;

                    case PeriodViewMode.Week:
                        // The range ends at m_CurrentDate and starts six days earlier plus one
                        // second. With m_CurrentDate at midnight on the 15th, start is the 9th at
                        // 00:00:01, in the same month, so the text is "09 - 15 <month> <year>".
                        var start = m_CurrentDate.AddDays(-6).AddSeconds(1);
                        if (m_CurrentDate.Month != start.Month)
                        {
                            // Month and year are added to the start only when they differ from
                            // those of the end.
                            periodString = string.Format(m_CurrentDate.Year != start.Year ? "{0:d MMMM yyyy} - {1:d MMMM yyyy}" : "{0:d MMMM} - {1:d MMMM yyyy}", start, m_CurrentDate);
                        }
                        else
                        {
                            periodString = string.Format("{0:dd} - {1:d MMMM yyyy}", start, m_CurrentDate);
                        }
                        break;

                    case PeriodViewMode.LastWeek:
                        // Same layout over a 30-day span ending at m_CurrentDate: 29 days back
                        // plus one second.
                        start = m_CurrentDate.AddDays(-29).AddSeconds(1);
                        if (m_CurrentDate.Month != start.Month)
                        {
                            periodString = string.Format(m_CurrentDate.Year != start.Year ? "{0:d MMMM yyyy} - {1:d MMMM yyyy}" : "{0:d MMMM} - {1:d MMMM yyyy}", start, m_CurrentDate);
                        }
                        else
                        {
                            periodString = string.Format("{0:dd} - {1:d MMMM yyyy}", start, m_CurrentDate);
                        }
                        break;
                    case PeriodViewMode.Month:
                        // Here m_CurrentDate is the start, and the range runs seven days forward
                        // minus one second. Midnight on the 28th of a 31-day month ends on the 3rd
                        // of the next month at 23:59:59, giving "28 <month> - 3 <next month>
                        // <year>".
                        var end = m_CurrentDate.AddDays(7).AddSeconds(-1);
                        if (m_CurrentDate.Month != end.Month)
                        {
                            periodString = string.Format(m_CurrentDate.Year != end.Year ? "{0:d MMMM yyyy} - {1:d MMMM yyyy}" : "{0:d MMMM} - {1:d MMMM yyyy}", m_CurrentDate, end);
                        }
                        else
                        {
                            periodString = string.Format("{0:dd} - {1:d MMMM yyyy}", m_CurrentDate, end);
                        }
                        break;

                    case PeriodViewMode.Year:
                        // Uses the current culture's year-month pattern.
                        periodString = string.Format("{0:y}", m_CurrentDate);
                        break;
                    case PeriodViewMode.Backwards:
                        // Shows only the four-digit year.
                        periodString = string.Format("{0:yyyy}", m_CurrentDate);
                        break;
                }

                // Any other mode yields an empty string.
                return periodString;
            }
        }

        private bool IsElectricalDevice
        {
            get
            {
                return m_HistoryService.GetSubscription(DeviceUrn, MeasureType.Consumption) != null;
            }
        }

        public PeriodViewMode PeriodViewMode
        {
            // Read-only; only RefreshData changes it.
            get { return m_PeriodViewMode; }
        }


        #endregion
        
        /// <summary>
        /// Call after the range or role changes. The *ValueString getters compute on read, so
        /// raising their names is what refreshes the bindings.
        /// </summary>
        public virtual void UpdateComputedValues()
        {
            RaisePropertyChanged(() => DeviceName);
            RaisePropertyChanged(() => IsDefaultSeries);
            RaisePropertyChanged(() => SeriesIndex);
            RaisePropertyChanged(() => MaximumValueString);
            RaisePropertyChanged(() => MinimumValueString);
        }

        protected virtual string GetMinimumValueString()
        {
            // Uses the invariant culture, so the text does not depend on the user's decimal
            // separator; derived classes may override this.
            return MinimumValue.ToString(CultureInfo.InvariantCulture);
        }

        protected virtual string GetMaximumValueString()
        {
            return MaximumValue.ToString(CultureInfo.InvariantCulture);
        }


        public virtual void Clear()
        {
            MaximumValue = 0;
            MinimumValue = 0;
        }

        public virtual void RefreshData(PeriodViewMode viewMode, DateTime currentDate, int maxItemCount)
        {
            // The fields are written directly, bypassing the CurrentDate setter, so only IsDayMode
            // and PeriodString are announced.
            m_CurrentDate = currentDate;
            m_PeriodViewMode = viewMode;
            RaisePropertyChanged(() => IsDayMode);
            RaisePropertyChanged(() => PeriodString);
        }

        public virtual void UpdateCulture(CultureInfo culture)
        {
            // PeriodString relies on culture-dependent patterns (D, MMMM, y), so it is announced
            // again for the new culture.
            RaisePropertyChanged(() => PeriodString);
        }

        private void ToggleVisibilityState()
        {
            IsVisible = !IsVisible;
        }

        private bool CanToggleVisibility()
        {
            return true;
        }

        /// <summary>
        /// Builds an axis token made of a key, a "$" and a value. It is static so derived classes
        /// can relabel items, as UpdateCulture does.
        /// </summary>
        public static string GetXValueString(PeriodViewMode periodViewMode, DateTime date)
        {
            string result = string.Empty;
            switch (periodViewMode)
            {

                case PeriodViewMode.Day:
                case PeriodViewMode.DayLive:
                    // The hour is written in the invariant culture, so a point at 14:05 gives
                    // "Hour$14".
                    result = string.Format("Hour${0}", date.Hour.ToString(CultureInfo.InvariantCulture));
                    break;
                case PeriodViewMode.Month:
                case PeriodViewMode.Week:
                    // Uses the abbreviated day name in the current UI culture, so the token
                    // changes with the language.
                    result = string.Format("DayName${0}", date.ToString("ddd", CultureInfo.CurrentUICulture));
                    break;

                case PeriodViewMode.LastWeek:
                    // Counts against today's date at call time, not against m_CurrentDate. A point
                    // three days before today gives "DayNumberOnly$-3", and today gives
                    // "DayNumberOnly$0".
                    var dateNow = DateTime.Today;
                    if (dateNow.Date == date.Date)
                    {
                        result = string.Format("DayNumberOnly${0}", 0);
                    }
                    else
                    {
                        result = string.Format("DayNumberOnly$-{0}", (DateTime.Today.Date - date.Date).Days);
                    }
                    
                    break;

                case PeriodViewMode.Year:
                    // Day of the month without padding; for example, the 7th gives "DayNumber$7".
                    result = string.Format("DayNumber${0}", date.Day);
                    break;

                case PeriodViewMode.Backwards:
                    // The abbreviated month name is formatted with the current culture, since no
                    // provider is passed.
                    result = string.Format("MonthName${0:MMM}", date);
                    break;
            }
            return result;
        }



        /// <summary>
        /// Empty hook called after SeriesViewMode changes.
        /// </summary>
        protected virtual void OnSeriesModeChanged()
        {

        }

        /// <summary>
        /// Empty hook called after SeriesTypeMode changes, when IsDefaultSeries and
        /// IsReferenceSeries have new values.
        /// </summary>
        protected virtual void OnSeriesTypeModeChanged()
        {

        }

        /// <summary>
        /// Empty hook called after IsVisible changes, including through the toggle command.
        /// </summary>
        protected virtual void OnVisibilityChanged(bool isVisible)
        {

        }

    }
}
